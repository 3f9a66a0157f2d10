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

	/// <summary>The page of clan items shown; DragItemClan turns it.</summary>
	public int itemPage;

	public void NextItemPage(){
		itemPage++;
	}

	public void PreviewItemPage(){
		if(itemPage > 0) itemPage--;
	}

	//@part C
}
