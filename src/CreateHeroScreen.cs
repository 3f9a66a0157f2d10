using UnityEngine;

/// <summary>The screen that creates the hero.</summary>
public class CreateHeroScreen : MonoBehaviour {
	static CreateHeroScreen instance;
	public static CreateHeroScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void SaveDataDeck(byte[] body){
	}
}
