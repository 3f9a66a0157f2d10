using UnityEngine;
using A;

public class ShopItemScreen : MonoBehaviour {
	static ShopItemScreen instance;
	public static ShopItemScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	/// <summary>The shop types the server's lists are for.</summary>
	public static int VIP = 6;
	public static int SHOP_CREATOR = 12;
	public static int SHOP_RENTAL = 13;

	/// <summary>What the server sent: the items bought, the VIP packs bought, the cards bought, the balance, the hero's VIP level and openings.</summary>
	public ei[] boughtItems = new ei[0], vipItems = new ei[0], cards = new ei[0];
	public string vipCurrentBuy = string.Empty;
	public int cardType, vip, opened;
	public dn balance;
	public bool showEveryDay, rewardBought, vipBought;
	public GameObject everyDayList;

	public void BuyItemListSuccess(ei[] items){
		boughtItems = items;
	}

	public void setVipCurrentBuy(string currentBuy){
		vipCurrentBuy = currentBuy;
	}

	public void BuyItemVipSuccess(ei[] items){
		vipItems = items;
	}

	public void BuyItemVipSuccess(){
		BuyItemVipSuccess(new ei[0]);
	}

	public void BuyVipSuccess(){
		vipBought = true;
	}

	public void BuyReward(){
		rewardBought = true;
	}

	public void setCardAfterBuy(int cardType, ei[] cards){
		this.cardType = cardType;
		this.cards = cards;
	}

	public void getBalance(){
		balance = k.aae;
	}

	public void setCurrentVip(){
		vip = k.aav;
	}

	public void CanOpen(){
		opened = k.yv.eor;
	}

	public void showListItemEveryDay(){
		everyDayList.SetActive(showEveryDay);
	}
}
