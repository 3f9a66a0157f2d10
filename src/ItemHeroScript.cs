using UnityEngine;

/// <summary>One hero item's icon with its level and amount, and the item it shows.</summary>
public class ItemHeroScript : MonoBehaviour {
	public HeroItem item;
	public tk2dTextMesh levelLabel;
	public GameObject amount;

	public void setHeroItem(HeroItem _heroItem){
		item = _heroItem;
		levelLabel.text = "" + _heroItem.level;
	}

	public void setAmountInActive(){
		amount.SetActive(false);
	}
}
