using UnityEngine;

/// <summary>The clan war's list of rooms: the rooms, the seats, the countdown and the room of eight.</summary>
public class WarClanListRoomScreen : MonoBehaviour {
	static WarClanListRoomScreen instance;
	public static WarClanListRoomScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public int[] rooms = new int[0];
	public bool isCountDown;
	public int timeCountDown, noRoomValue, position;
	public int[] positionRoom1 = new int[0], positionRoom2 = new int[0], positionRoom3 = new int[0];
	public int roomId, raceIdPlayer, timeTour8;
	public string[] namePlayers = new string[0];
	public int[] icons = new int[0], raceIdPlayers = new int[0];
	public GameObject room;

	public void UpdateRoom(int[] rooms){
		this.rooms = rooms;
	}

	public void ShowTimeCountDown(int time){
		timeCountDown = time;
	}

	public void NoRoom(int value){
		noRoomValue = value;
	}

	public void UpdatePositionRoom(int[] room1, int[] room2, int[] room3){
		positionRoom1 = room1;
		positionRoom2 = room2;
		positionRoom3 = room3;
	}

	public void UpdatePositionRoom(int roomId, string[] namePlayers, int raceIdPlayer){
		this.roomId = roomId;
		this.namePlayers = namePlayers;
		this.raceIdPlayer = raceIdPlayer;
	}

	public void ShowPosition(int position){
		this.position = position;
	}

	public void ShowChoice8(int roomId, string[] namePlayers, int[] icons, int[] raceIdPlayers, int timeTour8){
		this.roomId = roomId;
		this.namePlayers = namePlayers;
		this.icons = icons;
		this.raceIdPlayers = raceIdPlayers;
		this.timeTour8 = timeTour8;
	}

	/// <summary>Leaves the room the hero sits in.</summary>
	public void ExitRoom(){
		position = 0;
		room.SetActive(false);
	}
}
