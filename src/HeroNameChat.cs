/*
 * Opens a chat popup when this hero's name object is tapped, unless the name belongs to the
 * player. The tap handler is subscribed while the object is enabled and removed on disable or
 * destroy.
 */
using UnityEngine;

public class HeroNameChat : MonoBehaviour {

	public HeroNameChatTapScript heroNameTap;
	
	void OnEnable(){

		EasyTouch.On_SimpleTap += On_SimpleTap;

	}

	void OnDisable(){
		unRegis();
	}

	void OnDestroy(){
		unRegis();
	}

	void unRegis(){
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}

	
	void On_SimpleTap (Gesture gesture){
		
		if(gesture.pickObject==this.gameObject){
			string heroname=""+this.gameObject.name;
			
			// The part before "(Creator" is compared with the player's name, while the popup
			// receives the full name.
			string cutName=""+heroname;
			if(cutName.Contains("(Creator")) {
				cutName = cutName.Substring(0,cutName.LastIndexOf("(Creator"));
			}

			if(!cutName.Equals(PlayerData.Instance.heroofUserName)){
				HeroNameChatTapScript popup = Instantiate(heroNameTap,new Vector3(0,0,200),Quaternion.identity) as HeroNameChatTapScript;
				popup.setName (heroname);

			}
		}

	}
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
