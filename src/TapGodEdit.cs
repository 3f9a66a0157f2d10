using UnityEngine;

/// <summary>A god slot of the deck; locked until the hero unlocks it.</summary>
public class TapGodEdit : MonoBehaviour {
	public GameObject lockObject;
	public bool unlocked;

	public void SetUnlock(){
		unlocked = true;
		lockObject.SetActive(false);
	}
}
