/*
 * Lets the user swipe pages by dragging this object: its parent follows the touch along x, and on
 * release CampaignScreen is asked for the next page, the previous page or to hold, based on how
 * far the parent moved. All drag handlers do nothing while GameData's stopTouch is set. A tap on
 * the object calls GoToCampaign on an attached MapGame, if one exists.
 */
using UnityEngine;

public class DragPage : MonoBehaviour {
		
	/// <summary>
	/// Parent x when the drag began, used at release to measure the net move.
	/// </summary>
	float startx;
	float dragOffsetX;

	void OnEnable () {
				
		EasyTouch.On_Drag += On_Drag;
		EasyTouch.On_DragStart += On_DragStart;
		EasyTouch.On_DragEnd += On_DragEnd;
		EasyTouch.On_SimpleTap += On_Tap;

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
		EasyTouch.On_SimpleTap -= On_Tap;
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
			Vector3 pt  = gesture.GetTouchToWordlPoint(5f);
			// Keeps the grabbed point under the finger, so the parent does not jump.
			dragOffsetX = pt.x - transform.parent.position.x;
			
			startx = transform.parent.position.x;
			
		}
		
	}
	
	
	/// <summary>
	/// Raises the drag event.
	/// </summary>
	/// <param name="gesture">Gesture.</param>
	private void On_Drag( Gesture gesture){
				
		if( GameData.Instance.stopTouch ){
			return;
		}
		// Filter the action on the object
		if (gesture.pickObject == gameObject ) {
			
			Vector3 pt  = gesture.GetTouchToWordlPoint(5f);
			Vector3 pos = transform.parent.position;
			
			// Example: touch at 30 with parent at 10 gives offset 20, so a touch at 80 puts the
			// parent at 60.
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
			
			// A net move past 100 units left goes to the next page, past 100 right to the previous
			// one, and anything in between holds.
			if( transform.parent.position.x - startx < -100f ){
				CampaignScreen.Instance.NextPage();
			}
			else if( transform.parent.position.x-startx > 100f ){
				CampaignScreen.Instance.PreviewPage();
			}
			else{
				CampaignScreen.Instance.HoldPage();
			}

		}
		
	}

	private void On_Tap(Gesture gesture){
				
		if (gesture.pickObject == gameObject ) {
						
			MapGame mapGame = GetComponent<MapGame>();

			if( mapGame != null ){
				GetComponent<MapGame>().GoToCampaign(  );
			}

		}
	}
}
