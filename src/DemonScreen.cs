using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class DemonScreen : MonoBehaviour {
	static DemonScreen instance;
	public static DemonScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	//@part A
	public tk2dTextMesh timeBossLabel;
	public tk2dTextMesh timeCDLabel;

	public void setTimeBoss(string time){
		timeBossLabel.text = time;
	}

	public void setTimeCD(string time){
		timeCDLabel.text = time;
	}

	//@part C
}
