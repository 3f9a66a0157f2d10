using UnityEngine;

/// <summary>The tutorial card that explains a card kind.</summary>
public class Tutorial_Card : MonoBehaviour {
	public void SetCardTieuYeuHoiMau(){
		gameObject.SetActive(true);
	}
}
