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

	/// <summary>The map shown (DragMap turns it) and the page of campaigns, whose list DragPage drags.</summary>
	public int mapIndex;
	public int page;
	public Transform listPage;
	public float pageWidth = 400f;

	public void NextCampaign(){
		mapIndex++;
	}

	public void PreviewCampaign(){
		if(mapIndex > 0) mapIndex--;
	}

	public void NextPage(){
		page++;
		HoldPage();
	}

	public void PreviewPage(){
		if(page > 0) page--;
		HoldPage();
	}

	/// <summary>Puts the list back on the current page.</summary>
	public void HoldPage(){
		listPage.localPosition = new Vector3(-page * pageWidth, listPage.localPosition.y, listPage.localPosition.z);
	}

	//@part C
}
