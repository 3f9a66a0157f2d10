/*
 * Dragging this object slides its parent along x to page through clan items. On release, a parent
 * beyond world x ±200 asks ClanScreen for the next or previous page. The parent then returns to
 * local (0,5,0) either way. A tap opens the campaign through an attached MapGame, if there is one.
 */
using UnityEngine;

public class DragItemClan : MonoBehaviour {
	
	void OnEnable()
	{
		EasyTouch.On_Drag += On_Drag;
		EasyTouch.On_DragStart += On_DragStart;
		EasyTouch.On_DragEnd += On_DragEnd;
		EasyTouch.On_SimpleTap += On_SimpleTap;
	}
	
	void OnDisable(){
		UnsubscribeEvent();
	}
	
	void OnDestroy(){
		UnsubscribeEvent();
	}
	
	void UnsubscribeEvent(){
		EasyTouch.On_Drag -= On_Drag;
		EasyTouch.On_DragStart -= On_DragStart;
		EasyTouch.On_DragEnd -= On_DragEnd;
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}
	
	// Use this for initialization
	void Start () {

	}

	private float dragOffsetX;
	
	void On_DragStart(Gesture gesture){
		if (gesture.pickObject == gameObject) {
			Vector3 pickWorldPoint = gesture.GetTouchToWordlPoint(5f);
			// The offset is taken from the parent, since the parent is what moves.
			dragOffsetX = pickWorldPoint.x - transform.parent.position.x;
		}	
	}
	
	void On_Drag(Gesture gesture){
		if (gesture.pickObject == gameObject) {
			Vector3 pickWorldPoint = gesture.GetTouchToWordlPoint(5f);
			Vector3 positionTmp = transform.parent.position;
			positionTmp.x = pickWorldPoint.x - dragOffsetX;
			transform.parent.position = positionTmp;
			Debug.Log(gesture.swipe+" / distance :"+positionTmp.x);
		}
	}
	
	void On_DragEnd(Gesture gesture){
		if (gesture.pickObject == gameObject) {
			// The test reads absolute world x, not distance from the drag start. For example, a
			// parent released at -250 calls NextItemPage, while one at 150 only resets.
			if(transform.parent.position.x < -200){
				ClanScreen.Instance.NextItemPage();
			}
			else if(transform.parent.position.x > 200){
				ClanScreen.Instance.PreviewItemPage();
			}
			// This reset runs after every release, including one that turned the page.
			transform.parent.localPosition = new Vector3(0,5,0);
		}
	}

	void On_SimpleTap(Gesture gesture){
		if (gesture.pickObject == gameObject) {
			MapGame mapGame = GetComponent<MapGame>();
			// Without a MapGame the tap does nothing.
			if(mapGame != null)
				GetComponent<MapGame>().GoToCampaign();
		}
	}
}
