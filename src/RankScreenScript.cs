using UnityEngine;

/// <summary>The rank match screen.</summary>
public class RankScreenScript : MonoBehaviour {
	static RankScreenScript instance;
	public static RankScreenScript Instance { get { return instance; } }

	void Awake(){
		instance = this;
		buyButton.OnClick += BuyMatch;
	}

	/// <summary>The rank matches left, and the button that offers more to buy (ThongBao sends 507).</summary>
	public tk2dTextMesh timesLabel;
	public tk2dUIItem buyButton;

	void BuyMatch(){
		ThongBao.Instance.ShowBuyRankMatch(LanguageManager.GetText("textBuyRankMatch"));
	}

	public void receiveRankTime(int times){
		timesLabel.text = "" + times;
	}

	public void receiveRankList(byte[] body){
	}

	public void receiveRankMatch(byte[] body){
	}

	public void receiveRankGift(byte[] body){
	}

	public void receiveRankChangeInfo(byte[] body){
	}

	/// <summary>The matches left after the purchase (answer 507): shown, and the lock the purchase showed is lifted.</summary>
	public void receiveRankBuyCount(byte[] body){
		receiveRankTime(Net.PacketBody.readInt(new System.IO.BinaryReader(new System.IO.MemoryStream(body))));
		LockScene.Instance.gameObject.SetActive(false);
	}
}
