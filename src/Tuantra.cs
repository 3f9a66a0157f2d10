using UnityEngine;
using A;

public class Tuantra : MonoBehaviour {
	static Tuantra instance;
	public static Tuantra Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public tk2dTextMesh energyLabel;

	public void setEN(string energy){
		energyLabel.text = energy;
	}

	/// <summary>The patrols offered, the value sent with them, their rewards and the last exchange's result.</summary>
	public string[] patrols = new string[0];
	public int patrolValue, exchangeResult;
	public ei[] rewards;

	public void getListPatrol(string[] patrols, int patrolValue){
		this.patrols = patrols;
		this.patrolValue = patrolValue;
	}

	public void getListPatrolShuffle(string[] patrols){
		this.patrols = patrols;
	}

	public void setReward(ei[] rewards){
		this.rewards = rewards;
	}

	public void exchangeSuccess(int result){
		exchangeResult = result;
	}

	/// <summary>Asks for the patrols again; the server answers with packet 510.</summary>
	public void getReward(){
		AppController.send(new el(510));
	}
}
