using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class WorldScreen : MonoBehaviour {
	static WorldScreen instance;
	public static WorldScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	//@part A
	public tk2dTextMesh energyLabel;
	public tk2dTextMesh energyTimeLabel;

	public void setEN(int energy){
		energyLabel.text = energy + "";
	}

	public void setEnergyTime(string time){
		energyTimeLabel.text = time;
	}

	//@part B1

	//@part C
}
