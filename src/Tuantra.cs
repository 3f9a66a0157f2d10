using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class Tuantra : MonoBehaviour {
	static Tuantra instance;
	public static Tuantra Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	//@part A
	public tk2dTextMesh energyLabel;

	public void setEN(string energy){
		energyLabel.text = energy;
	}

	//@part C
}
