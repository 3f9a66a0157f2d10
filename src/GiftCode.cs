using UnityEngine;

/// <summary>The gift code screen: the login days won and the total topped up.</summary>
public class GiftCode : MonoBehaviour {
	static GiftCode instance;
	public static GiftCode Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public int winLogin, total;

	public void DangNhapSuccess(int winLogin){
		this.winLogin = winLogin;
	}

	public void GetTotalSuccess(int total){
		this.total = total;
	}
}
