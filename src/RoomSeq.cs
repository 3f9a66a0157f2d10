using System.Collections.Generic;
using UnityEngine;
using A;

/// <summary>The room's messages, as the server sends them.</summary>
public class RoomSeq : MonoBehaviour {
	static RoomSeq instance;
	public static RoomSeq Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public List<el> messages = new List<el>();

	public void ShowMessage(el pack){
		messages.Add(pack);
	}
}
