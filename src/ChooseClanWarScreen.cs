using UnityEngine;

/// <summary>The clan war's rooms.</summary>
public class ChooseClanWarScreen : MonoBehaviour {
	static ChooseClanWarScreen instance;
	public static ChooseClanWarScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void UpdatePositionRoom(int[] room1, int[] room2, int[] room3){
	}

	public void initGiao(){
	}

	public void initChinh(){
	}

	public void initTrach(){
	}

	public void ShowChoice(int roomId, int typePlayerRoom, string[] listName, int[] listRaceId){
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
