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

	/// <summary>
	/// The popup's button: the index chosen in its group becomes the order (opened as type 0), the star
	/// (type 1) or the race (type 2) shown; the screen that opened it reorders its cards and closes it.
	/// </summary>
	void Choice(){
		if (type == 0) oderIndex = star.SelectedIndex;
		else if (type == 1) starIndex = star.SelectedIndex;
		else raceIndex = star.SelectedIndex;
		if (LockScene.currentScreen.Equals("UpgradeItemScreen")) {
			UpgradeItemScreen.Instance.OderListCardByOder(tangGiamIndex);
			UpgradeItemScreen.Instance.HideOderDeck();
		} else {
			EditDeckScreen.Instance.OderListCardByOder(tangGiamIndex);
			EditDeckScreen.Instance.HideOderDeck();
		}
	}
}
