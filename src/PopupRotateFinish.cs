using UnityEngine;

/// <summary>The popup that tells an event reward or material.</summary>
public class PopupRotateFinish : MonoBehaviour {
	public tk2dTextMesh info;

	void show(int itemId, string text){
		info.text = text;
		gameObject.SetActive(true);
	}

	public void setShowExchangeMaterial(int itemId, int count, int require){
		show(itemId, LanguageManager.GetText("textItem") + " " + itemId + ": " + count + "/" + require);
	}

	public void setExchangeItemInfo(int itemId, int amount){
		show(itemId, LanguageManager.GetText("textItem") + " " + itemId + " x" + amount);
	}

	public void setShowCheckinRewardInfo(int itemId, int amount){
		setExchangeItemInfo(itemId, amount);
	}

	/// <summary>The close button: hides the popup.</summary>
	public void Close(){
		gameObject.SetActive(false);
	}
}
