using UnityEngine;

/// <summary>The tower's room: the room the hero is in and the level whose items are shown.</summary>
public class RoomTowerScreen : MonoBehaviour {
	static RoomTowerScreen instance;
	public static RoomTowerScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public int currentRoomId, itemLevel;

	public void showCurrentRoom(int currentRoomId){
		this.currentRoomId = currentRoomId;
	}

	public void towerShowItem(int currentLevel){
		itemLevel = currentLevel;
	}
}
