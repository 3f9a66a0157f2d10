using UnityEngine;

/// <summary>The prophecy tab: the energy it gives, the time left and its receive button.</summary>
public class EventProphet : MonoBehaviour {
	public GameObject buttonReceive;
	public tk2dTextMesh timeLabel;
	public tk2dTextMesh infoLabel;

	void Awake(){
		buttonReceive.GetComponent<tk2dUIItem>().OnClick += Receive;
	}

	public void setButtonReceive(bool canReceive){
		buttonReceive.SetActive(canReceive);
	}

	public void setTime(string time){
		timeLabel.text = time;
	}

	public void setInfo(int en, int r1, int r2){
		infoLabel.text = en + " (" + r1 + " - " + r2 + ")";
	}

	/// <summary>The energy was taken: the button goes until the next time.</summary>
	public void getEnergy(int currentTime){
		setButtonReceive(false);
	}

	/// <summary>The receive button: asks for the prophecy's energy; the answer (267) goes to EventGroup.getProphetEnergy.</summary>
	void Receive(){
		LockScene.Instance.gameObject.SetActive(true);
		PacketController.Event_Profecy_Receive();
	}
}
