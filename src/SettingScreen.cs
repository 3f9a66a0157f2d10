using UnityEngine;
using A;

/// <summary>The settings: the gift code button, the invitations and the avatar chosen.</summary>
public class SettingScreen : MonoBehaviour {
	static SettingScreen instance;
	public static SettingScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public GameObject giftCodeButton;
	public int inviteValue, avatarResult;
	public dt[] invites = new dt[0];

	public void ShowGiftCodeButton(int show){
		giftCodeButton.SetActive(show != 0);
	}

	public void getInviteInfo(int inviteValue, dt[] invites){
		this.inviteValue = inviteValue;
		this.invites = invites;
	}

	public void ShowChoiceAvatarResult(int result){
		avatarResult = result;
	}
}
