/*
 * Gives the friend screen one static Instance, set in Awake, through which friend-list and request
 * results are delivered; goToMatch leaves for the war scene.
 */
using UnityEngine;

/// <summary>The friends, and the match against a friend.</summary>
public class FriendScreen : MonoBehaviour {
	static FriendScreen instance;
	public static FriendScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void getListFriend(string[] friends){
	}

	public void getListFriendSearch(string[] friends){
	}

	public void getListRequestFriend(string[] requests){
	}

	public void getListRequestFriendBySearch(string[] requests){
	}

	public void getListFindFriend(string[] friends){
	}

	public void getInfo(string[] info){
	}

	public void sendEnergySuccess(int result){
	}

	public void receiveEnergySuccess(int result){
	}

	public void acceptRequestSuccess(int result){
	}

	public void deleteRequestSuccess(int result){
	}

	public void sendRequestSuccess(int result){
	}

	public void deleteFriendSuccess(int result){
	}

	/// <summary>Plays the match in Net.ClientState.match.</summary>
	public void goToMatch(){
		// Goes through LockScene.Instance, so that object must already exist when a match starts
		// from here.
		LockScene.Instance.LoadLevel("WarScreen");
	}
}
