using System.Collections.Generic;
using UnityEngine;
using Net;

public class CampaignScreen : MonoBehaviour {
	static CampaignScreen instance;
	public static CampaignScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
		buyExploreButton.OnClick += BuyExplore;
	}

	public static List<Campaign> listCampaigns = new List<Campaign>();
	public static List<CampaignRua> listCampaignRuas = new List<CampaignRua>();
	public static List<CampaignMap> listMaps = new List<CampaignMap>();
	public static int[] listCampaignDungeonAvatarIDs = new int[0];
	public static int currentCampaign;
	public static int unlockMap;
	public static int dungeonUnlock;
	public tk2dTextMesh energyLabel;

	public void setEN(int energy){
		energyLabel.text = energy + "";
	}

	/// <summary>In the tutorial the screen opens with the card info hints (InfoCardScript).</summary>
	public InfoCardScript infoCardPrefab;

	InfoCardScript infoCard;

	/// <summary>The buttons that ask for the Rua campaigns (answer 3500), the dungeons (6000) and the replays (136).</summary>
	public tk2dUIItem ruaButton;
	public tk2dUIItem dungeonButton;
	public tk2dUIItem replayButton;

	/// <summary>Places the login's maps as pages, an open one (up to unlockMap) tapped for its campaigns.</summary>
	void Start(){
		for(int i = 0; i < listMaps.Count; i++){
			GameObject map = new GameObject("map " + listMaps[i].id);
			map.transform.parent = listPage;
			map.transform.localPosition = new Vector3(i * pageWidth, 0f, 0f);
			if(i <= unlockMap) map.AddComponent<MapGame>().ID = listMaps[i].id;
			map.AddComponent<DragPage>();
		}
		ruaButton.OnClick += () => Ask(new Packet(3500));
		dungeonButton.OnClick += () => Ask(new Packet(6000));
		replayButton.OnClick += () => Ask(new Packet(136));
		setEN(EnergyCount.Instance.getEnergy());
		if(GameLogic.GameController.isTutorial){
			infoCard = (InfoCardScript)Instantiate(infoCardPrefab);
			infoCard.gameObject.SetActive(true);
			infoCard.setInfoCard_1();
		}
	}

	/// <summary>Shows the lock and sends the request; its answer lifts the lock.</summary>
	void Ask(Packet request){
		LockScene.Instance.gameObject.SetActive(true);
		AppController.send(request);
	}

	/// <summary>The card info hints are over: they close.</summary>
	public void setCloseInfoCard(){
		if(infoCard != null) Destroy(infoCard.gameObject);
		infoCard = null;
	}

	public void GoToCampaign(Campaign campaign, bool canExploreMatch, GameObject avatar){
		currentCampaign = campaign.id;
		AppController.send(new Packet(100, campaign.id, WarScreen.VSBOT));
	}

	public void GoToCampaignRua(CampaignRua campaignRua, GameObject avatar){
		currentCampaign = campaignRua.id;
		AppController.send(new Packet(100, campaignRua.id, WarScreen.VSRUA));
	}

	public void GoToCampaignDungeon(int dungeonId){
		currentCampaign = dungeonId;
		AppController.send(new Packet(100, dungeonId, WarScreen.VSDUNGEON));
	}

	/// <summary>The page of maps shown, one a map, whose list DragPage drags; the level's DragMap turns it too.</summary>
	public int page;
	public Transform listPage;
	public float pageWidth = 400f;

	public void NextCampaign(){
		NextPage();
	}

	public void PreviewCampaign(){
		PreviewPage();
	}

	public void NextPage(){
		if(page < listMaps.Count - 1) page++;
		HoldPage();
	}

	public void PreviewPage(){
		if(page > 0) page--;
		HoldPage();
	}

	/// <summary>Puts the list back on the current page.</summary>
	public void HoldPage(){
		listPage.localPosition = new Vector3(-page * pageWidth, listPage.localPosition.y, listPage.localPosition.z);
	}

	/// <summary>The entries shown, one a campaign the server sent.</summary>
	public List<CampaignGame> entries = new List<CampaignGame>();

	/// <summary>The campaigns of the map tapped (answer 131): an entry each, playable once the one before has a star,
	/// explorable with all three; the lock the tap showed is lifted.</summary>
	public void ShowListCampaign(List<CampaignItem> maps, int value){
		listCampaigns = maps.ConvertAll<Campaign>(c => c);
		ClearEntries();
		for(int i = 0; i < maps.Count; i++){
			Entry(i).SetCampaign(maps[i], i == 0 || maps[i - 1].star > 0, maps[i].star >= 3, maps[i].avatarId);
		}
		DisableLockScreen();
	}

	public void ShowListCampaignRua(List<CampaignRuaItem> maps, int value){
		listCampaignRuas = maps.ConvertAll<CampaignRua>(c => c);
		ClearEntries();
		for(int i = 0; i < maps.Count; i++){
			Entry(i).SetCampaignRua(maps[i], i == 0 || maps[i - 1].star > 0, maps[i].avatarId);
		}
		DisableLockScreen();
	}

	/// <summary>The dungeons' avatars, and how many of them are open: an entry each.</summary>
	public void ShowListCampaignDungeon(int[] dungeons, int value){
		listCampaignDungeonAvatarIDs = dungeons;
		dungeonUnlock = value;
		ClearEntries();
		for(int i = 0; i < dungeons.Length && i < dungeonUnlock; i++){
			Entry(i).SetCampaignDungeon((i + 1).ToString(), i);
		}
		DisableLockScreen();
	}

	void ClearEntries(){
		foreach(CampaignGame entry in entries) Destroy(entry.gameObject);
		entries.Clear();
	}

	CampaignGame Entry(int index){
		CampaignGame entry = Instantiate(Resources.Load("CampaignGame", typeof(CampaignGame))) as CampaignGame;
		entry.transform.parent = listPage;
		entry.transform.localPosition = new Vector3(page * pageWidth + index * pageWidth / 4f, 0f, 0f);
		entries.Add(entry);
		return entry;
	}

	List<GameObject> replays = new List<GameObject>();

	/// <summary>The replays (answer 136): an entry each in place of the earlier ones, showing its name, whose click asks for it by its id (answer 137).</summary>
	public void ShowListReplay(string[] replayIds, string[] replayNames){
		foreach(GameObject replay in replays) Destroy(replay);
		replays.Clear();
		for(int i = 0; i < replayIds.Length; i++){
			string id = replayIds[i];
			GameObject entry = new GameObject("replay " + id);
			entry.transform.parent = transform;
			entry.transform.localPosition = new Vector3(i * pageWidth / 4f, 0f, 0f);
			replays.Add(entry);
			entry.AddComponent<tk2dTextMesh>().text = replayNames[i];
			entry.AddComponent<tk2dUIItem>().OnClick += () => AppController.send(new Packet(137, id));
		}
		DisableLockScreen();
	}

	/// <summary>The button that offers more explorations to buy (ThongBao sends 135).</summary>
	public tk2dUIItem buyExploreButton;

	void BuyExplore(){
		ThongBao.Instance.ShowBuyExplore(LanguageManager.GetText("textBuyExplore"));
	}

	/// <summary>The explorations are bought (answer 135): said, and the lock the purchase showed is lifted.</summary>
	public void CampaignExplore(){
		DisableLockScreen();
		ThongBao.Instance.ShowInfo(LanguageManager.GetText("textExploreBought"));
	}

	/// <summary>Plays the match in Net.ClientState.match.</summary>
	public void ShowNextScreenVsBot(){
		LockScene.Instance.LoadLevel("WarScreen");
	}

	/// <summary>Plays the replay in Net.ClientState.match.</summary>
	public void ShowNextScreenReplay(int replayValue){
		LockScene.Instance.LoadLevel("WarScreen");
	}

	public void DisableLockScreen(){
		LockScene.Instance.gameObject.SetActive(false);
	}
}
