using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class Intro : MonoBehaviour {
	//@part A
	public tk2dTextMesh introLabel;

	public void showIntro(string text){
		introLabel.text = text;
		gameObject.SetActive(true);
	}

	//@part B1
}
