using UnityEngine;

/// <summary>The tutorial card that explains a card kind.</summary>
public class Tutorial_Card : MonoBehaviour {
	public string card = string.Empty;

	public void SetCardTieuYeuHoiMau(){
		card = "TieuYeuHoiMau";
		gameObject.SetActive(true);
	}
}
