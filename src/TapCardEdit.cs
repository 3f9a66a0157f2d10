using UnityEngine;

/// <summary>A card slot of the deck; locked until the hero unlocks it.</summary>
public class TapCardEdit : MonoBehaviour {
	public GameObject lockObject;
	public bool unlocked;

	public void SetUnlock(){
		unlocked = true;
		lockObject.SetActive(false);
	}
}
