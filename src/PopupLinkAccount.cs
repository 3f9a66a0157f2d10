using UnityEngine;

/// <summary>The popup that links the account.</summary>
public class PopupLinkAccount : MonoBehaviour {
	static PopupLinkAccount instance;
	public static PopupLinkAccount Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void hide(){
		gameObject.SetActive(false);
	}
}
