using UnityEngine;

/// <summary>The main menu.</summary>
public class MainMenuScreen : MonoBehaviour, MessageInterface {
	static MainMenuScreen instance;
	public static MainMenuScreen Instance { get { return instance; } }

	/// <summary>Whether the chat with a friend is open, and with whom.</summary>
	public bool isChatFriend;
	public string chatFriendName = string.Empty;

	/// <summary>The event window is closed until its button opens it; one button leads to each screen of the game.</summary>
	void Awake(){
		instance = this;
		eventGroup.gameObject.SetActive(false);
		LockScene.LevelButtons(transform, "CampaignScreen", "EditDeckScreen", "UpgradeItemScreen", "InventorScreen", "ClanScreenNew", "MailScreen", "TowerMainScreen", "SettingScreen", "DemonScreen", "PvpScreen");
		LockScene.Button(transform, "events", gameObject, "showEventGroup");
	}

	/// <summary>The screen opens with the energy the game holds and the hero's data, which lifts the lock.</summary>
	void Start(){
		setEN(EnergyCount.Instance.getEnergy());
		UpdateHero();
	}

	/// <summary>The chat box of the private chat, the private lines it shows so far, and the friends' panel (the friend requests' answers go to it).</summary>
	public InforTextChat chatFriend;
	int privateLinesShown;
	public FriendScreen friendScreen;

	/// <summary>Opens the private chat with the hero, showing the private room's lines (packets 752 and 751).</summary>
	public void setChatFriend(bool open, string heroName){
		isChatFriend = open;
		chatFriendName = heroName;
		chatFriend.gameObject.SetActive(open);
		chatFriend.setMessageListener(this);
		chatFriend.clearChat();
		privateLinesShown = 0;
	}

	void Update(){
		while(isChatFriend && privateLinesShown < MessageLogs.logPrivates.Count){
			A.df line = MessageLogs.logPrivates[privateLinesShown++];
			chatFriend.AddText(line.emw + ": " + line.emv, "FFFFFFFF");
		}
	}

	/// <summary>What the player types in the private chat goes to the hero chatted with, in the private room.</summary>
	public new void SendMessage(string message){
		if(isChatFriend) SendHeroPrivateMessage(chatFriendName, message);
	}

	public void SendHeroPrivateMessage(string heroName, string message){
		AppController.send(new A.el(420, MessageLogs.roomPrivateId, message, heroName));
	}

	public tk2dTextMesh energyLabel;
	public tk2dTextMesh energyTimeLabel;
	public tk2dTextMesh timeBossLabel;
	public tk2dTextMesh timeMineLabel;
	public GameObject timeMine;
	public GameObject timeLoria;

	public void setEN(int energy){
		energyLabel.text = energy + "";
	}

	public void setEnergyTime(string time){
		energyTimeLabel.text = time;
	}

	public void setTimeBoss(string time){
		timeBossLabel.text = time;
	}

	public void setTimeMine(string time){
		timeMineLabel.text = time;
	}

	public void setTimeMineEnable(){
		timeMine.SetActive(true);
	}

	public void setTimeMineDisable(){
		timeMine.SetActive(false);
	}

	public void setTimeLoriaEnable(){
		timeLoria.SetActive(true);
	}

	public void setTimeLoriaDisable(){
		timeLoria.SetActive(false);
	}

	public EventGroup eventGroup;

	public void showEventGroup(){
		eventGroup.gameObject.SetActive(true);
	}

	public void hideEventGroup(){
		eventGroup.gameObject.SetActive(false);
	}

	public string creatorCurrentBuy = string.Empty;

	/// <summary>The hero's data is there (on opening, or packet 71 after a reconnect in place): the lock is lifted.</summary>
	public void UpdateHero(){
		LockScene.Instance.gameObject.SetActive(false);
	}

	public void UpdatePercentLevel(int percent){
	}

	public void ShowTime(int timeTakePlace){
	}

	public void setCreatorCurrentBuy(string currentBuy){
		creatorCurrentBuy = currentBuy;
	}

	/// <summary>The creator shop of the main menu.</summary>
	public GroupCreatorShop creatorShop;

	/// <summary>The creator packs (shop type 12) after a purchase: the shop lists them, marks the one bought and lifts the lock.</summary>
	public void BuyItemListSuccess(A.ei[] items, int shopType){
		creatorShop.setVipPack(System.Array.ConvertAll(items, item => (MessageData.VipPackage)item), creatorCurrentBuy);
		creatorShop.buyCreatorSuccess();
		LockScene.Instance.gameObject.SetActive(false);
	}

	/// <summary>A shop list with no packs (the rental shop): nothing for the creator shop.</summary>
	public void BuyItemListSuccess(int shopType){
	}

	public void receiveEventBoxLuckyShow(byte[] body){
		eventGroup.receiveEventBoxLuckyShow(body);
	}

	public void receiveEventBoxLuckySubmit(byte[] body){
		eventGroup.receiveEventBoxLuckySubmit(body);
	}

	public void receiveEventBoxLuckyRank(byte[] body){
		eventGroup.receiveEventBoxLuckyRank(body);
	}

	public void receiveEventLuckyBuy(byte[] body){
		eventGroup.receiveEventBoxLuckyBuy(body);
	}

	/// <summary>One notice, kept for the events' notice tab.</summary>
	public void receiveNotice(byte[] body){
		TempData.listThongBao.Add(A.eh.izj(new System.IO.BinaryReader(new System.IO.MemoryStream(body))));
	}

	public void HeroBoxShopSpecial(byte[] body){
	}

	public void HeroBoxShopSpecialBuy(byte[] body){
	}

	public void HeroBoxShopSpecialNotify(byte[] body){
	}

	public void HeroBoxOnlineNotify(byte[] body){
	}

	public void Re_BoxOnline(byte[] body){
	}
}
