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
	/// <summary>The boss's values and the skill at level 15, as the server sent them.</summary>
	public int[] bossInfo = new int[0];
	public int skillValue1, skillValue2;
	public GameObject lockObject;

	public void UpdateBossInfo(int bossValue1, int bossValue2, int bossValue3, int bossValue4){
		bossInfo = new[]{ bossValue1, bossValue2, bossValue3, bossValue4 };
	}

	public void ShowSkillLevel15(int skillValue1, int skillValue2){
		this.skillValue1 = skillValue1;
		this.skillValue2 = skillValue2;
	}

	public void DisableLock(){
		lockObject.SetActive(false);
	}
}
