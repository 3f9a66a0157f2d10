using UnityEngine;
using Net;

/// <summary>The clan's settings: the tab shown.</summary>
public class ClanSettingScreen : MonoBehaviour {
	static ClanSettingScreen instance;
	public static ClanSettingScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	/// <summary>The tab shown (1: the members), and a toggle button a tab.</summary>
	public int tabType;
	public tk2dUIToggleButton[] tabButtons = new tk2dUIToggleButton[0];

	/// <summary>Asks for the clan's members again; the server answers with packet 317.</summary>
	public void reloadData(){
		AppController.send(new Packet(317));
	}

	public void setStateBtnTab(){
		for(int i = 0; i < tabButtons.Length; i++) tabButtons[i].IsOn = i == tabType;
	}
}
