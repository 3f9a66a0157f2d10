using UnityEngine;

/// <summary>The challenge screen: the bodies of the lists the server sends.</summary>
public class ThachDau2Screen : MonoBehaviour {
	static ThachDau2Screen instance;
	public static ThachDau2Screen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public byte[] challengeList = new byte[0], challengeFighting = new byte[0], challengeBuyCount = new byte[0];

	public void Re_ListChallenge(byte[] body){
		challengeList = body;
	}

	public void Re_ChallengeFighting(byte[] body){
		challengeFighting = body;
	}

	public void receiveChallengeBuyCount(byte[] body){
		challengeBuyCount = body;
	}
}
