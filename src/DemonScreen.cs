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

	//@part C
}
