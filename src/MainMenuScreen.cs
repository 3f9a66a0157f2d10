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
		creatorButton.OnClick += showCreatorShop;
		eventGroup.gameObject.SetActive(false);
		LockScene.LevelButtons(transform, "CampaignScreen", "EditDeckScreen", "UpgradeItemScreen", "InventorScreen", "ClanScreenNew", "MailScreen", "TowerMainScreen", "SettingScreen", "DemonScreen", "PvpScreen");
		LockScene.Button(transform, "events", gameObject, "showEventGroup");
	}

	/// <summary>The screen opens with the energy the game holds and the hero's data, which lifts the lock, and asks for the global chat room (752, kind 1).</summary>
	void Start(){
		setEN(EnergyCount.Instance.getEnergy());
		UpdateHero();
		MessageLogs.logGlobals.Clear();
		Cmd.OPEN_FIGHTING_ROOM(1);
	}

	/// <summary>The global chat, whose heroes' names open the hero's popup (chat with the hero, ask for a friend), and the lines it shows so far.</summary>
	public InforTextChat chatGlobal;
	int globalLinesShown;

	/// <summary>The chat box of the private chat, the private lines it shows so far, and the friends' panel (the friend requests' answers go to it).</summary>
	public InforTextChat chatFriend;
	int privateLinesShown;
	public FriendScreen friendScreen;

	/// <summary>Opens the private chat with the hero (named without its "(Creator" tag) and asks for the private room with it: the answer (752, kind 3) sets the room and its lines, 751 brings the next ones.</summary>
	public void setChatFriend(bool open, string heroName){
		isChatFriend = open;
		chatFriendName = heroName.Contains("(Creator") ? heroName.Substring(0, heroName.LastIndexOf("(Creator")) : heroName;
		if(open){
			MessageLogs.logPrivates.Clear();
			AppController.send(new Net.Packet(752, 3, chatFriendName));
		}
		chatFriend.gameObject.SetActive(open);
		chatFriend.setMessageListener(this);
		chatFriend.clearChat();
		privateLinesShown = 0;
	}

	void Update(){
		while(globalLinesShown < MessageLogs.logGlobals.Count){
			Net.ChatLine line = MessageLogs.logGlobals[globalLinesShown++];
			chatGlobal.AddHeroText(line.nickName, line.message, "FFFFFFFF");
		}
		while(isChatFriend && privateLinesShown < MessageLogs.logPrivates.Count){
			Net.ChatLine line = MessageLogs.logPrivates[privateLinesShown++];
			chatFriend.AddLine(line.nickName + ": " + line.message, "FFFFFFFF");
		}
	}

	/// <summary>What the player types in the private chat goes to the private room with the hero, as a chat line (751).</summary>
	public void SendMessage(string message){
		if(isChatFriend) SendHeroPrivateMessage(chatFriendName, message);
	}

	public void SendHeroPrivateMessage(string heroName, string message){
		Cmd.SendChatMessage(MessageLogs.roomPrivateId, message);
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

	/// <summary>The creator button, and the creator shop it opens.</summary>
	public tk2dUIItem creatorButton;
	GroupCreatorShop creatorShop;

	/// <summary>Makes the creator shop anew (its Awake ends one still open) and asks for its packs, answered by 205 (shop type 12).</summary>
	public void showCreatorShop(){
		creatorShop = (GroupCreatorShop)Instantiate(Resources.Load("GroupCreatorShop", typeof(GroupCreatorShop)));
		creatorShop.transform.parent = transform;
		LockScene.Instance.gameObject.SetActive(true);
		NetworkManager.SendRequestListCreator();
	}

	/// <summary>The creator packs (shop type 12) after a purchase: the shop lists them, marks the one bought and lifts the lock.</summary>
	public void BuyItemListSuccess(Net.IRecord[] items, int shopType){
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
		TempData.listThongBao.Add(Net.PacketBody.readString(new System.IO.BinaryReader(new System.IO.MemoryStream(body))));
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
