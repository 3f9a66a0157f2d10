/*
 * Drives one persistent dialog box made of a message label, two buttons with their own labels and
 * an optional close item. Most Show methods fill the texts, point each button's send-message
 * target and method name at whichever object should handle the click, place button1 for a one- or
 * two-button layout and then activate the box. Most click handlers act and then deactivate it.
 * Many Show methods do their work inside ThreadControl.QueueOnMainThread, while the others change
 * the scene objects directly. Several prompts deactivate the LockScene object, and the purchase
 * handlers activate it again before calling AppController.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


public class ThongBao : MonoBehaviour {

	/// <summary>
	/// Holds the most recently awakened copy: Awake destroys any earlier copy's object, so at most
	/// one box survives scene loads and the newest one wins.
	/// </summary>
	static ThongBao instance;
	public static ThongBao Instance{
		get{
			return instance;
		}
	}

	public tk2dTextMesh label;
	public tk2dTextMesh labelButton1;
	public tk2dTextMesh labelButton2;
	public tk2dUIItem button1;
	public tk2dUIItem button2;
	public tk2dUIItem close;

	void Awake(){
		if(instance != null){
			Destroy(instance.gameObject);
		}
		instance = this;
		// Kept across scene loads and hidden at start; the box appears only when a Show method
		// activates it.
		DontDestroyOnLoad(gameObject);
		gameObject.SetActive(false);
		// The close item starts disabled. Only ShowInfoAutoClose and the six-argument ShowInfo
		// enable it, and only Close disables it again.
		if(close != null)
		close.enabled = false;
	}

	
	public void ShowInfo(string text){

			// Every scene change happens inside the queued lambda, which captures text.
			ThreadControl.QueueOnMainThread(() => {
			label.text = text;
			labelButton1.text = LanguageManager.GetText("accept");
			button1.sendMessageTarget = gameObject;
			button1.SendMessageOnClickMethodName = "Ok";
			// x 301 is the one-button position and two-button prompts use x 165. The box is
			// reused, so each prompt sets the position again.
			button1.transform.localPosition = new Vector3(301f,-315f,-1f);
			button1.gameObject.SetActive(true);
			// Only the object is hidden, so a target left over from an earlier two-button prompt
			// stays assigned but cannot be clicked.
			button2.gameObject.SetActive(false);
			gameObject.SetActive(true);
			// Hides the LockScene object while the box is up. The purchase handlers and the
			// reconnect path activate it again.
			LockScene.Instance.gameObject.SetActive(false);
			});
	}

	public void ShowInfoGoToDownload(string text){

		ThreadControl.QueueOnMainThread(() => {
			label.text = text;
			labelButton1.text = LanguageManager.GetText("accept");
			button1.sendMessageTarget = gameObject;
			// The button finds GoToDownload by its name as a string, so renaming that private
			// method disconnects the button without a compile error.
			button1.SendMessageOnClickMethodName = "GoToDownload";
			button1.transform.localPosition = new Vector3(301f,-315f,-1f);
			button1.gameObject.SetActive(true);
			button2.gameObject.SetActive(false);
			gameObject.SetActive(true);
			LockScene.Instance.gameObject.SetActive(false);
		});
	}

	/// <summary>
	/// Opens the page in the platform browser and leaves the box open.
	/// </summary>
	void GoToDownload(){
		Application.OpenURL ("http://game.example/download");
	}

	public void ShowExit(string text){

			ThreadControl.QueueOnMainThread(() => {
			label.text = text;
			labelButton1.text = LanguageManager.GetText("accept");
			button1.sendMessageTarget = gameObject;
			// Exit quits the player; in the editor Application.Quit has no effect.
			button1.SendMessageOnClickMethodName = "Exit";
			button1.transform.localPosition = new Vector3(301f,-315f,-1f);
			button1.gameObject.SetActive(true);
			button2.gameObject.SetActive(false);
			gameObject.SetActive(true);
			LockScene.Instance.gameObject.SetActive(false);
		});
	}

	public void ShowRetry(string text){

			ThreadControl.QueueOnMainThread(() => {
			label.text = text;
			labelButton1.text = LanguageManager.GetText("tryAgain");
			// The click goes to SGNSDK's retry rather than to this box, so nothing in this class
			// hides the box afterwards.
			button1.sendMessageTarget = SGNSDK.Instance.gameObject;
			button1.SendMessageOnClickMethodName = "retry";
			button1.transform.localPosition = new Vector3(301f,-315f,-1f);
			button1.gameObject.SetActive(true);
			button2.gameObject.SetActive(false);
			gameObject.SetActive(true);
			LockScene.Instance.gameObject.SetActive(false);
		});
	}

	/// <summary>
	/// Unlike the other one-button prompts, this overload leaves LockScene's active state
	/// unchanged.
	/// </summary>
	public void ShowInfo(string text ,GameObject target, string action){

			ThreadControl.QueueOnMainThread(() => {
			label.text = text;
			labelButton1.text = LanguageManager.GetText("accept");
			button1.sendMessageTarget = target;
			button1.SendMessageOnClickMethodName = action;
			button1.transform.localPosition = new Vector3(301f,-315f,-1f);
			button1.gameObject.SetActive(true);
			button2.gameObject.SetActive(false);
			gameObject.SetActive(true);
		});
	}

	public void ShowPopupComfirm(){

	}

	void Start () {
	
	}
	
	void Update () {
	
	}

	/// <summary>
	/// The common dismiss handler: hides the box and leaves LockScene and the close item as they
	/// are.
	/// </summary>
	public void Ok(){
		gameObject.SetActive(false);
	}

	public void Exit(){
		Application.Quit();
	}

	/// <summary>
	/// autoHide can be stopped by its name only because ShowInfoAutoClose started it by name.
	/// Stopping it keeps a pending timer from closing a later prompt.
	/// </summary>
	public void Close(){
	
		Instance.gameObject.SetActive(false);
		if(close != null)
		close.enabled = false;
		StopCoroutine("autoHide");
	}

	public void ShowInfoBuyVip(string text){

			ThreadControl.QueueOnMainThread(() => {
			label.text = text;
			labelButton1.text = LanguageManager.GetText("addCoin");
			labelButton2.text = LanguageManager.GetText("textCancle");
			// Both handlers belong to this box and are looked up through Instance when the lambda
			// runs.
			button1.sendMessageTarget = ThongBao.Instance.gameObject;
			button1.SendMessageOnClickMethodName = "GoToNapTien";
			button2.sendMessageTarget = ThongBao.Instance.gameObject;
			button2.SendMessageOnClickMethodName = "Ok";
			// x 165 moves button1 left so it shares the row with button2, which keeps its own
			// position.
			button1.transform.localPosition = new Vector3(165f,-315f,-1f);
			button1.gameObject.SetActive(true);
			button2.gameObject.SetActive(true);
			gameObject.SetActive(true);
		});
	}
	/// <summary>
	/// The caller supplies both button labels, but the actions stay fixed to GoToEnergy and Ok.
	/// </summary>
	public void ShowInfoBuyEnergy(string text,string textButton1,string textButton2){

			ThreadControl.QueueOnMainThread(() => {
			label.text = text;
			labelButton1.text = textButton1;
			labelButton2.text = textButton2;
			button1.sendMessageTarget = ThongBao.Instance.gameObject;
			button1.SendMessageOnClickMethodName = "GoToEnergy";
			button2.sendMessageTarget = ThongBao.Instance.gameObject;
			button2.SendMessageOnClickMethodName = "Ok";
			button1.transform.localPosition = new Vector3(165f,-315f,-1f);
			button1.gameObject.SetActive(true);
			button2.gameObject.SetActive(true);
			gameObject.SetActive(true);
		});
	}

	public void ShowPopupComfirmDelete(){
		ThreadControl.QueueOnMainThread(() => {
			label.text = LanguageManager.GetText("textConfirmDeleteMail");
			labelButton1.text = LanguageManager.GetText("textDelete");
			labelButton2.text = LanguageManager.GetText("textCancle");
			// Both clicks go to MailScreen's methods, so nothing in this class hides the box after
			// either choice.
			button1.sendMessageTarget = MailScreen.Instance.gameObject;
			button1.SendMessageOnClickMethodName = "comfirmDelete";
			button2.sendMessageTarget = MailScreen.Instance.gameObject;
			button2.SendMessageOnClickMethodName = "cancleDelete";
			button1.transform.localPosition = new Vector3(165f,-315f,-1f);
			button1.gameObject.SetActive(true);
			button2.gameObject.SetActive(true);
			gameObject.SetActive(true);

		});
	}

	public void ShowBuyExplore(string text){

			ThreadControl.QueueOnMainThread(() => {
			label.text = text;
			labelButton1.text = LanguageManager.GetText("shopItemButtonBuy");
			labelButton2.text = LanguageManager.GetText("textCancle");
			button1.sendMessageTarget = ThongBao.Instance.gameObject;
			button1.SendMessageOnClickMethodName = "BuyExplore";
			button2.sendMessageTarget = ThongBao.Instance.gameObject;
			button2.SendMessageOnClickMethodName = "Ok";
			button1.transform.localPosition = new Vector3(165f,-315f,-1f);
			button1.gameObject.SetActive(true);
			button2.gameObject.SetActive(true);
			gameObject.SetActive(true);
		});
	}

	/// <summary>
	/// Activates LockScene, sends the AppController request and then hides the box. BuyRankMatch
	/// and BuyRankChallenge keep the same order with a different refresh call.
	/// </summary>
	void BuyExplore()
	{
		LockScene.Instance.gameObject.SetActive(true);
		AppController.Instance.buyRefreshExplore();
		gameObject.SetActive(false);
	}

	public void ShowBuyRankMatch(string text){

			ThreadControl.QueueOnMainThread(() => {
			label.text = text;
			labelButton1.text = LanguageManager.GetText("shopItemButtonBuy");
			labelButton2.text = LanguageManager.GetText("textCancle");
			button1.sendMessageTarget = ThongBao.Instance.gameObject;
			button1.SendMessageOnClickMethodName = "BuyRankMatch";
			button2.sendMessageTarget = ThongBao.Instance.gameObject;
			button2.SendMessageOnClickMethodName = "Ok";
			button1.transform.localPosition = new Vector3(165f,-315f,-1f);
			button1.gameObject.SetActive(true);
			button2.gameObject.SetActive(true);
			gameObject.SetActive(true);
		});
	}

	void BuyRankMatch()
	{
		LockScene.Instance.gameObject.SetActive(true);
		AppController.Instance.buyRefreshRankMatch();
		gameObject.SetActive(false);
	}

	public void ShowBuyChallengeMatch(string text){

			ThreadControl.QueueOnMainThread(() => {
			label.text = text;
			labelButton1.text = LanguageManager.GetText("shopItemButtonBuy");
			labelButton2.text = LanguageManager.GetText("textCancle");
			button1.sendMessageTarget = ThongBao.Instance.gameObject;
			// Routes to BuyRankChallenge, whose handler calls buyRefreshRobot.
			button1.SendMessageOnClickMethodName = "BuyRankChallenge";
			button2.sendMessageTarget = ThongBao.Instance.gameObject;
			button2.SendMessageOnClickMethodName = "Ok";
			button1.transform.localPosition = new Vector3(165f,-315f,-1f);
			button1.gameObject.SetActive(true);
			button2.gameObject.SetActive(true);
			gameObject.SetActive(true);
		});
	}

	void BuyRankChallenge()
	{
		LockScene.Instance.gameObject.SetActive(true);
		AppController.Instance.buyRefreshRobot();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Starts SGNSDK's payment and hides the box; LockScene is left as it is.
	/// </summary>
	void GoToNapTien(){
		SGNSDK.Instance.payment();
		gameObject.SetActive(false);
	}

	void GoToEnergy(){
		AppController.Instance.getEnergy();
		gameObject.SetActive(false);
	}

	void GoToLogin(){
		// The coroutine runs on this box, so the box must stay active until WaitToReconnect ends,
		// because deactivating an object stops its coroutines.
		StartCoroutine(WaitToReconnect());
	}

	IEnumerator WaitToReconnect()
	{
        // The loop runs only when app is set and repeats once per frame while isConnected is true.
        // Only the catch clears isConnected in this method, so a pass that throws ends the loop
        // after that frame; otherwise the loop waits for the flag to be cleared elsewhere.
        if (AppController.Instance.app != null)
        {
            while(AppController.Instance.isConnected)
            {
				try
				{
                    AppController.Instance._socketClient.Client.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                    AppController.Instance._socketClient.Client.Close();
					AppController.Instance._socketClient.Close();
					Time.timeScale = 1f;
					// Restores normal speed and keeps the physics step at 0.05 times timeScale:
					// with timeScale 1 that is 0.05 seconds, or 20 steps per second.
					Time.fixedDeltaTime = 0.05f * Time.timeScale;
				}
				catch(Exception error)
				{
					Debug.Log(error.Message);
					AppController.Instance.isConnected = false;
				}
                yield return null;
            }
        }

        // On the login or hero-creation screen the bundles are unloaded and LoginScreen is loaded
        // again. On any other screen the session is rebuilt in place.
        if (LockScene.currentScreen.Equals("LoginScreen") || LockScene.currentScreen.Equals("CreateHeroScreen"))
        {
            if (LoadAssetFromAssetBundle.Instance.bundle != null)
            {
                // Unload(false) frees the bundle itself but keeps objects already loaded from it.
                LoadAssetFromAssetBundle.Instance.bundle.Unload(false);
            }
            if (LoadAssetFromAssetBundle.Instance.bundleCampaign != null)
            {
                LoadAssetFromAssetBundle.Instance.bundleCampaign.Unload(false);
            }
            if (LoadAssetFromAssetBundle.Instance.bundleGod != null)
            {
                LoadAssetFromAssetBundle.Instance.bundleGod.Unload(false);
            }
            if (LoadAssetFromAssetBundle.Instance.bundleItem != null)
            {
                LoadAssetFromAssetBundle.Instance.bundleItem.Unload(false);
            }
            if (LoadAssetFromAssetBundle.Instance.bundleSkill != null)
            {
                LoadAssetFromAssetBundle.Instance.bundleSkill.Unload(false);
            }
            if (LoadAssetFromAssetBundle.Instance.bundleDialog != null)
            {
                LoadAssetFromAssetBundle.Instance.bundleDialog.Unload(false);
            }
            if (LoadAssetFromAssetBundle.Instance.bundleSound != null)
            {
                LoadAssetFromAssetBundle.Instance.bundleSound.Unload(false);
            }
			// loginSeq 0 selects login and any other value selects login_vfrg.
			if(LoginScreen.loginSeq == 0)
				AppController.Instance.login();
			else
				AppController.Instance.login_vfrg();
			LockScene.Instance.LoadLevel("LoginScreen");
			gameObject.SetActive(false);
		}
		else
        {
			AppController.Instance.login_vfrg();
			// Setting 2 after login_vfrg means a later reconnect from the login screen also takes
			// the login_vfrg branch, since 2 is not 0.
			LoginScreen.loginSeq = 2;
			AppController.Instance.onConnection();
			gameObject.SetActive(false);
			LockScene.Instance.gameObject.SetActive(true);
		}
		
	}

	void Quit(){
		Application.Quit ();
	}

	/// <summary>
	/// Shows the same prompt as ShowInfoReconnect but leaves the socket and LockScene untouched and
	/// does not use the main-thread queue.
	/// </summary>
	public void ShowInfoReconnectTutorial(string text, string textButton1, string textButton2)
	{
		Debug.Log("Call disconnect");
		
		label.text = text;
		labelButton1.text = textButton1;
		labelButton2.text = textButton2;
		button1.sendMessageTarget = this.gameObject;
		button1.SendMessageOnClickMethodName = "GoToLogin";
		button2.sendMessageTarget = Instance.gameObject;
		button2.SendMessageOnClickMethodName = "Quit";
		button1.transform.localPosition = new Vector3(165f,-315f,-1f);
		button1.gameObject.SetActive(true);
		button2.gameObject.SetActive(true);
		gameObject.SetActive(true);
	}

	public void ShowInfoReconnect(string text ,string textButton1,string textButton2){

		// Any failure while closing, including an absent client, is only logged, so the prompt
		// still appears. isConnected is not changed here, so WaitToReconnect still checks it and
		// may try closing again.
		try
		{
            AppController.Instance._socketClient.Client.Shutdown(System.Net.Sockets.SocketShutdown.Both);
            AppController.Instance._socketClient.Client.Close();
			AppController.Instance._socketClient.Close();
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.05f * Time.timeScale;
		}
		catch(Exception error)
		{
			Debug.Log(error.Message);
		}

		Debug.Log("Call disconnect");

		label.text = text;
		labelButton1.text = textButton1;
		labelButton2.text = textButton2;
		button1.sendMessageTarget = this.gameObject;
		button1.SendMessageOnClickMethodName = "GoToLogin";
		button2.sendMessageTarget = Instance.gameObject;
		button2.SendMessageOnClickMethodName = "Quit";
		button1.transform.localPosition = new Vector3(165f,-315f,-1f);
		button1.gameObject.SetActive(true);
		button2.gameObject.SetActive(true);
		gameObject.SetActive(true);

		LockScene.Instance.gameObject.SetActive(false);
    }

	/// <summary>
	/// button1 goes to the caller's target and action, and button2 is fixed to this box's Ok.
	/// </summary>
	public void ShowInfo(string text ,string textButton1,string textButton2,GameObject target,string action){

		label.text = text;
		labelButton1.text = textButton1;
		labelButton2.text = textButton2;
		button1.sendMessageTarget = target;
		button1.SendMessageOnClickMethodName = action;
		button2.sendMessageTarget = this.gameObject;
		button2.SendMessageOnClickMethodName = "Ok";
		button1.transform.localPosition = new Vector3(165f,-315f,-1f);
		button1.gameObject.SetActive(true);
		button2.gameObject.SetActive(true);
		gameObject.SetActive(true);
		LockScene.Instance.gameObject.SetActive(false);
	}

	/// <summary>
	/// Both buttons share one caller target. The close item enabled here stays enabled after Ok,
	/// until Close runs.
	/// </summary>
	public void ShowInfo(string text ,string textButton1,string textButton2,GameObject target,string actionButton1,string acctionButton2){

		label.text = text;
		labelButton1.text = textButton1;
		labelButton2.text = textButton2;
		button1.sendMessageTarget = target;
		button1.SendMessageOnClickMethodName = actionButton1;
		button2.sendMessageTarget = target;
		button2.SendMessageOnClickMethodName = acctionButton2;
		button1.transform.localPosition = new Vector3(165f,-315f,-1f);
		button1.gameObject.SetActive(true);
		button2.gameObject.SetActive(true);
		if(close != null)
		close.enabled = true;
		gameObject.SetActive(true);
		LockScene.Instance.gameObject.SetActive(false);
	}
	/// <summary>
	/// Each button gets its own target, and the close item keeps whatever state it had.
	/// </summary>
	public void ShowInfo(string text ,string textButton1,string textButton2,GameObject target1,GameObject target2, string actionButton1,string acctionButton2){
		
		label.text = text;
		labelButton1.text = textButton1;
		labelButton2.text = textButton2;
		button1.sendMessageTarget = target1;
		button1.SendMessageOnClickMethodName = actionButton1;
		button2.sendMessageTarget = target2;
		button2.SendMessageOnClickMethodName = acctionButton2;
		button1.transform.localPosition = new Vector3(165f,-315f,-1f);
		button1.gameObject.SetActive(true);
		button2.gameObject.SetActive(true);
		gameObject.SetActive(true);
		LockScene.Instance.gameObject.SetActive(false);
	}

	/// <summary>
	/// Unlike the queued prompts, this changes the scene directly, so callers need to be on the
	/// main thread.
	/// </summary>
	public void ShowPopupExit(){
		label.text = LanguageManager.GetText("textComfirmExit");
		labelButton1.text = LanguageManager.GetText("textOk");
		labelButton2.text = LanguageManager.GetText("textCancle");
		button1.sendMessageTarget = this.gameObject;
		button1.SendMessageOnClickMethodName = "Quit";
		button2.sendMessageTarget = this.gameObject;
		button2.SendMessageOnClickMethodName = "Ok";
		button1.transform.localPosition = new Vector3(165f,-315f,-1f);
		button1.gameObject.SetActive(true);
		button2.gameObject.SetActive(true);
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Fires once after 5 seconds of scaled time. The wait is scaled, so with timeScale 0 the box
	/// never closes by itself. Every other prompt shows button1, so a prompt shown since then is
	/// left open.
	/// </summary>
	IEnumerator autoHide(){
		yield return new WaitForSeconds(5);
		if(!button1.gameObject.activeSelf)
		Close();
	}

	/// <summary>
	/// Both buttons are hidden, so only the timer or the close item can dismiss this box. A
	/// repeated call stops the earlier timer and starts its own.
	/// </summary>
	public void ShowInfoAutoClose(string text ){

			ThreadControl.QueueOnMainThread(() => {
			label.text = text;
			button1.gameObject.SetActive(false);
			button2.gameObject.SetActive(false);
			if(close != null)
			close.enabled = true;
			// Activated before the timer starts because StartCoroutine cannot run on an inactive
			// object.
			gameObject.SetActive(true);
			StopCoroutine("autoHide");
			// Started inside the lambda, so the five seconds count from when the box is actually
			// shown.
			StartCoroutine("autoHide");
		});
	}
}
