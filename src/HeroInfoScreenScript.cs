using UnityEngine;
using A;

/// <summary>The hero's info: the update message.</summary>
public class HeroInfoScreenScript : MonoBehaviour {
	static HeroInfoScreenScript instance;
	public static HeroInfoScreenScript Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public string updateMessage = string.Empty;

	public void ShowUpdateMessage(string code, string data){
		updateMessage = data;
	}

	public void ShowInfo(string saleTitle, cy[] items, int vipLevel){
	}
}
