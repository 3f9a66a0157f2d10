using UnityEngine;

/// <summary>The game's sounds, which the match asks for at its start and end; no sound is played here.</summary>
public class SoundManager : MonoBehaviour {
	static SoundManager instance;
	public static SoundManager Instance { get { return instance; } }

	void Awake(){
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void WarSound(){
	}

	public void VictorySound(){
	}

	public void DefeatSound(){
	}
}
