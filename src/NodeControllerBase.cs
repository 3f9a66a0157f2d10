using UnityEngine;

/// <summary>The base of the screens' node controllers: the number of the screen shown.</summary>
public class NodeControllerBase : MonoBehaviour {
	public static int currentScreen;
}
