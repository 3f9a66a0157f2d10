using UnityEngine;

/// <summary>One notice in the events' notice tab.</summary>
public class EventThongBao : MonoBehaviour {
	public tk2dTextMesh content;

	public void setEventThongbao(string thongBao){
		content.text = thongBao;
	}
}
