using UnityEngine;
using Net;

/// <summary>The choice of the hero.</summary>
public class HeroSelectScreen : MonoBehaviour {
	static HeroSelectScreen instance;
	public static HeroSelectScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	/// <summary>Asks for the account's hero again once one is deleted.</summary>
	public void deleteHeroSuccess(){
		Requests.getHero();
	}
}
