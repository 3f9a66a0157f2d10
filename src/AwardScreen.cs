using UnityEngine;
using A;

/// <summary>The level rewards, and the hero's level, exp and crystals.</summary>
public class AwardScreen : MonoBehaviour {
	static AwardScreen instance;
	public static AwardScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public ei[] rewards = new ei[0];
	public int level, exp, crystal;

	public void ReciveListGiftAward(ei[] rewardInfos, int currentLevel, int currentExp, int currentCrystal){
		rewards = rewardInfos;
		level = currentLevel;
		exp = currentExp;
		crystal = currentCrystal;
	}
}
