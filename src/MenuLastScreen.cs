using UnityEngine;

/// <summary>The last menu, shown when the server says so (Net.ClientState.menuLast).</summary>
public class MenuLastScreen : MonoBehaviour {
	static MenuLastScreen instance;
	public static MenuLastScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public GameObject menuLast;

	public void showMenuLast(){
		menuLast.SetActive(true);
	}
}
