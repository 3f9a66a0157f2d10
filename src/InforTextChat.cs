using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chat box of the arena screens: shows the room's lines in their colours and hands what the
/// player types to the screen listening to it.
/// </summary>
public class InforTextChat : MonoBehaviour {
	public tk2dTextMesh txtChat;
	public tk2dUITextInput inputChat;
	MessageInterface listener;

	public void setMessageListener(MessageInterface _listener){
		listener = _listener;
	}

	/// <summary>The send button: hands the typed text to the screen and empties the input.</summary>
	public void Send(){
		if(inputChat.Text.Trim().Length == 0) return;
		listener.SendMessage(inputChat.Text);
		inputChat.Text = string.Empty;
	}

	public void AddText(string message, string colorCode){
		txtChat.text += "^C" + colorCode + message + "\n";
	}

	public void AddMultiText(List<MessageLog> logs){
		foreach(MessageLog log in logs) AddText(log.log, log.logColor);
	}

	public void clearChat(){
		txtChat.text = string.Empty;
	}

	public void closeChat(){
		gameObject.SetActive(false);
	}
}
