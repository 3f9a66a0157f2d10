using UnityEngine;

/// <summary>The mail screen.</summary>
public class MailScreen : MonoBehaviour {
	static MailScreen instance;
	public static MailScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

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

	/// <summary>The mails, the value sent with them, the friend accepted last, and the rows that show the mails.</summary>
	public A.ei[] mails = new A.ei[0];
	public int mailValue;
	public string friendName = string.Empty;
	public GameObject mailRow;
	public Transform mailList;

	/// <summary>Asks for the mails; the server answers with packet 780.</summary>
	void requestMails(){
		AppController.send(new A.el(780));
	}

	public void getMail(int mailValue, A.ei[] mails){
		this.mailValue = mailValue;
		this.mails = mails;
		for(int i = 0; i < mailList.childCount; i++){
			Destroy(mailList.GetChild(i).gameObject);
		}
		foreach(A.ei mail in mails){
			GameObject row = (GameObject)Instantiate(mailRow);
			row.transform.parent = mailList;
			row.GetComponent<MailItemScripts>().setItem((Invitation)mail);
			row.SetActive(true);
		}
	}

	public void deleteMailSuccess(){
		requestMails();
	}

	public void acceptFriendSuccess(string friendName){
		this.friendName = friendName;
		requestMails();
	}

	public void rejectFriendSuccess(){
		requestMails();
	}

	public void receiveSuccess(){
		requestMails();
	}

	/// <summary>Plays the replay in A.k.yx.</summary>
	public void replayMatch(){
		LockScene.Instance.LoadLevel("WarScreen");
	}

	/// <summary>Fights back: the match comes from the server.</summary>
	public void revenge(){
		LockScene.Instance.LoadLevel("WarScreen");
	}
}
