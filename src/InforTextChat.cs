using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chat box of the arena screens and the main menu: shows the room's lines in their colours, each match line
/// tappable for its replay and each hero's name for the hero's popup, and hands what the player types to the screen
/// listening to it.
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

	/// <summary>The height of a line of txtChat.</summary>
	public const float LINE_HEIGHT = 20f;

	/// <summary>Adds the line as it is (the main menu's chat).</summary>
	public void AddLine(string message, string colorCode){
		txtChat.text += "^C" + colorCode + message + "\n";
	}

	/// <summary>Adds the line; a match line ("... code type") gets a FreeArenaMatch over it, whose tap asks for the match's replay.</summary>
	public void AddText(string message, string colorCode){
		AddLine(message, colorCode);
		string[] words = message.Split(' ');
		int type;
		if(words.Length > 2 && int.TryParse(words[words.Length - 1], out type)){
			LastLine(message).AddComponent<FreeArenaMatch>().setMatch(message);
		}
	}

	/// <summary>Adds a hero's line, with a label named after the hero over it, whose tap opens the hero's popup (HeroNameChat).</summary>
	public void AddHeroText(string heroName, string message, string colorCode){
		AddLine(heroName + ": " + message, colorCode);
		LastLine(heroName).AddComponent<HeroNameChat>().heroNameTap = (HeroNameChatTapScript)Resources.Load("HeroNameChatTapScript", typeof(HeroNameChatTapScript));
	}

	/// <summary>A tappable object, named, over the last line of txtChat.</summary>
	GameObject LastLine(string name){
		GameObject line = new GameObject(name);
		line.transform.parent = txtChat.transform;
		line.transform.localPosition = new Vector3(0, -(txtChat.text.Split('\n').Length - 2) * LINE_HEIGHT, 0);
		line.AddComponent<BoxCollider>();
		return line;
	}

	public void AddMultiText(List<MessageLog> logs){
		foreach(MessageLog log in logs) AddText(log.log, log.logColor);
	}

	public void clearChat(){
		txtChat.text = string.Empty;
		for(int i = 0; i < txtChat.transform.childCount; i++){
			Destroy(txtChat.transform.GetChild(i).gameObject);
		}
	}

	public void closeChat(){
		gameObject.SetActive(false);
	}
}
