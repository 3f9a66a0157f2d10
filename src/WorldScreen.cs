using UnityEngine;
using A;

public class WorldScreen : MonoBehaviour {
	static WorldScreen instance;
	public static WorldScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public tk2dTextMesh energyLabel;
	public tk2dTextMesh energyTimeLabel;

	public void setEN(int energy){
		energyLabel.text = energy + "";
	}

	public void setEnergyTime(string time){
		energyTimeLabel.text = time;
	}

	/// <summary>The hero shown, the level's progress, the cities (all, and the hero's) and the city chosen.</summary>
	public dm hero;
	public int percentLevel;
	public int[] allCities = new int[0], myCities = new int[0];
	public string cityName = string.Empty;
	public int cityValue1, cityValue2, cityValue3;

	public void UpdateHero(){
		hero = k.yv;
	}

	public void UpdatePercentLevel(int percent){
		percentLevel = percent;
	}

	public void ShowListAllCity(int[] cities){
		allCities = cities;
	}

	public void ShowListMyCity(int[] cities){
		myCities = cities;
	}

	public void ShowCity(string cityName, int cityValue1, int cityValue2, int cityValue3){
		this.cityName = cityName;
		this.cityValue1 = cityValue1;
		this.cityValue2 = cityValue2;
		this.cityValue3 = cityValue3;
	}
}
