/*
 * Registers itself in Awake as the static Instance, through which callers hand it rank lists, gold
 * changes, boss HP, announcements and scroll positions.
 */
using UnityEngine;
using Net;

/// <summary>The world boss's rank screen.</summary>
public class SystemRankScreen : MonoBehaviour {
	static SystemRankScreen instance;
	public static SystemRankScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void reciveInfoRank(int gold, IRecord[] ranks){
	}

	public void reciveGoldUpdateBoss(int gold){
	}

	public void reciveGoldUpdate(int goldAdd){
	}

	public void reciveBossHPUpdate(int hp, string iconSender, int rank, int hpMax, int numAttack){
	}

	public void reciveListAnnouncement(IRecord[] announcements){
	}

	public void reciveScrollTop(int currentPosition){
	}
}
