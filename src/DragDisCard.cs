/*
 * A card already placed in the edited deck can be dragged freely. Releasing it more than 100 units
 * from its position at Start removes it from the deck; a shorter drag snaps it back. A tap removes
 * it only when editCard is 1, and a long tap shows its details. While EditDeckScreen is
 * destroying, dragging, release and tap do nothing, but drag start and long tap still run.
 */
using UnityEngine;

public class DragDisCard : MonoBehaviour {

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
		// World position captured once. It is the snap-back target and the origin for the removal
		// distance.
		dragStartCard = transform.position;
	}
	
	private Vector3 dragOffset;
	private Vector3 dragStartCard;	

	void On_DragStart(Gesture gesture){
		if (gesture.pickObject == gameObject) {
			Vector3 pickWorldPoint = gesture.GetTouchToWordlPoint(5f);
			// Drag start is not gated, so the offset is refreshed even while destroying.
			dragOffset = pickWorldPoint - transform.position;
		}
	}
	
	void On_Drag(Gesture gesture){
		if(EditDeckScreen.Instance.isDestroying) return;
		if (gesture.pickObject == gameObject) {
			Vector3 pickWorldPoint = gesture.GetTouchToWordlPoint(5f);
			pickWorldPoint -= dragOffset;
			// z is pinned to 700 while dragging, whatever the touch depth.
			pickWorldPoint.z = 700;
			transform.position = pickWorldPoint;
		}
	}
	
	void On_DragEnd(Gesture gesture){
		if(EditDeckScreen.Instance.isDestroying) return; 
		if (gesture.pickObject == gameObject) {
			// Converting to Vector2 drops z, so only x and y count. For example, 60 right and 90
			// down gives about 108, which removes the card.
			if(Vector2.Distance(transform.position, dragStartCard) > 100){
				EditDeckScreen.Instance.RemoveCardInEdit(GetComponent<CardGame>());
			}
			else{
				transform.position = dragStartCard;
			}
		}
	}

	void On_SimpleTap(Gesture gesture){
		if(EditDeckScreen.Instance.isDestroying) return;
		if(EditDeckScreen.Instance.editCard != 1) return;
		
		if (gesture.pickObject == gameObject) {
			EditDeckScreen.Instance.RemoveCardInEdit(GetComponent<CardGame>());
		}
	}
	
	void On_LongTap(Gesture gesture){
		if (gesture.pickObject == gameObject) {
			if(CardView.Instance == null){
				GetComponent<CardGame>().ShowCardAddBuffEditDeckScreen();
			}
		}
	}
	
	
}
