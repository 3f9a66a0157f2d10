using UnityEngine;

/// <summary>The challenge screen.</summary>
public class ThachDau2Screen : MonoBehaviour {
	static ThachDau2Screen instance;
	public static ThachDau2Screen Instance { get { return instance; } }

	void Awake(){
		instance = this;
		buyButton.OnClick += BuyMatch;
	}

	/// <summary>The challenges left, and the button that offers more to buy (ThongBao sends 508).</summary>
	public tk2dTextMesh timesLabel;
	public tk2dUIItem buyButton;

	void BuyMatch(){
		ThongBao.Instance.ShowBuyChallengeMatch(LanguageManager.GetText("textBuyChallengeMatch"));
	}

	public void Re_ListChallenge(byte[] body){
	}

	public void Re_ChallengeFighting(byte[] body){
	}

	/// <summary>The challenges left after the purchase (answer 508): shown, and the lock the purchase showed is lifted.</summary>
	public void receiveChallengeBuyCount(byte[] body){
		timesLabel.text = "" + Net.PacketBody.readInt(new System.IO.BinaryReader(new System.IO.MemoryStream(body)));
		LockScene.Instance.gameObject.SetActive(false);
	}
}
