using UnityEngine;
using A;

/// <summary>The hero's info: the update message and the sale offered.</summary>
public class HeroInfoScreenScript : MonoBehaviour {
	static HeroInfoScreenScript instance;
	public static HeroInfoScreenScript Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public string updateCode = string.Empty, updateMessage = string.Empty, saleTitle = string.Empty;
	public cy[] saleItems = new cy[0];
	public int vipLevel;

	public void ShowUpdateMessage(string code, string data){
		updateCode = code;
		updateMessage = data;
	}

	public void ShowInfo(string saleTitle, cy[] items, int vipLevel){
		this.saleTitle = saleTitle;
		saleItems = items;
		this.vipLevel = vipLevel;
	}
}
