using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class ShopItemScreen : MonoBehaviour {
	static ShopItemScreen instance;
	public static ShopItemScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	//@part A

	//@part B1

	//@part C
}
