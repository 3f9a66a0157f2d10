using UnityEngine;
using A;

/// <summary>The tower's recruits: the heroes, the souls the hero has and the ones received.</summary>
public class TowerRecruitScreen : MonoBehaviour {
	static TowerRecruitScreen instance;
	public static TowerRecruitScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public bf[] heroes = new bf[0];
	public int soulCount;
	public int[] received = new int[0];

	public void ShowHero(bf[] heroes, int soulCount, int[] received){
		this.heroes = heroes;
		this.soulCount = soulCount;
		this.received = received;
	}

	/// <summary>Asks for the recruits again; the server answers with packet 855.</summary>
	public void UpdateTime(){
		AppController.send(new el(855));
	}
}
