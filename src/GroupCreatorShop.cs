/*
 * Builds a scrollable shop of packs and a reward popup for one pack, reached through the static
 * Instance. setVipPack stores the packs, parses the bought ids and creates one row per pack,
 * giving each row a 1-based position. That position comes back through BuyShopCreator or
 * showInfoCreatorShop and is kept in index. BuyShopCreatorPopup and buyCreatorSuccess then read
 * that shared index, so a pack must be chosen before either runs. The popup lists a pack's rewards
 * two per row, and setInfo routes each reward to the matching setter.
 */
using UnityEngine;

public partial class GroupCreatorShop : MonoBehaviour {

	/// <summary>
	/// 1-based position of the chosen pack, so vipPacks[index-1] is its data; buyCreatorSuccess
	/// sets it back to -1.
	/// </summary>
	public int index = -1;

	private static GroupCreatorShop instance;

	public static GroupCreatorShop Instance {
		get {
			return instance;
		}
	}

	/// <summary>
	/// A newer instance replaces the stored one and destroys the older one's game object.
	/// </summary>
	void Awake() {
		if (instance != null && instance != this) {
			Destroy(instance.gameObject);
		}
		instance = this;	
	}

	private MessageData.VipPackage[] vipPacks;
	private string listCreatorBuy;
	private int[] idCreatorbuyed;
	public tk2dUILayout ItemCreatorPrefab;
	public tk2dUIScrollableArea listCreator;
	private ItemCreatorShop[] itemCreatorshop;

	public void setVipPack(MessageData.VipPackage[] vipPacks, string listCreatorBuy){
		this.vipPacks = vipPacks;
		this.listCreatorBuy = listCreatorBuy;
		Debug.Log(""+this.listCreatorBuy);

		// An empty string skips parsing, leaving the bought ids as they were. Each comma-separated
		// piece must parse as an int: "3,7" gives {3, 7}.
		if(this.listCreatorBuy.Length>0) {
			string[] idCreatorArr = this.listCreatorBuy.Split(',');
			if(idCreatorArr.Length>0){
				idCreatorbuyed = new int[idCreatorArr.Length];
				for (int j = 0; j < idCreatorbuyed.Length; j++) {
					idCreatorbuyed[j] = int.Parse(idCreatorArr[j]);
				}
			}
		}

		// Old rows are removed first so that repeated calls do not stack rows.
		ClearListShop();
		itemCreatorshop= new ItemCreatorShop[vipPacks.Length];
		for (int i = 0; i < vipPacks.Length; i++) {

			tk2dUILayout itemCreator = (tk2dUILayout)Instantiate(ItemCreatorPrefab);
			ItemCreatorShop itemShop = itemCreator.GetComponent<ItemCreatorShop>();
			Vector3 itemPos = itemShop.transform.position;
			itemPos.z = listCreator.transform.position.z;
			itemShop.transform.position = itemPos;

			// Passes i+1 so that the row's 1-based index maps back to vipPacks[index-1].
			itemShop.setPackCreator(i+1,vipPacks[i].idPack,vipPacks[i].namePack,""+vipPacks[i].costItemPack);
			itemShop.setCanBuy(checkCreatorBuyedById(vipPacks[i].idPack));

			listCreator.ContentLayoutContainer.AddLayoutAtIndex(itemCreator, tk2dUILayoutItem.FixedSizeLayoutItem(), listCreator.ContentLayoutContainer.ItemCount);
			itemCreator.gameObject.SetActive(true);
			itemCreatorshop[i] = itemShop;
		}
	}

	/// <summary>
	/// Returns false when id is among the bought ids and true otherwise, including when no ids were
	/// parsed.
	/// </summary>
	public bool checkCreatorBuyedById(int id){
		
		if(idCreatorbuyed!=null){
			for (int i = 0; i < idCreatorbuyed.Length; i++) {
				if(id==idCreatorbuyed[i]){
					return false;
				}
			}
		}
		return true;
	}

	// Use this for initialization
	void Start () {
	
	} 



	// Update is called once per frame
	void Update () {
	
	}

	public void BuyShopCreator(int index){
		this.index = index;
		LockScene.Instance.gameObject.SetActive(true);
		NetworkManager.SendRequestBuyCreator(vipPacks[index-1].idPack);
		popupReward.gameObject.SetActive(false);
	}

	/// <summary>
	/// Reuses the index stored by an earlier showInfoCreatorShop or BuyShopCreator call.
	/// </summary>
	public void BuyShopCreatorPopup(){
		LockScene.Instance.gameObject.SetActive(true);
		NetworkManager.SendRequestBuyCreator(vipPacks[index-1].idPack);
		popupReward.gameObject.SetActive(false);
	}


