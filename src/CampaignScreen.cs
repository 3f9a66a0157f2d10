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
	public static List<Campaign> listCampaigns = new List<Campaign>();
	public static List<CampaignRua> listCampaignRuas = new List<CampaignRua>();
	public static List<CampaignMap> listMaps = new List<CampaignMap>();
	public static int[] listCampaignDungeonAvatarIDs = new int[0];
	public static int currentCampaign;
	public static int unlockMap;
	public static int dungeonUnlock;
	public tk2dTextMesh energyLabel;
	public GameObject infoCard;
	public bool canExplore;

	public void setEN(int energy){
		energyLabel.text = energy + "";
	}

	public void setCloseInfoCard(){
		infoCard = null;
	}

	public void GoToCampaign(Campaign campaign, bool canExploreMatch, GameObject avatar){
		currentCampaign = campaign.id;
		canExplore = canExploreMatch;
		AppController.send(new el(100, campaign.id, WarScreen.VSBOT));
	}

	public void GoToCampaignRua(CampaignRua campaignRua, GameObject avatar){
		currentCampaign = campaignRua.id;
		AppController.send(new el(100, campaignRua.id, WarScreen.VSRUA));
	}

	public void GoToCampaignDungeon(int dungeonId){
		currentCampaign = dungeonId;
		AppController.send(new el(100, dungeonId, WarScreen.VSDUNGEON));
	}

	//@part B2

	//@part C
}
