/*
 * Drives the demon boss screen. Awake sets the single Instance so that packet handlers can reach
 * it, the fight button sends packet 656, and goToMatch loads the war scene through LockScene.
 */
using UnityEngine;
using Net;

public class DemonScreen : MonoBehaviour {
	static DemonScreen instance;
	public static DemonScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public tk2dTextMesh timeBossLabel;
	public tk2dTextMesh timeCDLabel;
	/// <summary>The fight button: asks for the match against the boss (answer 656).</summary>
	public tk2dUIItem fightButton;

	void Start(){
		// Hooked in Start, after Awake, so the handler is added once per screen; it sends the bare
		// request with no arguments.
		fightButton.OnClick += () => AppController.send(new Packet(656));
	}

	/// <summary>
	/// Both time labels take text that is already formatted; the caller does any time formatting.
	/// </summary>
	public void setTimeBoss(string time){
		timeBossLabel.text = time;
	}

	public void setTimeCD(string time){
		timeCDLabel.text = time;
	}

	public void getBossInfo(int bossValue1, int bossValue2, int bossValue3, int bossValue4, int bossValue5, string bossText, int bossValue6, int bossValue7){
	}

	public void updateHpBossAndHpUser(int attack){
	}

	public void fighting(int fightValue1, int fightValue2, int fightValue3){
	}

	public void showHoi(int hoi){
	}

	public void getRefresh(int refreshValue){
	}

	public void showRank(string[] rankNames, int rankValue1, int rankValue2, int rankValue3){
	}

	public void showGift(IRecord[] gifts, IRecord[] topGifts){
	}

	/// <summary>Plays the match against the boss in Net.ClientState.match.</summary>
	public void goToMatch(){
		LockScene.Instance.LoadLevel("WarScreen");
	}
}
