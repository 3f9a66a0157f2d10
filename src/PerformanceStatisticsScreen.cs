/*
 * Unity component that Awake stores as the static Instance, which is null before then.
 */
using UnityEngine;

/// <summary>The hero's statistics screen.</summary>
public class PerformanceStatisticsScreen : MonoBehaviour {
	static PerformanceStatisticsScreen instance;
	public static PerformanceStatisticsScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void getCup(int cup){
	}
}
