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

	//@part C
}
