using UnityEngine;

/// <summary>The tower: its levels, the daily reward, tickets and the sort of gods and spells.</summary>
public class TowerMainScreen : MonoBehaviour {
	static TowerMainScreen instance;
	public static TowerMainScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public int currentLevel, maxLevel, dailyReward, rewardIndex, ticketCurrent, lastTimePass;
	public int[] imageW1 = new int[0], imageW2 = new int[0];
	public string sortGod = string.Empty, sortSpell = string.Empty;

	public void ShowTower(int currentLevel, int maxLevel, int dailyReward, int rewardIndex, int[] imageW1, int[] imageW2, int ticketCurrent, int lastTimePass){
		this.currentLevel = currentLevel;
		this.maxLevel = maxLevel;
		this.dailyReward = dailyReward;
		this.rewardIndex = rewardIndex;
		this.imageW1 = imageW1;
		this.imageW2 = imageW2;
		this.ticketCurrent = ticketCurrent;
		this.lastTimePass = lastTimePass;
	}

	public void ShowTowerCurrentLevel(int currentLevel){
		this.currentLevel = currentLevel;
	}

	public void TowerSort(string sortGod, string sortSpell){
		this.sortGod = sortGod;
		this.sortSpell = sortSpell;
	}
}
