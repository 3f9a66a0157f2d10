using UnityEngine;

/// <summary>The mail screen.</summary>
public class MailScreen : MonoBehaviour {
	static MailScreen instance;
	public static MailScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	void Start(){
		requestMails();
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

	/// <summary>The mails and the rows that show them.</summary>
	public Net.IRecord[] mails = new Net.IRecord[0];
	public GameObject mailRow;
	public Transform mailList;

	/// <summary>Asks for the mails; the server answers with packet 780.</summary>
	void requestMails(){
		AppController.send(new Net.Packet(780));
	}

	public void getMail(int mailValue, Net.IRecord[] mails){
		this.mails = mails;
		for(int i = 0; i < mailList.childCount; i++){
			Destroy(mailList.GetChild(i).gameObject);
		}
		foreach(Net.IRecord mail in mails){
			GameObject row = (GameObject)Instantiate(mailRow);
			row.transform.parent = mailList;
			row.GetComponent<MailItemScripts>().setItem((Invitation)mail);
			row.SetActive(true);
		}
	}

	MailItemScripts[] rows(){
		return mailList.GetComponentsInChildren<MailItemScripts>();
	}

	/// <summary>The delete button: shows the rows' checkboxes, then asks to confirm when some are marked.</summary>
	public void deleteMail(){
		MailItemScripts[] all = rows();
		if(!System.Array.Exists(all, r => r.iconDelete.gameObject.activeSelf)){
			foreach(MailItemScripts row in all) row.setSelectDelete(true);
		}else if(System.Array.Exists(all, r => r.isSelectDelete)){
			ThongBao.Instance.ShowPopupComfirmDelete();
		}
	}

	/// <summary>Deletes the marked mails, sent as their places in the list; the server answers with packet 782.</summary>
	void comfirmDelete(){
		ThongBao.Instance.gameObject.SetActive(false);
		MailItemScripts[] all = rows();
		System.Collections.Generic.List<int> marked = new System.Collections.Generic.List<int>();
		for(int i = 0; i < all.Length; i++){
			if(all[i].isSelectDelete) marked.Add(System.Array.IndexOf(mails, all[i].getItem()));
		}
		AppController.send(new Net.Packet(782, marked.ToArray()));
	}

	void cancleDelete(){
		ThongBao.Instance.gameObject.SetActive(false);
		foreach(MailItemScripts row in rows()) row.setSelectDelete(false);
	}

	/// <summary>The buttons of the opened mail; the server answers each with packet 781 and the button's type.</summary>
	void mailButton(int type){
		contentPopup.SetActive(false);
		AppController.send(new Net.Packet(781, type, System.Array.IndexOf(mails, currentMail)));
	}

	public void watchReplay(){ mailButton(1); }
	public void fightBack(){ LockScene.Instance.gameObject.SetActive(true); mailButton(2); }
	public void acceptFriend(){ mailButton(3); }
	public void rejectFriend(){ mailButton(4); }
	public void receiveGift(){ mailButton(5); }

	public void deleteMailSuccess(){
		requestMails();
	}

	public void acceptFriendSuccess(string friendName){
		requestMails();
	}

	public void rejectFriendSuccess(){
		requestMails();
	}

	public void receiveSuccess(){
		requestMails();
	}

	/// <summary>Plays the replay in Net.ClientState.match.</summary>
	public void replayMatch(){
		LockScene.Instance.LoadLevel("WarScreen");
	}

	/// <summary>Fights back (781, type 2): the lock stays on until the match against the sender comes, as a match against
	/// another hero comes (915), and that packet loads WarScreen.</summary>
	public void revenge(){
	}
}
