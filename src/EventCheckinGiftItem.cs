using UnityEngine;

/// <summary>The gift of one check-in day; its button asks to take it.</summary>
public class EventCheckinGiftItem : MonoBehaviour {
	public tk2dTextMesh dayLabel;
	public GameObject buttonReceive;
	public GameObject received;
	CheckinGiftData item;

	public void setItem(CheckinGiftData item){
		this.item = item;
		dayLabel.text = "" + item.day;
		setReceive(item.isReceive);
	}

	public CheckinGiftData getItem(){
		return item;
	}

	public void setReceive(int isReceive){
		item.isReceive = isReceive;
		buttonReceive.SetActive(isReceive == 0);
		received.SetActive(isReceive != 0);
	}

	void Receive(){
		LockScene.Instance.gameObject.SetActive(true);
		PacketController.Event_Checkin_Receive(item.day);
	}

	/// <summary>The day's info: the item it gives.</summary>
	void ShowInfo(){
		MainMenuScreen.Instance.eventGroup.showCheckinRewardInfo(item.itemId, item.amount);
	}
}
