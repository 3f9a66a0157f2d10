using UnityEngine;

/// <summary>The rank match screen.</summary>
public class RankScreenScript : MonoBehaviour {
	static RankScreenScript instance;
	public static RankScreenScript Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void receiveRankTime(int times){
	}

	public void receiveRankList(byte[] body){
	}

	public void receiveRankMatch(byte[] body){
	}

	public void receiveRankGift(byte[] body){
	}

	public void receiveRankChangeInfo(byte[] body){
	}

	public void receiveRankBuyCount(byte[] body){
	}
}
