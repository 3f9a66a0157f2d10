/*
 * A god already placed in the edited deck can be dragged while editCard is 2. Releasing it more
 * than 100 units from its start position removes it; a shorter drag snaps it back. A tap removes
 * it when editCard is 2 and otherwise shows the god, and a long tap shows it when no GodView
 * exists. While EditDeckScreen is destroying, drag and tap do nothing.
 */
using UnityEngine;

public class DragDisGod : MonoBehaviour {
	
	void OnEnable()
	{
		EasyTouch.On_SimpleTap += On_SimpleTap;
		EasyTouch.On_LongTap += On_LongTap;
		EasyTouch.On_DragStart += On_DragStart;
		EasyTouch.On_Drag += On_Drag;
		EasyTouch.On_DragEnd += On_DragEnd;
	}
	
	void OnDisable(){
		UnsubscribeEvent();
	}
	
	void OnDestroy(){
		UnsubscribeEvent();
	}
	
	void UnsubscribeEvent(){
		EasyTouch.On_SimpleTap -= On_SimpleTap;
		EasyTouch.On_LongTap -= On_LongTap;
		EasyTouch.On_DragStart -= On_DragStart;
		EasyTouch.On_Drag -= On_Drag;
		EasyTouch.On_DragEnd -= On_DragEnd;
	}
	
	// Use this for initialization
	void Start () {
		// Unlike DragDisCard, the start is kept in local coordinates. The release check and the
		// snap-back both use localPosition.
		dragStartGod = transform.localPosition;
	}
	
	private Vector3 dragOffset;
	private Vector3 dragStartGod;	
	
	void On_DragStart(Gesture gesture){
		if (gesture.pickObject == gameObject) {
			Vector3 pickWorldPoint = gesture.GetTouchToWordlPoint(5f);
			dragOffset = pickWorldPoint - transform.position;
		}
	}
	
	void On_Drag(Gesture gesture){
		if(EditDeckScreen.Instance.isDestroying) return;
		// The god can be dragged only in edit mode 2, while DragDisCard has no mode check for
		// dragging.
		if(EditDeckScreen.Instance.editCard != 2) return;
		
		if (gesture.pickObject == gameObject) {
			Vector3 pickWorldPoint = gesture.GetTouchToWordlPoint(5f);
			pickWorldPoint -= dragOffset;
			// Dragging sets the world position with z pinned to 700, but the release check below
			// reads localPosition.
			pickWorldPoint.z = 700;
			transform.position = pickWorldPoint;
		}
	}
	
	void On_DragEnd(Gesture gesture){
		if(EditDeckScreen.Instance.isDestroying) return;
		if(EditDeckScreen.Instance.editCard != 2) return;
		
		if (gesture.pickObject == gameObject) {
			// The 100 threshold is measured in the parent's local units, and z is ignored.
			if(Vector2.Distance(transform.localPosition, dragStartGod) > 100){
				EditDeckScreen.Instance.RemoveGodInEdit(GetComponent<GodGame>());
			}
			else{
				transform.localPosition = dragStartGod;
			}
		}
	}
	
	void On_SimpleTap(Gesture gesture){
		if(EditDeckScreen.Instance.isDestroying) return;
		
		if (gesture.pickObject == gameObject) {
			// Outside mode 2, a tap shows the god instead of removing it.
			if(EditDeckScreen.Instance.editCard != 2){
				GetComponent<GodGame>().ShowGod();
			}
			else{
				EditDeckScreen.Instance.RemoveGodInEdit(GetComponent<GodGame>());
			}
		}
	}
	
	void On_LongTap(Gesture gesture){
		if (gesture.pickObject == gameObject) {
			// A long tap while a GodView exists does nothing.
			if(GodView.Instance == null){
				GetComponent<GodGame>().ShowGod();
			}
		}
	}
	
	
}
