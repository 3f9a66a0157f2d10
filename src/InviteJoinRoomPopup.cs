using UnityEngine;

/// <summary>The invitation to join a clan war room.</summary>
public class InviteJoinRoomPopup : MonoBehaviour {
	static InviteJoinRoomPopup instance;
	public static InviteJoinRoomPopup Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void hide(){
		gameObject.SetActive(false);
	}
}
