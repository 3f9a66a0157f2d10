using UnityEngine;
using A;

/// <summary>The world boss's rank: gold, ranks, announcements and the boss's hp.</summary>
public class SystemRankScreen : MonoBehaviour {
	static SystemRankScreen instance;
	public static SystemRankScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public int gold, goldBoss, goldAdd, scrollTop;
	public ei[] ranks = new ei[0], announcements = new ei[0];
	public int bossHp, bossHpMax, rank, numAttack;
	public string iconSender = string.Empty;

	public void reciveInfoRank(int gold, ei[] ranks){
		this.gold = gold;
		this.ranks = ranks;
	}

	public void reciveGoldUpdateBoss(int gold){
		goldBoss = gold;
	}

	public void reciveGoldUpdate(int goldAdd){
		this.goldAdd = goldAdd;
	}

	public void reciveBossHPUpdate(int hp, string iconSender, int rank, int hpMax, int numAttack){
		bossHp = hp;
		this.iconSender = iconSender;
		this.rank = rank;
		bossHpMax = hpMax;
		this.numAttack = numAttack;
	}

	public void reciveListAnnouncement(ei[] announcements){
		this.announcements = announcements;
	}

	public void reciveScrollTop(int currentPosition){
		scrollTop = currentPosition;
	}
}
