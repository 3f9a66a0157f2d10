/*
 * Gives the gift code screen a static Instance, set in Awake, for result handlers to reach.
 */
using UnityEngine;

/// <summary>The gift code screen.</summary>
public class GiftCode : MonoBehaviour {
	static GiftCode instance;
	public static GiftCode Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void DangNhapSuccess(int winLogin){
	}

	public void GetTotalSuccess(int total){
	}
}
