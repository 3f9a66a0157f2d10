using UnityEngine;

/// <summary>The fight of a clan war room and its result.</summary>
public class BestJoinScreen : MonoBehaviour {
	static BestJoinScreen instance;
	public static BestJoinScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void ShowHP(int huyTong1, int huyTong2){
	}

	public void updatePosition(int positionToJoin){
	}

	public void ShowTimeCountDown(int time){
	}

	public void ShowResultFight(int winPoint, string namePlayerWin, string resultFight){
	}

	/// <summary>Leaves the fight for the screen before it.</summary>
	public void GoBack(){
		LockScene.Instance.LoadLevel(LockScene.lastScreen);
	}
}
