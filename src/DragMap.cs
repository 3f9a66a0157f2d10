using UnityEngine;

/// <summary>
/// Campaign drag.
/// </summary>
public class DragMap : MonoBehaviour {

	/// <summary>
	/// Horizontal offset between the touch point and the parent at drag start, so the parent
	/// follows the finger without jumping to it.
	/// </summary>
	float dragOffsetX;

	void OnEnable () {
				
		// Handlers are static events; every OnEnable must be balanced by the removal in OnDisable
		// or a handler fires twice.
		EasyTouch.On_Drag += On_Drag;
		EasyTouch.On_DragStart += On_DragStart;
		EasyTouch.On_DragEnd += On_DragEnd;


	}
	
	void OnDisable () {
		UnregisterEasyTouchEvents();
	}
	
	void OnDestroy()
	{
		UnregisterEasyTouchEvents();
	}
	
	void UnregisterEasyTouchEvents()
	{
		EasyTouch.On_Drag -= On_Drag;
		EasyTouch.On_DragStart -= On_DragStart;
		EasyTouch.On_DragEnd -= On_DragEnd;
	}

	void Start()
	{

	}

	/// <summary>
	/// Raises the drag start event.
	/// </summary>
	/// <param name="gesture">Gesture.</param>
	private void On_DragStart( Gesture gesture){
		
		if( GameData.Instance.stopTouch){
			return;
		}



		
		// Filter the action on the object
		if (gesture.pickObject == gameObject ) {
			// 5f is the depth used to project the touch; drag start and drag must use the same
			// value or the offset is wrong.
			Vector3 pt = gesture.GetTouchToWordlPoint(5f);
			dragOffsetX = pt.x - transform.parent.position.x;
		}
		
	}
	
	
	/// <summary>
	/// Raises the drag event.
	/// </summary>
	/// <param name="gesture">Gesture.</param>
	private void On_Drag( Gesture gesture){
				
		if( GameData.Instance.stopTouch){
			return;
		}
		// Filter the action on the object
		if (gesture.pickObject == gameObject ) {
			
			Vector3 pt = gesture.GetTouchToWordlPoint(5f);

			Vector3 pos = transform.parent.position;
			pos.x = pt.x - dragOffsetX;

			transform.parent.position = pos;

			Debug.Log( gesture.swipe.ToString() + " / distance :" + pos.x );
		}
	}

	private void On_DragEnd( Gesture  gesture){
				
		if( GameData.Instance.stopTouch){
			return;
		}
		// Filter the action on the object
		if (gesture.pickObject == gameObject ) {
			
			// Beyond 200 world units left shows the next campaign, beyond 200 right the previous
			// one; in between nothing changes.
			if( transform.parent.position.x < -200f ){
				CampaignScreen.Instance.NextCampaign();
			}
			else if( transform.parent.position.x > 200f ){
				CampaignScreen.Instance.PreviewCampaign();
			}
			
			// Always snaps back to the rest position, whether or not the campaign changed.
			transform.parent.localPosition = new Vector3( 0,45,0);
		}
		
	}

}
