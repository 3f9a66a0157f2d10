/*
 * Lets other code reach the level rewards screen through Instance, which each screen's Awake sets
 * to itself.
 */
using UnityEngine;
using Net;

/// <summary>The level rewards screen.</summary>
public class AwardScreen : MonoBehaviour {
	static AwardScreen instance;
	public static AwardScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void ReciveListGiftAward(IRecord[] rewardInfos, int currentLevel, int currentExp, int currentCrystal){
	}
}
