/*
 * Registers itself in Awake as the static Instance, through which callers hand it purchase
 * results, VIP state and card records. It also keeps the shop type numbers and a switch for the
 * every-day list.
 */
using UnityEngine;
using Net;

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

	public bool showEveryDay;
	public GameObject everyDayList;

	public void BuyItemListSuccess(IRecord[] items){
	}

	public void setVipCurrentBuy(string currentBuy){
	}

	public void BuyItemVipSuccess(IRecord[] items){
	}

	/// <summary>
	/// Forwards an empty record array, so both overloads end in the same handler.
	/// </summary>
	public void BuyItemVipSuccess(){
		BuyItemVipSuccess(new IRecord[0]);
	}

	public void BuyVipSuccess(){
	}

	public void BuyReward(){
	}

	public void setCardAfterBuy(int cardType, IRecord[] cards){
	}

	public void getBalance(){
	}

	public void setCurrentVip(){
	}

	public void CanOpen(){
	}

	/// <summary>
	/// showEveryDay alone decides whether the every-day list shows.
	/// </summary>
	public void showListItemEveryDay(){
		everyDayList.SetActive(showEveryDay);
	}
}
