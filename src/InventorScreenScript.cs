using UnityEngine;
using A;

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
			ShareCardData card = FbShareCard.lshareCards[0];
			share = Instantiate(Resources.Load("FbShareCard", typeof(FbShareCard))) as FbShareCard;
			share.setShareNormal(card.dxm, k.imn(card.dxl).dwi);
		}
	}

	/// <summary>The equipment the server sent last, and the bodies of the inventory answers.</summary>
	public cu[] equipments = new cu[0];
	public byte[] inventory, openBox, openNewBox, pieceCard, openPackCard, explodeEquipment, equipmentRemove, itemDelete;

	public void Inventory_Use_Equipment_Resutl(cu[] equipments){
		this.equipments = equipments;
	}

	public void inventor_List(byte[] body){
		inventory = body;
	}

	public void OpenBoxSuccess(byte[] body){
		openBox = body;
	}

	public void OpenNewBoxSuccess(byte[] body){
		openNewBox = body;
	}

	public void PieceCardSuccess(byte[] body){
		pieceCard = body;
	}

	public void Inventory_Open_Pack_Card(byte[] body){
		openPackCard = body;
	}

	public void Inventory_Explode_Equipment(byte[] body){
		explodeEquipment = body;
	}

	public void Inventory_Equipment_Remove(byte[] body){
		equipmentRemove = body;
	}

	public void Inventory_Item_Delete(byte[] body){
		itemDelete = body;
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
}
