using System.Collections.Generic;
using UnityEngine;
using A;

/// <summary>The quests: the activity points, the quests and their rewards.</summary>
public class QuestScreenScript : MonoBehaviour {
	static QuestScreenScript instance;
	public static QuestScreenScript Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public int activityPoint;
	public List<dq> quests = new List<dq>();
	public int[] rewards = new int[0];
	public object questReward;

	public void receiveQuestList(int activityPoint, List<dq> quests, int[] rewards){
		this.activityPoint = activityPoint;
		this.quests = quests;
		this.rewards = rewards;
	}

	public void receiveQuestSuccess(int activityPoint){
		this.activityPoint = activityPoint;
	}

	public void receiveQuestReward(object questReward){
		this.questReward = questReward;
	}
}
