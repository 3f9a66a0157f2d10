/*
 * Lets handlers reach the clan battle screen through a static Instance set in Awake, and opens its
 * rank popup on request.
 */
using UnityEngine;

/// <summary>The clan battle and its rank.</summary>
public class ClanBattleScreenNew : MonoBehaviour {
	static ClanBattleScreenNew instance;
	public static ClanBattleScreenNew Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public GameObject rankPopup;

	public void showScore(int trungLa, int kiemBac){
	}

	public void showKill(string name, string killBy){
	}

	public void rankClanBattle(){
		rankPopup.SetActive(true);
	}
}
