using UnityEngine;
using A;

/// <summary>The war for assets: the mines, the deck chosen and the replay.</summary>
public class WarAssetScreen : MonoBehaviour {
	static WarAssetScreen instance;
	public static WarAssetScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public cm[] mines = new cm[0];
	public cm mine;
	public int mineValue1, mineValue2, mineValue3, mineValue4, money, deckValue;
	public bool deckSelected;
	public GameObject choiceDeckPopup;

	public void UpdateInfos(cm[] mines, int mineValue1, int mineValue2, int mineValue3, int mineValue4){
		this.mines = mines;
		this.mineValue1 = mineValue1;
		this.mineValue2 = mineValue2;
		this.mineValue3 = mineValue3;
		this.mineValue4 = mineValue4;
	}

	public void UpdateInfos(cm mine){
		this.mine = mine;
	}

	public void ChangeMineSuccess(int money){
		this.money = money;
	}

	public void ResultSelectDeck(){
		deckSelected = true;
		choiceDeckPopup.SetActive(false);
	}

	public void ShowChoiceDeckPopup(int deckValue){
		this.deckValue = deckValue;
		choiceDeckPopup.SetActive(true);
	}

	/// <summary>Plays the replay in A.k.yx.</summary>
	public void ShowNextScreenReplay(){
		LockScene.Instance.LoadLevel("WarScreen");
	}
}
