/*
 * Registers itself in Awake as the static Instance through which the tower's room and level
 * updates reach it.
 */
using UnityEngine;

/// <summary>The tower's room screen.</summary>
public class RoomTowerScreen : MonoBehaviour {
	static RoomTowerScreen instance;
	public static RoomTowerScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void showCurrentRoom(int currentRoomId){
	}

	public void towerShowItem(int currentLevel){
	}
}
