using System.Collections.Generic;
using UnityEngine;
using Net;

/// <summary>The room's messages, as the server sends them.</summary>
public class RoomSeq : MonoBehaviour {
	static RoomSeq instance;
	public static RoomSeq Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public List<Packet> messages = new List<Packet>();

	public void ShowMessage(Packet pack){
		messages.Add(pack);
	}
}
