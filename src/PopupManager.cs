using System;
using UnityEngine;

/// <summary>The popup with a message and up to two buttons, the ok button with its action.</summary>
public class PopupManager : MonoBehaviour {
	static PopupManager instance;
	public static PopupManager Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public enum PopupType { TWO_BUTTON_ONE_ACTION }

	public Action<GameObject> okAction;

	public void Show(string title, string message, PopupType type, Action<GameObject> okAction, Action<GameObject> cancelAction, Action<GameObject> closeAction, string okText, string cancelText, string extraText){
		this.okAction = okAction;
		gameObject.SetActive(true);
	}
}
