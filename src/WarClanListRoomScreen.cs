using UnityEngine;

/// <summary>The clan war's list of rooms: the countdown and the room of eight.</summary>
public class WarClanListRoomScreen : MonoBehaviour {
	static WarClanListRoomScreen instance;
	public static WarClanListRoomScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public bool isCountDown;
	public GameObject room;

	public void UpdateRoom(int[] rooms){
	}

	public void ShowTimeCountDown(int time){
	}

	public void NoRoom(int value){
	}

	public void UpdatePositionRoom(int[] room1, int[] room2, int[] room3){
	}

	public void UpdatePositionRoom(int roomId, string[] namePlayers, int raceIdPlayer){
	}

	public void ShowPosition(int position){
	}

	public void ShowChoice8(int roomId, string[] namePlayers, int[] icons, int[] raceIdPlayers, int timeTour8){
	}

	/// <summary>Leaves the room the hero sits in.</summary>
	public void ExitRoom(){
		room.SetActive(false);
	}
}
