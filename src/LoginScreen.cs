using System.Collections.Generic;
using System.IO;
using GameLogic;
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

	/// <summary>Asks for the versions; the server answers with packet 10005.</summary>
	public void GetVersion(){
		AppController.send(new Net.Packet(10005));
	}

	/// <summary>Logs in with the account given (ConnectToServerChoice keeps it): a retry reloads this screen with empty fields.</summary>
	public void SaveVersion(int versionData, int versionImage){
		Net.Requests.login(Net.ClientState.username, Net.ClientState.password);
	}

	/// <summary>Shows one entry per game server; a click on an entry chooses it.</summary>
	public void getListServer(Net.ServerInfo[] servers){
		foreach(Net.ServerInfo server in servers){
			var entry = new GameObject("server " + server.id);
			entry.transform.parent = transform;
			entry.AddComponent<tk2dTextMesh>().text = server.name;
			var chosen = server;
			entry.AddComponent<tk2dUIItem>().OnClick += () => ChooseServer(chosen);
		}
	}

	/// <summary>Keeps the server chosen and logs in to it again: the version check, the game's data, then the game.</summary>
	public void ChooseServer(Net.ServerInfo server){
		Net.ClientState.serverId = server.id;
		loginSeq = 1;
		AppController.Instance.login_vfrg();
	}

	/// <summary>Saves the account the hero logged in with and asks for the game servers to choose from; the server answers with packet 45.</summary>
	public void ConnectToServerChoice(){
		Net.ClientState.username = usernameLabel.Text;
		Net.ClientState.password = passwordLabel.Text;
		AppController.send(new Net.Packet(45));
	}

	/// <summary>Asks for the game's data for the hero; the server answers with packets 1000 and on.</summary>
	public void DataConfig(string heroId){
		AppController.send(new Net.Packet(1000, heroId));
	}

	/// <summary>Asks to reset the hero's configuration; the server answers with packet 10013.</summary>
	public void ResetConfigHero(){
		AppController.send(new Net.Packet(10013));
	}

	/// <summary>Goes to the main menu.</summary>
	public void SetResetConfigHero(int result){
		LockScene.Instance.LoadLevel("MainMenuScreen");
	}

	/// <summary>The server refused: shows its message.</summary>
	public void CancelConnect(int errorCode, string message){
		ThongBao.Instance.ShowInfo(message);
	}

	/// <summary>The text a match shows when the hero does not meet its conditions: one string.</summary>
	public void SaveDataCondition(byte[] body){
		GameController.conditionInfo = Net.PacketBody.readString(Reader(body));
	}

	/// <summary>The campaign's maps with the stars won on each, then the index of the map to unlock next.</summary>
	public void SaveDataCampaign(byte[] body){
		BinaryReader reader = Reader(body);
		CampaignScreen.listMaps = new List<CampaignMap>();
		foreach(CampaignMap map in Net.PacketBody.readRecords(reader, typeof(CampaignMap))){
			CampaignScreen.listMaps.Add(map);
		}
		CampaignScreen.unlockMap = Net.PacketBody.readInt(reader);
	}

	public void SaveDataCityPage(byte[] body){
	}

	public void SaveDataCity(byte[] body){
	}

	public void SaveDataMine(byte[] body){
	}

	public void SaveDataBaseCard(byte[] body){
		foreach(CardBase card in Net.PacketBody.readRecords(body, typeof(CardBase))){
			Net.ClientState.cardBases[card.id] = card;
		}
	}

	public void SaveDataSkill(byte[] body){
		foreach(Net.SkillInfo skill in Net.PacketBody.readRecords(body, typeof(Net.SkillInfo))){
			Net.ClientState.cardSkills[skill.id] = skill;
		}
	}

	/// <summary>The boss texture packs, one a chapter, then the other links (two string arrays); starts the art downloads.</summary>
	public void SaveBundleLink(byte[] body){
		BinaryReader reader = Reader(body);
		Net.ClientState.bossPacks = Net.PacketBody.readStrings(reader);
		Net.ClientState.bundleLinks = Net.PacketBody.readStrings(reader);
		LoadAssetFromAssetBundle loader = LoadAssetFromAssetBundle.Instance;
		foreach (string download in new[] { "SetDownloadCardImg", "SetDownloadGodImg", "SetDownloadItemImg", "SetDownloadSound", "SetDownloadSkillImg", "SetDownloadDialogImg" }) {
			loader.StartCoroutine(download);
		}
	}

	/// <summary>The art items: an array of ItemData, found by their itemID.</summary>
	public void SaveDataItem(byte[] body){
		foreach (ItemData item in (List<ItemData>)Net.PacketBody.read(body, typeof(List<ItemData>))) {
			DataGameLogic.Instance.items[item.itemID] = item;
		}
	}

	/// <summary>The upgrade materials: a count, then each id and its MainMaterial.</summary>
	public void SaveDataMaterial(byte[] body){
		Keyed(Reader(body), ItemDatabase.materials);
	}

	/// <summary>The hero's decks and their limits, in the form EditDeckScreen.CheckUnlockSlotCard reads.</summary>
	public void SaveDataDeck(byte[] body){
		BinaryReader reader = Reader(body);
		EditDeckScreen.deckId = Net.PacketBody.readInt(reader);
		EditDeckScreen.limitCost = Net.PacketBody.readInt(reader);
		EditDeckScreen.deckLimit = Net.PacketBody.readInt(reader);
		EditDeckScreen.godLimit = Net.PacketBody.readInt(reader);
		Net.PacketBody.readInt(reader);
		Game.listDecks = (List<DeckSever>)Net.PacketBody.read(reader, typeof(List<DeckSever>));
		EditDeckScreen.atAdd = Net.PacketBody.readInt(reader);
		int raceAdd = Net.PacketBody.readInt(reader);
		EditDeckScreen.hpAdd = Net.PacketBody.readInt(reader);
		EditDeckScreen.hpHeroAdd = Net.PacketBody.readInt(reader);
		if (raceAdd > 9) {
			EditDeckScreen.raceAttAdd = int.Parse((raceAdd + "")[0] + "");
			EditDeckScreen.raceHpAdd = int.Parse((raceAdd + "")[1] + "");
		}
	}

	public void SaveDataRuneDatas(Net.Packet pack){
	}

	public void SaveSkillImage(byte[] body){
	}

	/// <summary>The kinds of god (an array of God, found by id), their skills (a count, then each id and its Skill) and the hero's gods (an array of GodDeck).</summary>
	public void SaveDataGod(byte[] body){
		BinaryReader reader = Reader(body);
		foreach (God god in (List<God>)Net.PacketBody.read(reader, typeof(List<God>))) {
			GodDatabase.gods[god.id] = god;
		}
		Keyed(reader, GameController.skills);
		DataDeck.instance.gods = (List<GodDeck>)Net.PacketBody.read(reader, typeof(List<GodDeck>));
	}

	static BinaryReader Reader(byte[] body){
		return new BinaryReader(new MemoryStream(body));
	}

	/// <summary>Reads a count, then each id and its record, into the table.</summary>
	static void Keyed<T>(BinaryReader reader, Dictionary<int, T> table){
		for (int i = Net.PacketBody.readInt(reader); i > 0; i--) {
			int id = Net.PacketBody.readInt(reader);
			table[id] = (T)Net.PacketBody.read(reader, typeof(T));
		}
	}

	public void SaveImageEvent(byte[] body){
	}
}
