using UnityEngine;

/// <summary>The login screen: the account fields and how the next login goes.</summary>
public class LoginScreen : MonoBehaviour {
	static LoginScreen instance;
	public static LoginScreen Instance { get { return instance; } }

	/// <summary>0: log in with the fields; 1: the version check first; 2: log in again with the saved account.</summary>
	public static int loginSeq;

	public tk2dUITextInput usernameLabel;
	public tk2dUITextInput passwordLabel;

	void Awake(){
		instance = this;
	}

	/// <summary>The versions the server sent, the game servers, and the data the server sends at login, each as sent.</summary>
	public int versionData, versionImage;
	public A.eo[] servers = new A.eo[0];
	public string heroId = string.Empty;
	public int resetConfigResult;
	public byte[] conditionData, campaignData, cityPageData, cityData, mineData, baseCardData, skillData, bundleLinkData, itemData, materialData, deckData, skillImageData, godData, imageEventData;
	public A.el runeData;

	/// <summary>Asks for the versions; the server answers with packet 10005.</summary>
	public void GetVersion(){
		AppController.send(new A.el(10005));
	}

	/// <summary>Keeps the versions and logs in with the fields.</summary>
	public void SaveVersion(int versionData, int versionImage){
		this.versionData = versionData;
		this.versionImage = versionImage;
		A.ad.aij(usernameLabel.Text, passwordLabel.Text);
	}

	/// <summary>Keeps the game servers and shows one entry per server; a click on an entry chooses it.</summary>
	public void getListServer(A.eo[] servers){
		this.servers = servers;
		foreach(A.eo server in servers){
			var entry = new GameObject("server " + server.evg);
			entry.transform.parent = transform;
			entry.AddComponent<tk2dTextMesh>().text = server.evh;
			var chosen = server;
			entry.AddComponent<tk2dUIItem>().OnClick += () => ChooseServer(chosen);
		}
	}

	/// <summary>Keeps the server chosen and logs in to it again: the version check, the game's data, then the game.</summary>
	public void ChooseServer(A.eo server){
		A.k.zf = server.evg;
		loginSeq = 1;
		AppController.Instance.login_vfrg();
	}

	/// <summary>Saves the account the hero logged in with and asks for the game servers to choose from; the server answers with packet 45.</summary>
	public void ConnectToServerChoice(){
		A.k.aaq = usernameLabel.Text;
		A.k.aap = passwordLabel.Text;
		AppController.send(new A.el(45));
	}

	/// <summary>Asks for the game's data for the hero; the server answers with packets 1000 and on.</summary>
	public void DataConfig(string heroId){
		this.heroId = heroId;
		AppController.send(new A.el(1000, heroId));
	}

	/// <summary>Asks to reset the hero's configuration; the server answers with packet 10013.</summary>
	public void ResetConfigHero(){
		AppController.send(new A.el(10013));
	}

	/// <summary>Keeps the result and goes to the main menu.</summary>
	public void SetResetConfigHero(int result){
		resetConfigResult = result;
		LockScene.Instance.LoadLevel("MainMenuScreen");
	}

	/// <summary>The server refused: shows its message.</summary>
	public void CancelConnect(int errorCode, string message){
		ThongBao.Instance.ShowInfo(message);
	}

	public void SaveDataCondition(byte[] body){
		conditionData = body;
	}

	/// <summary>The campaign's maps with the stars won on each, then the index of the map to unlock next.</summary>
	public void SaveDataCampaign(byte[] body){
		campaignData = body;
		System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(body));
		CampaignScreen.listMaps = new System.Collections.Generic.List<CampaignMap>();
		foreach(CampaignMap map in A.eh.izc(reader, typeof(CampaignMap))){
			CampaignScreen.listMaps.Add(map);
		}
		CampaignScreen.unlockMap = A.eh.izh(reader);
	}

	public void SaveDataCityPage(byte[] body){
		cityPageData = body;
	}

	public void SaveDataCity(byte[] body){
		cityData = body;
	}

	public void SaveDataMine(byte[] body){
		mineData = body;
	}

	public void SaveDataBaseCard(byte[] body){
		baseCardData = body;
		foreach(A.bo card in A.eh.izb(body, typeof(A.bo))){
			A.k.cardBases[card.dwi] = card;
		}
	}

	public void SaveDataSkill(byte[] body){
		skillData = body;
		foreach(A.cb skill in A.eh.izb(body, typeof(A.cb))){
			A.k.cardSkills[skill.eae] = skill;
		}
	}

	public void SaveBundleLink(byte[] body){
		bundleLinkData = body;
	}

	public void SaveDataItem(byte[] body){
		itemData = body;
	}

	public void SaveDataMaterial(byte[] body){
		materialData = body;
	}

	public void SaveDataDeck(byte[] body){
		deckData = body;
	}

	public void SaveDataRuneDatas(A.el pack){
		runeData = pack;
	}

	public void SaveSkillImage(byte[] body){
		skillImageData = body;
	}

	public void SaveDataGod(byte[] body){
		godData = body;
	}

	public void SaveImageEvent(byte[] body){
		imageEventData = body;
	}
}
