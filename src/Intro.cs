using UnityEngine;

public class Intro : MonoBehaviour {
	public tk2dTextMesh label;

	/// <summary>Shows the text of a screen's help.</summary>
	public void showIntro(string text){
		label.text = text;
		gameObject.SetActive(true);
	}
}
