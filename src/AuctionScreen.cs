using UnityEngine;
using Net;

/// <summary>The auction market and the tab shown.</summary>
public class AuctionScreen : MonoBehaviour {
	static AuctionScreen instance;
	public static AuctionScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	/// <summary>The tab shown, and a toggle button a tab.</summary>
	public int tabType;
	public tk2dUIToggleButton[] tabButtons = new tk2dUIToggleButton[0];

	/// <summary>Asks for the items of the tab; the server answers with packet 222.</summary>
	public void reloadData(){
		AppController.send(new Packet(222, tabType));
	}

	public void setStateBtnTab(){
		for(int i = 0; i < tabButtons.Length; i++) tabButtons[i].IsOn = i == tabType;
	}

	public void refreshList(){
		reloadData();
	}

	public void getMarketTradingItem(System.IO.BinaryReader reader){
	}
}
