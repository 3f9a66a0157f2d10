using UnityEngine;
using A;

public class KingdomScreen : MonoBehaviour {
	public static GameStore gstore = new GameStore();
}
