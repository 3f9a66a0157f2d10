using UnityEngine;

/// <summary>The hero's statistics: the cups won.</summary>
public class PerformanceStatisticsScreen : MonoBehaviour {
	static PerformanceStatisticsScreen instance;
	public static PerformanceStatisticsScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public int cup;

	public void getCup(int cup){
		this.cup = cup;
	}
}
