using UnityEngine;
using Net;

/// <summary>The screen of the gifts for topping up.</summary>
public class AwardNapThe : MonoBehaviour {
	static AwardNapThe instance;
	public static AwardNapThe Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void ReciveListGiftCode(IRecord[] giftCodeInfos, int score){
	}
}
