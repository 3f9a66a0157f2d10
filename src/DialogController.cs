using UnityEngine;

/// <summary>A dialog of the tutorial; the listener is told when it is closed.</summary>
public class DialogController : MonoBehaviour {
	public tk2dTextMesh textLabel;
	HoiThoaiInterface listener;

	public void Hoithoai(string _key){
		textLabel.text = LanguageManager.GetText(_key);
	}

	public void setListener(HoiThoaiInterface _listener){
		listener = _listener;
	}

	public void Close(){
		Destroy(gameObject);
		if (listener != null)
		{
			listener.HoiThoai_Finish();
		}
	}
}
