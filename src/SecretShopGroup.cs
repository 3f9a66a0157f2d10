using UnityEngine;

/// <summary>
/// The secret shop tab: the quests that open it (done of needed, time left) and the items for sale,
/// a row each, whose button claims the quest's reward or buys the item until it is done.
/// </summary>
public class SecretShopGroup : MonoBehaviour {
	public tk2dTextMesh questLabel;
	public tk2dTextMesh timeLabel;
	public GameObject secretShopItemPrefab;
	public Transform questList, shopList;

	public void getListQuest(int currentComplete, int maxComplete, int time, SecretShopData[] listQuest){
		questLabel.text = currentComplete + "/" + maxComplete;
		timeLabel.text = "" + time;
		rows(questList, true, listQuest);
	}

	public void getListShop(int f5time, SecretShopData[] listShopItem){
		timeLabel.text = "" + f5time;
		rows(shopList, false, listShopItem);
	}

	public void Buy(int secretShopItemId){
		LockScene.Instance.gameObject.SetActive(true);
		PacketController.Event_SecretShop_Buy(secretShopItemId);
	}

	public void ReceiveReward(int heroSecretShopMissionId){
		LockScene.Instance.gameObject.SetActive(true);
		PacketController.Event_SecretShop_Reward(heroSecretShopMissionId);
	}

	public void buySecretShopItemSuccess(int secretShopItemId){
		mark(shopList, secretShopItemId);
	}

	public void receiveSecretQuestReward(int heroSecretShopMissionId){
		mark(questList, heroSecretShopMissionId);
	}

	static void mark(Transform list, int id){
		foreach (SecretShopItem row in list.GetComponentsInChildren<SecretShopItem>()) {
			if (row.getItem().id == id) row.setDone();
		}
	}

	void rows(Transform list, bool quest, SecretShopData[] items){
		for (int i = 0; i < list.childCount; i++) {
			Destroy(list.GetChild(i).gameObject);
		}
		for (int i = 0; i < items.Length; i++) {
			GameObject row = (GameObject)Instantiate(secretShopItemPrefab);
			row.transform.parent = list;
			row.transform.localPosition = new Vector3(0, -i * 60, 0);
			row.GetComponent<SecretShopItem>().setItem(this, items[i], quest);
			row.SetActive(true);
		}
	}
}
