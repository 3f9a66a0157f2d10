/*
 * Walks a four-step card tutorial in which each step shows one object and blinks its hand sprite
 * every 0.8 s, and step 5 hides the last object. setInfoCard_1 advances the static indexInfoCard
 * through showInfo after 1 s and then every 5 s. The fifth call destroys this object, resets the
 * counter and notifies CampaignScreen. showInfoCard jumps to a step directly. setHand must run
 * before showHand so that hand points at the current step's sprite.
 */
using UnityEngine;

public class InfoCardScript : MonoBehaviour {


	/// <summary>
	/// Static, so the current step is shared by all instances.
	/// </summary>
	public static int indexInfoCard = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setInfoCard_1(){
		index = 0;
		indexInfoCard=0;
		InvokeRepeating("showInfo",1,5);
	}

	int index=0;

	public GameObject star;
	public tk2dSprite hstar;
	public GameObject thelenh;
	public tk2dSprite hthelenh;
	public GameObject mau;
	public tk2dSprite hmau;
	public GameObject satthuong;
	public tk2dSprite hsatthuong;

	/// <summary>
	/// Shows the step given. The step is kept in indexInfoCard, as showInfo keeps it, so setHand
	/// blinks that step's hand.
	/// </summary>
	public void showInfoCard(int index){
		this.index=indexInfoCard=index;

		if(index==1){
			star.gameObject.SetActive(true);
			setHand();
			InvokeRepeating("showHand",0,0.8f);
		}else if(index==2){
			// Cancelling before restarting keeps only one blink loop running.
			CancelInvoke("showHand");
			star.gameObject.SetActive(false);
			thelenh.gameObject.SetActive(true);
			setHand();
			InvokeRepeating("showHand",0,0.8f);
		}else if(index==3){
			CancelInvoke("showHand");
			thelenh.gameObject.SetActive(false);
			mau.gameObject.SetActive(true);
			setHand();
			InvokeRepeating("showHand",0,0.8f);
		}else if(index==4){
			CancelInvoke("showHand");
			mau.gameObject.SetActive(false);
			satthuong.gameObject.SetActive(true);
			setHand();
			InvokeRepeating("showHand",0,0.8f);
		}if(index==5){
			CancelInvoke("showHand");
			satthuong.gameObject.SetActive(false);
		}
	}

	public void showInfo(){
		indexInfoCard ++;
		if(indexInfoCard==1){
			star.gameObject.SetActive(true);
			setHand();
			InvokeRepeating("showHand",0,0.8f);
		}else if(indexInfoCard==2){
			CancelInvoke("showHand");
			star.gameObject.SetActive(false);
			thelenh.gameObject.SetActive(true);
			setHand();
			InvokeRepeating("showHand",0,0.8f);
		}else if(indexInfoCard==3){
			CancelInvoke("showHand");
			thelenh.gameObject.SetActive(false);
			mau.gameObject.SetActive(true);
			setHand();
			InvokeRepeating("showHand",0,0.8f);
		}else if(indexInfoCard==4){
			CancelInvoke("showHand");
			mau.gameObject.SetActive(false);
			satthuong.gameObject.SetActive(true);
			setHand();
			InvokeRepeating("showHand",0,0.8f);
		}if(indexInfoCard==5){
			CancelInvoke("showHand");
			satthuong.gameObject.SetActive(false);
			Destroy(this.gameObject);
			indexInfoCard=0;
			CampaignScreen.Instance.setCloseInfoCard();
		}

	}


	private tk2dSprite hand;
	/// <summary>
	/// Values outside 1 to 4 leave hand at its previous sprite.
	/// </summary>
	public void setHand(){

		if(indexInfoCard==1) {
			hand = hstar;
		}else if(indexInfoCard==2) {
			hand = hthelenh;
		}else if(indexInfoCard==3) {
			hand = hmau;
		}else if(indexInfoCard==4) {
			hand = hsatthuong;
		}
	}

	private bool handOn = false;
	
	/// <summary>
	/// Each call flips visibility, so the hand shows for 0.8 s and then hides for 0.8 s.
	/// </summary>
	public void showHand(){
		handOn = !handOn;
		hand.gameObject.SetActive(handOn);
	}

}
