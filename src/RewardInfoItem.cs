/*
 * Fills one reward row. Every setter builds a display name from a LanguageManager text, plus an id
 * or star count where it has one, and passes it with the amount to show, which writes both labels.
 */
using UnityEngine;

/// <summary>One reward in a pack's reward list: what it is and how many.</summary>
public class RewardInfoItem : MonoBehaviour {
	public tk2dTextMesh nameLabel;
	public tk2dTextMesh numLabel;

	void show(string name, int num){
		nameLabel.text = name;
		// The amount shows after an x, e.g. 3 gives "x3".
		numLabel.text = "x" + num;
	}

	public void setGold(int num){
		show(LanguageManager.GetText("textGold"), num);
	}

	public void setSilver(int num){
		show(LanguageManager.GetText("textSilver"), num);
	}

	public void setExp(int num){
		show(LanguageManager.GetText("textExp"), num);
	}

	public void setInfo(int itemId, int num){
		show(LanguageManager.GetText("textItem") + " " + itemId, num);
	}

	public void setCard(int cardId, int num){
		Card card = KingdomScreen.gstore.isCardById(cardId);
		// A card the store knows shows its own name; an unknown id 42 shows the generic card text
		// followed by " 42".
		show(card != null ? card.Name() : LanguageManager.GetText("textCard") + " " + cardId, num);
	}

	public void setCardRandom(int star, int num){
		show(LanguageManager.GetText("textCard") + " " + star + "*", num);
	}

	public void setGod(int godId, int num){
		show(LanguageManager.GetText("textGod") + " " + godId, num);
	}

	public void setGodRandom(int star, int num){
		show(LanguageManager.GetText("textGod") + " " + star + "*", num);
	}
}
