/*
 * Popup for another hero's name, set through setName; every button hides it afterwards.
 */
using UnityEngine;

public class HeroNameChatTapScript : MonoBehaviour {

	// Use this for initialization

	void Start () {

	}

	// Update is called once per frame

	void Update () {

	}

	public void touchBack(){

		gameObject.SetActive(false);

	}

	public void touchRequestFriend(){

		// The check uses the full stored name, but the request sends the name cut before
		// "(Creator". Chat below passes the full name.
		if(!heroName.Equals(PlayerData.Instance.heroofUserName)){
		
			Debug.Log("touchRequestFriend vao Hero ten la: "+heroName);
			NetworkManager.SendRequestFriend(getHeroName(heroName));
			ThongBao.Instance.ShowInfo("Đã gửi lời mời kết bạn.");
		}
		gameObject.SetActive(false);
	}
	private string heroName = "";

	public void setName(string name){
		heroName = name;
	}



	public void touchRequestChatToFriend(){
		if(!heroName.Equals(PlayerData.Instance.heroofUserName)){
			MainMenuScreen.Instance.setChatFriend(true,heroName);

		}
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Returns the text before the last "(Creator", or the input unchanged when it is absent.
	/// </summary>
	public string getHeroName(string heronameVip){
		string temp=heronameVip ;
		if(heronameVip.Contains("(Creator")) {
			temp = temp.Substring(0,temp.LastIndexOf("(Creator"));
		}
		return temp;
	}


}
