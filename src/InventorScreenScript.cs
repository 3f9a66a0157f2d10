using UnityEngine;
using Net;

public class InventorScreenScript : MonoBehaviour {
	static InventorScreenScript instance;
	public static InventorScreenScript Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public static bool moTabTrangBi;

	/// <summary>The share panel of the first card queued to share (FbShareCard.lshareCards), opened once the panel before is closed.</summary>
	FbShareCard share;

	void Update(){
		if(share == null && FbShareCard.lshareCards.Count > 0){
			Card card = FbShareCard.lshareCards[0];
			share = Instantiate(Resources.Load("FbShareCard", typeof(FbShareCard))) as FbShareCard;
			share.setShareNormal(card.id, ClientState.getCardBase(card.baseId).id);
		}
	}

	public void Inventory_Use_Equipment_Resutl(HeroItem[] equipments){
	}

	/// <summary>The tiles of the hero's items (the 600 answer), in itemList, made from itemPrefab.</summary>
	public ItemHeroScript itemPrefab;
	public Transform itemList;

	/// <summary>Asks for the items on opening; the server answers with packet 600.</summary>
	void Start(){
		AppController.send(new Packet(600));
	}

	void OnEnable(){
		EasyTouch.On_LongTap += On_LongTap;
	}

	void OnDisable(){
		EasyTouch.On_LongTap -= On_LongTap;
	}

	/// <summary>A long tap on an item's tile asks for its details.</summary>
	void On_LongTap(Gesture gesture){
		ItemHeroScript tile = gesture.pickObject == null ? null : gesture.pickObject.GetComponent<ItemHeroScript>();
		if(tile != null && tile.transform.parent == itemList) ShowItem(tile.item);
	}

	public void inventor_List(byte[] body){
		IRecord[] items = PacketBody.readRecords(body, typeof(HeroItem));
		for(int i = 0; i < itemList.childCount; i++){
			Destroy(itemList.GetChild(i).gameObject);
		}
		for(int i = 0; i < items.Length; i++){
			ItemHeroScript tile = (ItemHeroScript)Instantiate(itemPrefab);
			tile.transform.parent = itemList;
			tile.transform.localPosition = new Vector3(i % 5 * 108, -(i / 5) * 120, 0);
			tile.setHeroItem((HeroItem)items[i]);
			tile.gameObject.SetActive(true);
		}
	}

	public void OpenBoxSuccess(byte[] body){
	}

	public void OpenNewBoxSuccess(byte[] body){
	}

	public void PieceCardSuccess(byte[] body){
	}

	public void Inventory_Open_Pack_Card(byte[] body){
	}

	public void Inventory_Explode_Equipment(byte[] body){
	}

	public void Inventory_Equipment_Remove(byte[] body){
	}

	public void Inventory_Item_Delete(byte[] body){
	}

	/// <summary>The popup of one of the hero's items, and the item whose details were asked for.</summary>
	public PopupInfoMyItemHero popupInfoMyItemHero;
	public HeroItem showCurrHeroItem;

	/// <summary>Asks for the item's details (packet 610), one request at a time.</summary>
	public void ShowItem(HeroItem item){
		if(showCurrHeroItem == null){
			showCurrHeroItem = item;
			RequestHelper.instance.Inventory_Equipment_Info(item.inventoryId);
		}
	}

	public void Inventory_Equipment_Info(byte[] body){
		ThreadControl.QueueOnMainThread(() => {
			LockScene.Instance.gameObject.SetActive(false);
			var info = (HeroInventoryEquipmentInfo)ResponseHandle.GetObjectAtBigDataOption(new System.IO.BinaryReader(new System.IO.MemoryStream(body)), typeof(HeroInventoryEquipmentInfo));
			if(!popupInfoMyItemHero.gameObject.activeSelf){
				popupInfoMyItemHero.setHeroItem(showCurrHeroItem);
				popupInfoMyItemHero.setHeroEquipmentItemInfo(info);
				popupInfoMyItemHero.gameObject.SetActive(true);
			}
			showCurrHeroItem = null;
		});
	}

	/// <summary>The popup's close button: hides the popup, so that the next item's details show.</summary>
	private void ClosePopup(){
		popupInfoMyItemHero.gameObject.SetActive(false);
	}
}
