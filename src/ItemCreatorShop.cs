using UnityEngine;

/// <summary>One pack of the creator shop: its name and price, and whether it can still be bought.</summary>
public class ItemCreatorShop : MonoBehaviour {
	public int index;
	public bool canBuy;
	public tk2dTextMesh nameLabel;
	public tk2dTextMesh costLabel;
	public GameObject buttonBuy;
	public GameObject bought;

	public void setPackCreator(int index, int idPack, string name, string cost){
		this.index = index;
		nameLabel.text = name;
		costLabel.text = cost;
	}

	public void setCanBuy(bool canBuy){
		this.canBuy = canBuy;
		buttonBuy.SetActive(canBuy);
		bought.SetActive(!canBuy);
	}

	void Buy(){
		GroupCreatorShop.Instance.BuyShopCreator(index);
	}

	void ShowInfo(){
		GroupCreatorShop.Instance.showInfoCreatorShop(index, canBuy);
	}
}
