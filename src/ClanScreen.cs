using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class ClanScreen : MonoBehaviour {
	static ClanScreen instance;
	public static ClanScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	//@part B2

	//@part C
}
