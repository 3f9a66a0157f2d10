using UnityEngine;

/// <summary>The screen that creates the hero: it keeps the decks the server sends.</summary>
public class CreateHeroScreen : MonoBehaviour {
	static CreateHeroScreen instance;
	public static CreateHeroScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public byte[] deckData = new byte[0];

	public void SaveDataDeck(byte[] body){
		deckData = body;
	}
}
