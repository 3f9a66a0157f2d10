using UnityEngine;

/// <summary>The fight of a clan war room: both sides' hp, the seat, the countdown and the result.</summary>
public class BestJoinScreen : MonoBehaviour {
	static BestJoinScreen instance;
	public static BestJoinScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public int hp1, hp2, position, timeCountDown, winPoint;
	public string namePlayerWin = string.Empty, resultFight = string.Empty;

	public void ShowHP(int huyTong1, int huyTong2){
		hp1 = huyTong1;
		hp2 = huyTong2;
	}

	public void updatePosition(int positionToJoin){
		position = positionToJoin;
	}

	public void ShowTimeCountDown(int time){
		timeCountDown = time;
	}

	public void ShowResultFight(int winPoint, string namePlayerWin, string resultFight){
		this.winPoint = winPoint;
		this.namePlayerWin = namePlayerWin;
		this.resultFight = resultFight;
	}

	/// <summary>Leaves the fight for the screen before it.</summary>
	public void GoBack(){
		LockScene.Instance.LoadLevel(LockScene.lastScreen);
	}
}
