using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class CampaignScreen : MonoBehaviour {
	static CampaignScreen instance;
	public static CampaignScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	//@part A

	//@part B2

	//@part C
}