	public void showInfoCreatorShop(int index, bool isCanBuy){
		this.index = index;
		showVipPackRewardInfo(vipPacks[index-1].namePack,vipPacks[index-1].itemDescPacks,isCanBuy);
	}

	public	void Close(){
		Object.Destroy (this.gameObject);
	}

	public PopupReward popupReward;
	public GameObject buttonReceive;
	public tk2dTextMesh textHeader;
	public tk2dUILayout vipItemRow;
	public tk2dUIScrollableArea list;

	public void showVipPackRewardInfo(string nameVp, MessageData.ItemDesc[] listItem, bool canBuy){
		setVipInfo(nameVp,listItem, canBuy);
		this.popupReward.gameObject.SetActive(true);
	}
	
	public void setVipInfo(string name, MessageData.ItemDesc[] listItem, bool canBuy){
		buttonReceive.SetActive(canBuy);
		textHeader.text = LanguageManager.GetText ("shopItemTextVipPack")+" "+name;
		clear();
		// Fills rows of two items. With 5 items the loop runs i = 0..2, giving rows for items 0-1,
		// 2-3 and 4, with the last row's second slot hidden. With 4 items, i = 2 fails the check
		// below and adds no row.
		for (int i = 0; i < listItem.Length/2+1; i++) {
			if(i*2<listItem.Length){
				// The template's z is set before cloning, so each copy starts at the list's depth.
				Vector3 rowPos = vipItemRow.transform.position;
				rowPos.z = list.ContentLayoutContainer.transform.position.z;
				vipItemRow.transform.position = rowPos;
				tk2dUILayout info = (tk2dUILayout)Instantiate(vipItemRow);
				// Expects at least two RewardInfoItem children in the row, used in the order
				// found.
				RewardInfoItem[] itemsinfo = info.GetComponentsInChildren<RewardInfoItem>();
				setInfo(itemsinfo[0],listItem[i*2]);

				if(i*2+1<listItem.Length){
					setInfo(itemsinfo[1],listItem[i*2+1]);
				}else{
					itemsinfo[1].gameObject.SetActive(false);

				}

				list.ContentLayoutContainer.AddLayoutAtIndex(info, 
				                                             tk2dUILayoutItem.FixedSizeLayoutItem(),
				                                             list.ContentLayoutContainer.ItemCount);
				info.gameObject.SetActive(true);
			}
		}
		// Remeasures the content for the new rows and scrolls back to the start.
		list.ContentLength = list.MeasureContentLength();
		list.Value = 0;
	}
	
	public void setInfo(RewardInfoItem rii, MessageData.ItemDesc itemDes){
		switch (itemDes.type) {
		case 1://xu
			switch (itemDes.spec) {
			case 2020://sv
				rii.setGold(itemDes.num);
				break;
			case 2021://tv
				rii.setSilver(itemDes.num);
				break;
			case 2024://exp
				rii.setExp(itemDes.num);
				break;
			default:
				rii.setInfo(itemDes.spec,itemDes.num);
				break;
			}
			break;
		// For types 2 and 3, a spec of 0 shows a random entry of the given star and any other spec
		// shows a specific one. Types other than 1, 2 and 3 leave the item untouched.
		case 2://the
			if(itemDes.spec==0){rii.setCardRandom(itemDes.star,itemDes.num);}
			else {rii.setCard(itemDes.spec,itemDes.num);}
			break;
		case 3://than
			if(itemDes.spec==0){rii.setGodRandom(itemDes.star,itemDes.num);}
			else {rii.setGod(itemDes.spec,itemDes.num);}
			break;
		}
	}

	/// <summary>
	/// Only the row at index-1 is marked as not buyable; when index is -1, no row matches.
	/// </summary>
	public void buyCreatorSuccess(){
		for (int i = 0; i < itemCreatorshop.Length; i++) {
			
			if(index-1==i){
				itemCreatorshop[i].setCanBuy(false);
			}
		}
		index = -1;
	}




	/// <summary>Empties the reward list of the popup.</summary>
	public void clear(){
		empty(list);
	}

	/// <summary>Empties the list of packs.</summary>
	public void ClearListShop(){
		empty(listCreator);
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so childCount stays fixed during the loop. The
	/// layout's item list is cleared to match.
	/// </summary>
	static void empty(tk2dUIScrollableArea area){
		for (int i = 0; i < area.ContentLayoutContainer.transform.childCount; i++) {
			Destroy(area.ContentLayoutContainer.transform.GetChild(i).gameObject);
		}
		area.ContentLayoutContainer.layoutItems.Clear();
	}
}
