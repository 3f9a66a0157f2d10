using UnityEngine;

/// <summary>The challenge screen.</summary>
public class ThachDau2Screen : MonoBehaviour {
	static ThachDau2Screen instance;
	public static ThachDau2Screen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void Re_ListChallenge(byte[] body){
	}

	public void Re_ChallengeFighting(byte[] body){
	}

	public void receiveChallengeBuyCount(byte[] body){
	}
}
