using System.Collections.Generic;
using UnityEngine;
using A;

/// <summary>The quests and their rewards.</summary>
public class QuestScreenScript : MonoBehaviour {
	static QuestScreenScript instance;
	public static QuestScreenScript Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public List<dq> quests = new List<dq>();
	public int[] rewards = new int[0];

	public void receiveQuestList(int activityPoint, List<dq> quests, int[] rewards){
		this.quests = quests;
		this.rewards = rewards;
	}

	public void receiveQuestSuccess(int activityPoint){
	}

	public void receiveQuestReward(object questReward){
	}
}
