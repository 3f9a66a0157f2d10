using UnityEngine;
using Net;

public class AssassinScreen : MonoBehaviour, HonGameInterface {
	static AssassinScreen instance;
	public static AssassinScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	/// <summary>True while the tower list scrolls; the tiles ignore drags then.</summary>
	public bool isScroll;
	/// <summary>The souls the hero has gathered.</summary>
	public int countRecruits;

	/// <summary>Asks for the tower's levels (850) and its souls (855) on opening.</summary>
	void Start(){
		AppController.send(new Packet(850));
		UpdateTime();
	}

	/// <summary>Claims the reward of the level; the server answers with packet 857.</summary>
	public void Nhan(int level){
		LockScene.Instance.gameObject.SetActive(true);
		AppController.send(new Packet(857, level));
	}

	public void initListShop(TowerShopItem[] items){
	}

	/// <summary>Marks the tower's reward levels: claimed up to lastTimePass, claimable up to level.</summary>
	public void showPass(int lastTimePass, int level){
		LockScene.Instance.gameObject.SetActive(false);
		foreach(ItemAssassinGame item in levelList.GetComponentsInChildren<ItemAssassinGame>(true)){
			item.Show(item.level <= lastTimePass, item.level <= level);
		}
	}

	public void towerKilled(int level){
	}

	public void TowerBuyTicket(byte[] body){
	}

	/// <summary>The reward levels' buttons (one a level up to the tower's last, in levelList), made from levelPrefab.</summary>
	public ItemAssassinGame levelPrefab;
	public Transform levelList;

	/// <summary>Makes the level buttons the first time; showPass, which follows, marks them.</summary>
	public void ShowTower(int currentLevel, int maxLevel, int dailyReward, int rewardIndex, int[] imageW1, int[] imageW2, int ticketCurrent, int lastTimePass){
		if(levelList.childCount > 0) return;
		for(int i = 0; i < maxLevel; i++){
			ItemAssassinGame item = (ItemAssassinGame)Instantiate(levelPrefab);
			item.transform.parent = levelList;
			item.transform.localPosition = new Vector3(0, -i * 60, 0);
			item.level = i + 1;
			item.button.sendMessageTarget = item.gameObject;
			item.button.SendMessageOnClickMethodName = "On_Click";
			item.gameObject.SetActive(true);
		}
	}

	public void ShowTowerCurrentLevel(int currentLevel){
	}

	public void TowerSort(string sortGod, string sortSpell){
	}

	/// <summary>The tiles that show the recruits (one a level, in honList).</summary>
	public HonGame honPrefab;
	public Transform honList;
	public int selectedHon = -1;
	float listStart;

	public void ShowHero(TowerHero[] heroes, int soulCount, int[] received){
		countRecruits = soulCount;
		HonGame[] tiles = honList.GetComponentsInChildren<HonGame>();
		if(tiles.Length == 0){
			tiles = new HonGame[heroes.Length];
			for(int i = 0; i < heroes.Length; i++){
				tiles[i] = (HonGame)Instantiate(honPrefab);
				tiles[i].transform.parent = honList;
				tiles[i].transform.localPosition = new Vector3(i * tiles[i].width, 0, 0);
				tiles[i].gameObject.SetActive(true);
				tiles[i].SetID(heroes[i].level);
				tiles[i].setListener(this);
				tiles[i].setHonGame(heroes[i]);
			}
		}
		foreach(HonGame tile in tiles){
			bool got = System.Array.IndexOf(received, tile.ID) >= 0;
			tile.setDaNhan(got, tile.ID);
			if(got) tile.setNotTap(tile.ID);
		}
	}

	/// <summary>Asks for the recruits again; the server answers with packet 855.</summary>
	public void UpdateTime(){
		AppController.send(new Packet(855));
	}

	/// <summary>Takes the souls of the tile chosen; the server answers with packet 853.</summary>
	public void NhanHon(){
		if(selectedHon >= 0) AppController.send(new Packet(853, selectedHon));
	}

	public void On_DragStart(){
		listStart = honList.localPosition.x;
	}

	public void On_Drag(float moveX){
		honList.localPosition = new Vector3(listStart + moveX, honList.localPosition.y, honList.localPosition.z);
	}

	public void On_DragEnd(float moveX){
		On_Drag(moveX);
	}

	public void On_DoubleTap(TowerRecruit towerRecruit){
	}

	public void On_SimpleTap(int id){
		foreach(HonGame tile in honList.GetComponentsInChildren<HonGame>()){
			if(tile.ID != id) tile.setNotTap(tile.ID);
		}
		selectedHon = id;
	}
}
