using UnityEngine;

/// <summary>
/// The secret shop tab: the quests that open it (done of needed, time left) and the items for sale,
/// each line marked once bought or rewarded.
/// </summary>
public class SecretShopGroup : MonoBehaviour {
	public tk2dTextMesh questLabel;
	public tk2dTextMesh timeLabel;
	public tk2dTextMesh questList;
	public tk2dTextMesh shopList;
	SecretShopData[] listQuest = new SecretShopData[0];
	SecretShopData[] listShop = new SecretShopData[0];

	public void getListQuest(int currentComplete, int maxComplete, int time, SecretShopData[] listQuest){
		this.listQuest = listQuest;
		questLabel.text = currentComplete + "/" + maxComplete;
		timeLabel.text = "" + time;
		questList.text = lines(listQuest);
	}

	public void getListShop(int f5time, SecretShopData[] listShopItem){
		listShop = listShopItem;
		timeLabel.text = "" + f5time;
		shopList.text = lines(listShop);
	}

	public void Buy(int secretShopItemId){
		LockScene.Instance.gameObject.SetActive(true);
		PacketController.Event_SecretShop_Buy(secretShopItemId);
	}

	public void buySecretShopItemSuccess(int secretShopItemId){
		mark(listShop, secretShopItemId);
		shopList.text = lines(listShop);
	}

	public void receiveSecretQuestReward(int heroSecretShopMissionId){
		mark(listQuest, heroSecretShopMissionId);
		questList.text = lines(listQuest);
	}

	static void mark(SecretShopData[] list, int id){
		foreach (SecretShopData d in list) {
			if (d.id == id) d.state = 1;
		}
	}

	static string lines(SecretShopData[] list){
		string text = string.Empty;
		foreach (SecretShopData d in list) {
			text += d.name + " " + d.price + (d.state == 1 ? " ✓" : string.Empty) + "\n";
		}
		return text;
	}
}
