using UnityEngine;

/// <summary>The tutorial lock: it leaves open only the rectangle the player must touch, with a hand over it.</summary>
public class LockTutorialScript : MonoBehaviour {
	public GameObject hand;
	public Rect open;

	public void setLock(int x, int y, int width, int height){
		open = new Rect(x, y, width, height);
		hand.transform.localPosition = new Vector3(x, y, -1);
	}
}
