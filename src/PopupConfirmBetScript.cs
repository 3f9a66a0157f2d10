using UnityEngine;

/// <summary>The arena champion popup that asks to confirm a bet on the fighter tapped.</summary>
public class PopupConfirmBetScript : MonoBehaviour {
	public tk2dTextMesh txtName;
	public Hero fighter;

	public void setShow(Hero _fighter){
		fighter = _fighter;
		txtName.text = fighter.nickName;
		gameObject.SetActive(true);
	}

	public void Confirm(){
		gameObject.SetActive(false);
		FreeArenaChampionScript.Instance.Bet(fighter);
	}
}
