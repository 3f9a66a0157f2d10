using UnityEngine;

/// <summary>The main menu.</summary>
public class MainMenuScreen : MonoBehaviour {
	static MainMenuScreen instance;
	public static MainMenuScreen Instance { get { return instance; } }

	/// <summary>Whether the chat with a friend is open, and with whom.</summary>
	public bool isChatFriend;
	public string chatFriendName = string.Empty;

	void Awake(){
		instance = this;
	}

	public void setChatFriend(bool open, string heroName){
		isChatFriend = open;
		chatFriendName = heroName;
	}

	//@part A
	public tk2dTextMesh energyLabel;
	public tk2dTextMesh energyTimeLabel;
	public tk2dTextMesh timeBossLabel;
	public tk2dTextMesh timeMineLabel;
	public GameObject timeMine;
	public GameObject timeLoria;

	public void setEN(int energy){
		energyLabel.text = energy + "";
	}

	public void setEnergyTime(string time){
		energyTimeLabel.text = time;
	}

	public void setTimeBoss(string time){
		timeBossLabel.text = time;
	}

	public void setTimeMine(string time){
		timeMineLabel.text = time;
	}

	public void setTimeMineEnable(){
		timeMine.SetActive(true);
	}

	public void setTimeMineDisable(){
		timeMine.SetActive(false);
	}

	public void setTimeLoriaEnable(){
		timeLoria.SetActive(true);
	}

	public void setTimeLoriaDisable(){
		timeLoria.SetActive(false);
	}

	//@part B1

	//@part B2

	//@part C
}
