/*
 * Holds one static GameStore, created with the class and shared.
 */
using UnityEngine;

public class KingdomScreen : MonoBehaviour {
	public static GameStore gstore = new GameStore();
}
