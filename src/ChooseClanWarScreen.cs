using UnityEngine;

/// <summary>The clan war's rooms: the seats taken, the seat chosen (1 Giao, 2 Chinh, 3 Trach) and the fighters offered.</summary>
public class ChooseClanWarScreen : MonoBehaviour {
	static ChooseClanWarScreen instance;
	public static ChooseClanWarScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public int[] positionRoom2 = new int[0];
	public int position;
	public int roomId, typePlayerRoom;
	public int[] raceIds = new int[0];

	public void UpdatePositionRoom(int[] room1, int[] room2, int[] room3){
		positionRoom2 = room2;
	}

	public void initGiao(){
		position = 1;
	}

	public void initChinh(){
		position = 2;
	}

	public void initTrach(){
		position = 3;
	}

	public void ShowChoice(int roomId, int typePlayerRoom, string[] listName, int[] listRaceId){
		this.roomId = roomId;
		this.typePlayerRoom = typePlayerRoom;
		raceIds = listRaceId;
	}

	public void Oke_Dau(string[] messages, int raceId){
	}

	/// <summary>Goes to the fight of the room.</summary>
	public void goToClanWar(){
		LockScene.Instance.LoadLevel("BestJoinScreen");
	}

	/// <summary>Opens the address of the new version of the game.</summary>
	public void InstallWars(string url){
		Application.OpenURL(url);
	}
}
