/*
 * Registers itself in Awake as the static Instance, passes LockScene.LevelButtons its transform
 * and four screen names, and shows a time string it is given.
 */
using UnityEngine;

public class PvpScreen : MonoBehaviour {
	static PvpScreen instance;
	public static PvpScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
		LockScene.LevelButtons(transform, "WarClanScreen", "FreeArenaScreen", "RankScreen", "ThachDau2Screen");
	}

	public tk2dTextMesh timeLoriaLabel;

	public void setTimeLoria(string time){
		timeLoriaLabel.text = time;
	}
}
