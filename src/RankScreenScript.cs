using UnityEngine;

/// <summary>The rank match screen: the time left, and the bodies of the lists the server sends.</summary>
public class RankScreenScript : MonoBehaviour {
	static RankScreenScript instance;
	public static RankScreenScript Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public int times;
	public byte[] rankList = new byte[0], rankMatch = new byte[0], rankGift = new byte[0], rankChangeInfo = new byte[0], rankBuyCount = new byte[0];

	public void receiveRankTime(int times){
		this.times = times;
	}

	public void receiveRankList(byte[] body){
		rankList = body;
	}

	public void receiveRankMatch(byte[] body){
		rankMatch = body;
	}

	public void receiveRankGift(byte[] body){
		rankGift = body;
	}

	public void receiveRankChangeInfo(byte[] body){
		rankChangeInfo = body;
	}

	public void receiveRankBuyCount(byte[] body){
		rankBuyCount = body;
	}
}
