using UnityEngine;

/// <summary>A number that shows a hit or a heal over a card or a player.</summary>
public class DamageEffect : MonoBehaviour {
	public tk2dTextMesh label;

	public void SetText(string text, Color color){
		label.text = text;
		label.color = color;
	}
}
