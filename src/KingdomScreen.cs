using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class KingdomScreen : MonoBehaviour {
	//@part A
	public static CardStore gstore = new CardStore();

	//@part B2
}
