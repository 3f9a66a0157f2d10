using UnityEngine;

/// <summary>The war against the boss.</summary>
public class WarBossScreen : MonoBehaviour {
	static WarBossScreen instance;
	public static WarBossScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	/// <summary>Plays the match in Net.ClientState.match.</summary>
	public void goToMatch(){
		LockScene.Instance.LoadLevel("WarScreen");
	}
}
