using UnityEngine;

/// <summary>The notice telling whether an upgrade succeeded.</summary>
public class StatusUpgrade : MonoBehaviour {
	public GameObject success;
	public GameObject fail;

	public void SetStatus(int result){
		success.SetActive(result == 1);
		fail.SetActive(result != 1);
	}
}
