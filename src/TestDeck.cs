using UnityEngine;
using A;

/// <summary>The test of a deck: the heroes to play against, and the test match.</summary>
public class TestDeck : MonoBehaviour {
	static TestDeck instance;
	public static TestDeck Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public ei[] heroes = new ei[0];

	public void getListHeroTest(ei[] heroes){
		this.heroes = heroes;
	}

	/// <summary>Plays the match in A.k.yx.</summary>
	public void goToTestMatch(){
		LockScene.Instance.LoadLevel("WarScreen");
	}
}
