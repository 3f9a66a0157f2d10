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

	//@part B1

	//@part B2

	public EventGroup eventGroup;

	public void hideEventGroup(){
		eventGroup.gameObject.SetActive(false);
	}

	//@part C
}
