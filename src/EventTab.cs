using UnityEngine;

/// <summary>A tab of the events window: a tap opens its tab of the window.</summary>
public class EventTab : MonoBehaviour {
	/// <summary>The tab of the window this one opens: its place in the window's tabs, from 1.</summary>
	public int tabIndex { get { return System.Array.IndexOf(eventGroup.tabs, this) + 1; } }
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
