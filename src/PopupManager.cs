using System;
using UnityEngine;

/// <summary>
/// The popup with a message and two buttons, kept across levels: its ok button (Ok) runs the action it was shown
/// with, the other (Close) only closes it.
/// </summary>
public class PopupManager : MonoBehaviour {
	static PopupManager instance;
	public static PopupManager Instance { get { return instance; } }

	void Awake(){
		instance = this;
		DontDestroyOnLoad(gameObject);
		gameObject.SetActive(false);
	}

	public enum PopupType { TWO_BUTTON_ONE_ACTION }

	public tk2dTextMesh messageLabel;
	Action<GameObject> okAction;

	public void Show(string title, string message, PopupType type, Action<GameObject> okAction, Action<GameObject> cancelAction, Action<GameObject> closeAction, string okText, string cancelText, string extraText){
		messageLabel.text = message;
		this.okAction = okAction;
		gameObject.SetActive(true);
	}

	void Ok(){
		Close();
		okAction(gameObject);
	}

	void Close(){
		gameObject.SetActive(false);
	}
}
