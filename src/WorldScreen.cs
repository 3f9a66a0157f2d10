/*
 * Registers itself in Awake as the static Instance. On Start it shows EnergyCount's current
 * energy, and later setEN and setEnergyTime replace the count and its timer text.
 */
using UnityEngine;

public class WorldScreen : MonoBehaviour {
	static WorldScreen instance;
	public static WorldScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public tk2dTextMesh energyLabel;
	public tk2dTextMesh energyTimeLabel;

	void Start(){
		setEN(EnergyCount.Instance.getEnergy());
	}

	public void setEN(int energy){
		// Appending an empty string turns the number into text, e.g. 12 gives "12".
		energyLabel.text = energy + "";
	}

	public void setEnergyTime(string time){
		energyTimeLabel.text = time;
	}

	public void UpdateHero(){
	}

	public void UpdatePercentLevel(int percent){
	}

	public void ShowListAllCity(int[] cities){
	}

	public void ShowListMyCity(int[] cities){
	}

	public void ShowCity(string cityName, int cityValue1, int cityValue2, int cityValue3){
	}
}
