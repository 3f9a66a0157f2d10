using UnityEngine;

/// <summary>The clan battle: the score, the last kill and the rank.</summary>
public class ClanBattleScreenNew : MonoBehaviour {
	static ClanBattleScreenNew instance;
	public static ClanBattleScreenNew Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public int trungLa, kiemBac;
	public string killName = string.Empty, killBy = string.Empty;
	public GameObject rankPopup;

	public void showScore(int trungLa, int kiemBac){
		this.trungLa = trungLa;
		this.kiemBac = kiemBac;
	}

	public void showKill(string name, string killBy){
		killName = name;
		this.killBy = killBy;
	}

	public void rankClanBattle(){
		rankPopup.SetActive(true);
	}
}
