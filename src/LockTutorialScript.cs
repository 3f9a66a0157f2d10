using UnityEngine;

/// <summary>The tutorial lock: a hand over the place the player must touch.</summary>
public class LockTutorialScript : MonoBehaviour {
	public GameObject hand;

	public void setLock(int x, int y, int width, int height){
		hand.transform.localPosition = new Vector3(x, y, -1);
	}
}
