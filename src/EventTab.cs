using UnityEngine;

/// <summary>A tab of the events window: a tap opens its tab of the window.</summary>
public class EventTab : MonoBehaviour {
	public int tabIndex;
	public EventGroup eventGroup;
	public GameObject selectIcon;

	public void setSeclect(){
		foreach (EventTab tab in eventGroup.tabs) {
			tab.setSelectIcon(tab == this);
		}
		eventGroup.setTab(tabIndex);
	}

	public void setSelectIcon(bool select){
		selectIcon.SetActive(select);
	}

	void On_Click(){
		setSeclect();
	}
}
