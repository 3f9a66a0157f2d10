using UnityEngine;

/// <summary>One gift of the exchange event; its button asks to exchange it.</summary>
public class EventGiftExchangeItem : MonoBehaviour {
	public tk2dTextMesh nameLabel;
	public GameObject buttonExchange;
	public GameObject exchanged;
	GiftExchangeData item;

	public void setInfo(GiftExchangeData item){
		this.item = item;
		nameLabel.text = item.name + " x" + item.amount;
		buttonExchange.SetActive(item.isExchange == 0);
		exchanged.SetActive(item.isExchange != 0);
	}

	public GiftExchangeData getItem(){
		return item;
	}

	public void setExchangeItem(){
		item.isExchange = 1;
		setInfo(item);
	}

	void Exchange(){
		LockScene.Instance.gameObject.SetActive(true);
		PacketController.Event_Gift_Exchange(item.id);
	}

	/// <summary>The gift's info: the item it gives.</summary>
	void ShowInfo(){
		MainMenuScreen.Instance.eventGroup.showExchangeItemInfo(item.itemId, item.amount);
	}

	/// <summary>The material's info: how many the hero has of those required.</summary>
	void ShowMaterial(){
		MainMenuScreen.Instance.eventGroup.showMaterialInfo(item.materialId, item.materialCount, item.materialRequire);
	}
}
