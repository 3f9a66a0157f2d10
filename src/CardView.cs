using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class CardView : MonoBehaviour {
	static CardView instance;
	public static CardView Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	//@part A

	//@part C
}
