using System.Collections.Generic;
using UnityEngine;

/// <summary>The entry of the clan war: the fighters shown at the top and the bottom.</summary>
public class WarClanAccessScreen : MonoBehaviour {
	static WarClanAccessScreen instance;
	public static WarClanAccessScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public List<GameObject> TopList = new List<GameObject>();
	public List<GameObject> BotList = new List<GameObject>();

	public void UpdateRoom(int[] rooms){
	}
}
