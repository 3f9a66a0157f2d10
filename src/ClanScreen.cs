using UnityEngine;
using A;

public class ClanScreen : MonoBehaviour {
	static ClanScreen instance;
	public static ClanScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	/// <summary>The page of clan items shown; DragItemClan turns it.</summary>
	public int itemPage;

	public void NextItemPage(){
		itemPage++;
	}

	public void PreviewItemPage(){
		if(itemPage > 0) itemPage--;
	}

	/// <summary>A member was promoted: asks for the clan's members again (packet 317).</summary>
	public void UpdateThangCap(){
		AppController.send(new el(317));
	}

	/// <summary>A member was demoted: asks for the clan's members again (packet 317).</summary>
	public void UpdateHaCap(){
		AppController.send(new el(317));
	}
}
