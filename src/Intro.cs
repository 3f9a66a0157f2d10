using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class Intro : MonoBehaviour {
	//@part A

	//@part B1
}
