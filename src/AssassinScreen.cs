using UnityEngine;
using A;

public class AssassinScreen : MonoBehaviour {
	static AssassinScreen instance;
	public static AssassinScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	/// <summary>True while the tower list scrolls; the tiles ignore drags then.</summary>
	public bool isScroll;
	/// <summary>The souls the hero has gathered.</summary>
	public int countRecruits;

	/// <summary>Claims the reward of the level; the server answers with packet 857.</summary>
	public void Nhan(int level){
		LockScene.Instance.gameObject.SetActive(true);
		AppController.send(new el(857, level));
	}

	/// <summary>The tower's shop, the level passed and killed, and the answer to buying a ticket.</summary>
	public be[] shopItems = new be[0];
	public int lastTimePass, passLevel, killedLevel;
	public byte[] ticketBought;

	public void initListShop(be[] items){
		shopItems = items;
	}

	/// <summary>Marks the tower's reward levels: claimed up to lastTimePass, claimable up to level.</summary>
	public void showPass(int lastTimePass, int level){
		this.lastTimePass = lastTimePass;
		passLevel = level;
		foreach(ItemAssassinGame item in GetComponentsInChildren<ItemAssassinGame>(true)){
			item.Show(item.level <= lastTimePass, item.level <= level);
		}
	}

	public void towerKilled(int level){
		killedLevel = level;
	}

	public void TowerBuyTicket(byte[] body){
		ticketBought = body;
	}
}
