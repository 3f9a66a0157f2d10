using UnityEngine;

/// <summary>A card slot of the deck; locked until the hero unlocks it.</summary>
public class TapCardEdit : MonoBehaviour {
	public GameObject lockObject;

	public void SetUnlock(){
		lockObject.SetActive(false);
	}
}
