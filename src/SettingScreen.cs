using UnityEngine;
using Net;

/// <summary>The settings: the gift code button and the avatar chosen.</summary>
public class SettingScreen : MonoBehaviour {
	static SettingScreen instance;
	public static SettingScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public GameObject giftCodeButton;

	public void ShowGiftCodeButton(int show){
		giftCodeButton.SetActive(show != 0);
	}

	public void getInviteInfo(int inviteValue, InviteInfo[] invites){
	}

	/// <summary>The avatars the player may take (CardHeroManager.listAvatarUser), to choose one.</summary>
	public ListAvatarController listAvatarController;

	void Start(){
		listAvatarController.type = 1;
		listAvatarController.ShowAvatars(CardHeroManager.listAvatarUser.ConvertAll(a => a.id));
	}

	/// <summary>Takes the avatar chosen; the server answers with packet 68.</summary>
	public void ChoiceAvatar(){
		if(listAvatarController.choice != null) AppController.send(new Packet(68, listAvatarController.choice.id));
	}

	/// <summary>The answer to the avatar chosen (68): on success (1) the hero's avatar is the one chosen; the result is said.</summary>
	public void ShowChoiceAvatarResult(int result){
		if(result == 1) Game.currentHero.classHero = listAvatarController.choice.id;
		ThongBao.Instance.ShowInfo(LanguageManager.GetText(result == 1 ? "textAvatarChanged" : "textAvatarNotChanged"));
	}
}
