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

	//@part B1

	//@part C
}
