using Net;
using UnityEngine;

/// <summary>A map on the campaign screen; a tap asks the server for its campaigns (answer 131).</summary>
public class MapGame : MonoBehaviour {
	public int ID;

	public void GoToCampaign(){
		LockScene.Instance.gameObject.SetActive(true);
		AppController.send(new Packet(131, ID));
	}
}
