using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class AssassinScreen : MonoBehaviour {
	static AssassinScreen instance;
	public static AssassinScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	//@part B2

	//@part C
}
