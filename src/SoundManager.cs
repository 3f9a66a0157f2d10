using UnityEngine;

/// <summary>Plays the game's music and sounds.</summary>
public class SoundManager : MonoBehaviour {
	static SoundManager instance;
	public static SoundManager Instance { get { return instance; } }
	public AudioClip warClip;
	public AudioClip victoryClip;
	public AudioClip defeatClip;
	public AudioClip playing;

	void Awake(){
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void WarSound(){
		playing = warClip;
	}

	public void VictorySound(){
		playing = victoryClip;
	}

	public void DefeatSound(){
		playing = defeatClip;
	}
}
