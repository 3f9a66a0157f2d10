using UnityEngine;
using A;

/// <summary>The test of a deck: the test match.</summary>
public class TestDeck : MonoBehaviour {
	static TestDeck instance;
	public static TestDeck Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void getListHeroTest(ei[] heroes){
	}

	/// <summary>Plays the match in A.k.yx.</summary>
	public void goToTestMatch(){
		LockScene.Instance.LoadLevel("WarScreen");
	}
}
