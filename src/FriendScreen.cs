using UnityEngine;

/// <summary>The friends: the lists the server sends, the last result of a friend request, and the match against a friend.</summary>
public class FriendScreen : MonoBehaviour {
	static FriendScreen instance;
	public static FriendScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public string[] friends = new string[0], requests = new string[0], foundFriends = new string[0], info = new string[0];
	public int lastResult;

	public void getListFriend(string[] friends){
		this.friends = friends;
	}

	public void getListFriendSearch(string[] friends){
		this.friends = friends;
	}

	public void getListRequestFriend(string[] requests){
		this.requests = requests;
	}

	public void getListRequestFriendBySearch(string[] requests){
		this.requests = requests;
	}

	public void getListFindFriend(string[] friends){
		foundFriends = friends;
	}

	public void getInfo(string[] info){
		this.info = info;
	}

	public void sendEnergySuccess(int result){
		lastResult = result;
	}

	public void receiveEnergySuccess(int result){
		lastResult = result;
	}

	public void acceptRequestSuccess(int result){
		lastResult = result;
	}

	public void deleteRequestSuccess(int result){
		lastResult = result;
	}

	public void sendRequestSuccess(int result){
		lastResult = result;
	}

	public void deleteFriendSuccess(int result){
		lastResult = result;
	}

	/// <summary>Plays the match in A.k.yx.</summary>
	public void goToMatch(){
		LockScene.Instance.LoadLevel("WarScreen");
	}
}
