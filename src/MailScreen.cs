using UnityEngine;

/// <summary>The mail screen.</summary>
public class MailScreen : MonoBehaviour {
	static MailScreen instance;
	public static MailScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	//@part B2

	/// <summary>The mail opened, shown in the content popup with its sender's avatar.</summary>
	public Invitation currentMail;
	public GameObject contentPopup;
	public tk2dTextMesh contentTitle, contentText;
	public tk2dSprite contentAvatar;

	public void showMailContent(tk2dSpriteCollectionData avatar, Invitation mail){
		currentMail = mail;
		contentTitle.text = mail.getInvitationTitle();
		contentText.text = mail.getInvitationContent();
		if(avatar != null) contentAvatar.SetSprite(avatar, 0);
		contentPopup.SetActive(true);
	}

	//@part C
}
