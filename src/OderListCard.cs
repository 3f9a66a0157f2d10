using UnityEngine;

/// <summary>The popup choosing how a card list is ordered and filtered: by attack, health or name, up or down, by star and race.</summary>
public class OderListCard : MonoBehaviour {
	public static int oderIndex = -1;
	public static int tangGiamIndex = 1;
	public static int starIndex;
	public static int raceIndex;
	public tk2dUIToggleButtonGroup star;
	public int type;

	public void ShowOder(int _type){
		type = _type;
		gameObject.SetActive(true);
	}
}
