using System;
using UnityEngine;

/// <summary>The popup with a title, a message and up to two buttons, each with its action.</summary>
public class PopupManager : MonoBehaviour {
	static PopupManager instance;
	public static PopupManager Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public enum PopupType { TWO_BUTTON_ONE_ACTION }

	public string title = string.Empty, message = string.Empty;
	public PopupType type;
	public Action<GameObject> okAction, cancelAction, closeAction;
	public string okText = string.Empty, cancelText = string.Empty, extraText = string.Empty;

	public void Show(string title, string message, PopupType type, Action<GameObject> okAction, Action<GameObject> cancelAction, Action<GameObject> closeAction, string okText, string cancelText, string extraText){
		this.title = title;
		this.message = message;
		this.type = type;
		this.okAction = okAction;
		this.cancelAction = cancelAction;
		this.closeAction = closeAction;
		this.okText = okText;
		this.cancelText = cancelText;
		this.extraText = extraText;
		gameObject.SetActive(true);
	}
}
