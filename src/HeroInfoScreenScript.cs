/*
 * Registers itself in Awake as the instance that other code reaches through the static Instance
 * property.
 */
using UnityEngine;
using Net;

/// <summary>The hero's info.</summary>
public class HeroInfoScreenScript : MonoBehaviour {
	static HeroInfoScreenScript instance;
	public static HeroInfoScreenScript Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void ShowUpdateMessage(string code, string data){
	}

	public void ShowInfo(string saleTitle, RewardItem[] items, int vipLevel){
	}
}
