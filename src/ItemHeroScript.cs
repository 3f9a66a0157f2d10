using UnityEngine;

/// <summary>One hero item's icon with its level and amount.</summary>
public class ItemHeroScript : MonoBehaviour {
	public tk2dTextMesh levelLabel;
	public GameObject amount;

	public void setHeroItem(HeroItem _heroItem){
		levelLabel.text = "" + _heroItem.level;
	}

	public void setAmountInActive(){
		amount.SetActive(false);
	}
}
