using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class InventorScreenScript : MonoBehaviour {
	static InventorScreenScript instance;
	public static InventorScreenScript Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	//@part A
	public static bool moTabTrangBi;

	//@part C
}
