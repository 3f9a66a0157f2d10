using UnityEngine;
using Net;

/// <summary>The test of a deck: the test match.</summary>
public class TestDeck : MonoBehaviour {
	static TestDeck instance;
	public static TestDeck Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void getListHeroTest(IRecord[] heroes){
	}

	/// <summary>Plays the match in Net.ClientState.match.</summary>
	public void goToTestMatch(){
		LockScene.Instance.LoadLevel("WarScreen");
	}
}
