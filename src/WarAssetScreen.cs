/*
 * Shows and hides the deck-choice popup and, for a replay, loads the WarScreen level through
 * LockScene; other code reaches the screen through Instance.
 */
using UnityEngine;
using Net;

/// <summary>The war for assets: the deck choice and the replay.</summary>
public class WarAssetScreen : MonoBehaviour {
	static WarAssetScreen instance;
	public static WarAssetScreen Instance { get { return instance; } }

	void Awake(){
		// Each Awake overwrites the stored instance, so the last object to wake is the one
		// Instance returns.
		instance = this;
	}

	public GameObject choiceDeckPopup;

	public void UpdateInfos(Mine[] mines, int mineValue1, int mineValue2, int mineValue3, int mineValue4){
	}

	public void UpdateInfos(Mine mine){
	}

	public void ChangeMineSuccess(int money){
	}

	public void ResultSelectDeck(){
		choiceDeckPopup.SetActive(false);
	}

	public void ShowChoiceDeckPopup(int deckValue){
		choiceDeckPopup.SetActive(true);
	}

	/// <summary>Plays the replay in Net.ClientState.match.</summary>
	public void ShowNextScreenReplay(){
		LockScene.Instance.LoadLevel("WarScreen");
	}
}
