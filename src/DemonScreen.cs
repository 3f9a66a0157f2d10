using UnityEngine;
using A;

public class DemonScreen : MonoBehaviour {
	static DemonScreen instance;
	public static DemonScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public tk2dTextMesh timeBossLabel;
	public tk2dTextMesh timeCDLabel;

	public void setTimeBoss(string time){
		timeBossLabel.text = time;
	}

	public void setTimeCD(string time){
		timeCDLabel.text = time;
	}

	/// <summary>The demon boss: its info, the hero's attack, fights, revivals (hoi), refreshes, ranks and gifts, as the server sent them.</summary>
	public int[] bossInfo = new int[0];
	public string bossText = string.Empty;
	public int attack, hoi, refreshValue;
	public int[] fight = new int[0];
	public string[] rankNames = new string[0];
	public int[] rankValues = new int[0];
	public ei[] gifts = new ei[0], topGifts = new ei[0];

	public void getBossInfo(int bossValue1, int bossValue2, int bossValue3, int bossValue4, int bossValue5, string bossText, int bossValue6, int bossValue7){
		bossInfo = new[]{ bossValue1, bossValue2, bossValue3, bossValue4, bossValue5, bossValue6, bossValue7 };
		this.bossText = bossText;
	}

	public void updateHpBossAndHpUser(int attack){
		this.attack = attack;
	}

	public void fighting(int fightValue1, int fightValue2, int fightValue3){
		fight = new[]{ fightValue1, fightValue2, fightValue3 };
	}

	public void showHoi(int hoi){
		this.hoi = hoi;
	}

	public void getRefresh(int refreshValue){
		this.refreshValue = refreshValue;
	}

	public void showRank(string[] rankNames, int rankValue1, int rankValue2, int rankValue3){
		this.rankNames = rankNames;
		rankValues = new[]{ rankValue1, rankValue2, rankValue3 };
	}

	public void showGift(ei[] gifts, ei[] topGifts){
		this.gifts = gifts;
		this.topGifts = topGifts;
	}

	/// <summary>Plays the match against the boss in A.k.yx.</summary>
	public void goToMatch(){
		LockScene.Instance.LoadLevel("WarScreen");
	}
}
