using UnityEngine;

/// <summary>A quest or an item of the secret shop: its name and price, and its button (claim the reward, or buy) until it is done.</summary>
public class SecretShopItem : MonoBehaviour {
	public tk2dTextMesh nameLabel;
	public tk2dTextMesh priceLabel;
	public GameObject button;
	public GameObject done;
	SecretShopGroup group;
	SecretShopData item;

	public void setItem(SecretShopGroup group, SecretShopData item){
		this.group = group;
		this.item = item;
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
		setItem(group, item);
	}

	void Buy(){
		group.Buy(item.id);
	}

	void Receive(){
		group.ReceiveReward(item.id);
	}
}
