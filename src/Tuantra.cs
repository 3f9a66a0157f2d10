/*
 * Registers itself in Awake as the static Instance, shows an energy string it is given, and takes
 * patrol, reward and exchange updates through that Instance.
 */
using UnityEngine;
using Net;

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

	public void getListPatrol(string[] patrols, int patrolValue){
	}

	public void getListPatrolShuffle(string[] patrols){
	}

	public void setReward(IRecord[] rewards){
	}

	public void exchangeSuccess(int result){
	}

	/// <summary>Asks for the patrols again; the server answers with packet 510.</summary>
	public void getReward(){
		AppController.send(new Packet(510));
	}
}
