/*
 * Registers itself in Awake as the static Instance, through which callers hand it the quest list,
 * the activity points of a finished quest and quest rewards.
 */
using System.Collections.Generic;
using UnityEngine;
using Net;

/// <summary>The quests and their rewards.</summary>
public class QuestScreenScript : MonoBehaviour {
	static QuestScreenScript instance;
	public static QuestScreenScript Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void receiveQuestList(int activityPoint, List<Quest> quests, int[] rewards){
	}

	public void receiveQuestSuccess(int activityPoint){
	}

	public void receiveQuestReward(object questReward){
	}
}
