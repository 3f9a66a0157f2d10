using UnityEngine;
using A;

/// <summary>The gifts for topping up, and the points the hero has.</summary>
public class AwardNapThe : MonoBehaviour {
	static AwardNapThe instance;
	public static AwardNapThe Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public ei[] giftCodes = new ei[0];
	public int score;

	public void ReciveListGiftCode(ei[] giftCodeInfos, int score){
		giftCodes = giftCodeInfos;
		this.score = score;
	}
}
