// Part B1 only, until part A brings EnergyCount.cs into the build: the lead drops this file then.
using UnityEngine;

public partial class EnergyCount : MonoBehaviour {
	static EnergyCount instance;
	public static EnergyCount Instance { get { return instance; } }
	public float timeLoria;

	void Awake(){
		instance = this;
	}
}
