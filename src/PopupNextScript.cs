using UnityEngine;

/// <summary>The free arena popup between rounds: a notice, or the time left before the next round.</summary>
public class PopupNextScript : MonoBehaviour {
	public tk2dTextMesh txtStatus;
	public tk2dTextMesh txtTime;
	public int count;

	public void setStatus(string status){
		CancelInvoke("CountDown");
		txtStatus.text = status;
		txtTime.text = string.Empty;
	}

	public void setCountTime(int countTime){
		txtStatus.text = LanguageManager.GetText("FreeArenaNextRound");
		count = countTime;
		txtTime.text = Utilities.formatDHMS(count, false);
		CancelInvoke("CountDown");
		InvokeRepeating("CountDown", 1f, 1f);
	}

	void CountDown(){
		count--;
		txtTime.text = Utilities.formatDHMS(count, false);
		if(count <= 0){
			CancelInvoke("CountDown");
			gameObject.SetActive(false);
		}
	}
}
