using UnityEngine;

/// <summary>A quest or an item of the secret shop: its name and price, and its button (claim the reward, or buy) until it is done.</summary>
public class SecretShopItem : MonoBehaviour {
	public tk2dTextMesh nameLabel;
	public tk2dTextMesh priceLabel;
	public GameObject button;
	public GameObject done;
	SecretShopGroup group;
	SecretShopData item;
	bool quest;

	void Awake(){
		button.GetComponent<tk2dUIItem>().OnClick += On_Click;
	}

	public void setItem(SecretShopGroup group, SecretShopData item, bool quest){
		this.group = group;
		this.item = item;
		this.quest = quest;
		nameLabel.text = item.name;
		priceLabel.text = "" + item.price;
		button.SetActive(item.state == 0);
		done.SetActive(item.state == 1);
	}

	public SecretShopData getItem(){
		return item;
	}

	public void setDone(){
		item.state = 1;
		setItem(group, item, quest);
	}

	/// <summary>The row's button: claims the quest's reward, or buys the item.</summary>
	void On_Click(){
		if (quest) group.ReceiveReward(item.id);
		else group.Buy(item.id);
	}
}
