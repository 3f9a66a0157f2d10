/*
 * A god in a paged list on the upgrade or deck-editing screen follows the same drag scheme as
 * cards. Dragging slides the three list transforms along x, and releasing it pages forward, pages
 * back or returns to the start positions. Its own static currentID, keyed by deckGod.id, binds
 * each drag to the god that started it, and its own isScroll blocks dragging. On the edit screen,
 * paging counts listGodOrder but calls the card paging coroutines. Taps fill or clear god
 * selection slots on either screen, long taps show the god, and an optional toggle reports destroy
 * choices.
 */
using UnityEngine;

public class DragGodPage : MonoBehaviour {

	/// <summary>
	/// This is separate from DragCardPage.currentID, so card and god drags do not block each other.
	/// It is -1 between drags.
	/// </summary>
	public static int currentID = -1;

	void OnEnable()
	{
		// Static events reach every enabled god, which is why each handler compares pickObject.
		EasyTouch.On_Drag += On_Drag;
		EasyTouch.On_DragStart += On_DragStart;
		EasyTouch.On_DragEnd += On_DragEnd;
		EasyTouch.On_SimpleTap += On_SimpleTap;
		EasyTouch.On_LongTap += On_LongTap;
	}
	
	/// <summary>
	/// Unsubscribing in both callbacks stops static events from reaching disabled or destroyed
	/// objects. A repeated removal changes nothing.
	/// </summary>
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
		EasyTouch.On_LongTap -= On_LongTap;
	}
	
	/// <summary>
	/// Start positions of the three lists. They are the origin for the swipe distance and the base
	/// for the paging targets.
	/// </summary>
	private Vector3 pos1;
	private Vector3 pos2;
	private Vector3 pos3;
	
	private Vector3 dragOffset1;
	private Vector3 dragOffset2;
	private Vector3 dragOffset3;
	
	private Vector3 dragOffset;
	private Vector3 cachePos;

	public tk2dUIToggleButton radio;
	/// <summary>
	/// This flag is shared by every DragGodPage, separate from DragCardPage.isScroll.
	/// </summary>
	public static bool isScroll;
	GodGame godGame;
	// Use this for initialization
	void Start () {
		// AddRadioButton reloads this if it runs first.
		godGame = GetComponent<GodGame> ();
	}

	public void AddRadioButton(tk2dUIToggleButton radioButtonPrefab, bool active){
		if (godGame == null) 
			godGame = GetComponent<GodGame>();
		// Gray gods get no toggle. ChoiceGodToDestroy is bound by name as the toggle's message
		// target.
		if(godGame.isGray) return;
		radio = Instantiate (radioButtonPrefab) as tk2dUIToggleButton;
		radio.transform.parent = transform;
		radio.transform.localPosition = new Vector3(50,80,-10);
		radio.gameObject.SetActive (active);
		radio.SendMessageTarget = this.gameObject;
		radio.SendMessageOnToggleMethodName = "ChoiceGodToDestroy";
	}

	public void RemoveRadio(){
		// Expects a toggle made by AddRadioButton.
		Destroy (radio.gameObject);
		radio = null;
	}

	void On_DragStart(Gesture gesture){
		if (isScroll)  
			return;
		if (gesture.pickObject == gameObject) {
			// Identified by deckGod.id, the same id used by the later match checks.
			currentID = godGame.deckGod.id;
			Vector3 pickWorldPoint = gesture.GetTouchToWordlPoint(5f);
			if(LockScene.currentScreen.Equals("UpgradeItemScreen")){
				dragOffset1 = pickWorldPoint - UpgradeItemScreen.Instance.listCard1Transform.position;
				pos1 = UpgradeItemScreen.Instance.listCard1Transform.position;
				
				dragOffset2 = pickWorldPoint - UpgradeItemScreen.Instance.listCard2Transform.position;
				pos2 = UpgradeItemScreen.Instance.listCard2Transform.position;
				
				dragOffset3 = pickWorldPoint - UpgradeItemScreen.Instance.listCard3Transform.position;
				pos3 = UpgradeItemScreen.Instance.listCard3Transform.position;
			}
			else if(LockScene.currentScreen.Equals("EditDeckScreen")){
				dragOffset1 = pickWorldPoint - EditDeckScreen.Instance.listCard1Transform.position;
				pos1 = EditDeckScreen.Instance.listCard1Transform.position;
				
				dragOffset2 = pickWorldPoint - EditDeckScreen.Instance.listCard2Transform.position;
				pos2 = EditDeckScreen.Instance.listCard2Transform.position;
				
				dragOffset3 = pickWorldPoint - EditDeckScreen.Instance.listCard3Transform.position;
				pos3 = EditDeckScreen.Instance.listCard3Transform.position;
			}
			
			dragOffset = pickWorldPoint - transform.position;
			cachePos = transform.position;
		}	
	}
	
	void On_Drag(Gesture gesture){
		if (isScroll) 
			return;
		// Without a matching currentID from On_DragStart, this drag moves nothing.
		if (gesture.pickObject == gameObject && currentID == godGame.deckGod.id) {
			Vector3 pickWorldPoint = gesture.GetTouchToWordlPoint(5f);
			if(LockScene.currentScreen.Equals("UpgradeItemScreen")){
				Vector3 position1 = UpgradeItemScreen.Instance.listCard1Transform.position;
				position1.x = pickWorldPoint.x - dragOffset1.x;
				UpgradeItemScreen.Instance.listCard1Transform.position = position1;
				
				Vector3 position2 = UpgradeItemScreen.Instance.listCard2Transform.position;
				position2.x = pickWorldPoint.x - dragOffset2.x;
				UpgradeItemScreen.Instance.listCard2Transform.position = position2;
				
				Vector3 position3 = UpgradeItemScreen.Instance.listCard3Transform.position;
				position3.x = pickWorldPoint.x - dragOffset3.x;
				UpgradeItemScreen.Instance.listCard3Transform.position = position3;
			}
			else if(LockScene.currentScreen.Equals("EditDeckScreen")){
				Vector3 position1 = EditDeckScreen.Instance.listCard1Transform.position;
				position1.x = pickWorldPoint.x - dragOffset1.x;
				EditDeckScreen.Instance.listCard1Transform.position = position1;
				
				Vector3 position2 = EditDeckScreen.Instance.listCard2Transform.position;
				position2.x = pickWorldPoint.x - dragOffset2.x;
				EditDeckScreen.Instance.listCard2Transform.position = position2;
				
				Vector3 position3 = EditDeckScreen.Instance.listCard3Transform.position;
				position3.x = pickWorldPoint.x - dragOffset3.x;
				EditDeckScreen.Instance.listCard3Transform.position = position3;
			}
		}
	}
	
	void On_DragEnd(Gesture gesture){
		if (isScroll) 
			return;
		if (gesture.pickObject == gameObject && currentID == godGame.deckGod.id) {
			// Cleared before any paging coroutine starts.
			currentID = -1;
			
			if(LockScene.currentScreen.Equals("UpgradeItemScreen")){
				// For example, with 9 gods (9-1)/4 is 2, so pages 0 to 2 exist. Moving list 1 more
				// than 100 left of pos1 on page 0 targets pos1.x - 541. Moving it more than 100
				// right on page 1 targets +541. Otherwise the lists hold their start positions.
				if(UpgradeItemScreen.Instance.pageCard < (UpgradeItemScreen.Instance.listGodOrder.Count-1)/4 && UpgradeItemScreen.Instance.listCard1Transform.position.x - pos1.x < -100){
					StartCoroutine(UpgradeItemScreen.Instance.NextPageGod(pos1.x - 541,pos2.x - 541,pos3.x - 541));
				}
				else if(UpgradeItemScreen.Instance.pageCard > 0 && UpgradeItemScreen.Instance.listCard1Transform.position.x - pos1.x > 100){
					StartCoroutine(UpgradeItemScreen.Instance.PrePageGod(pos1.x + 541,pos2.x + 541,pos3.x + 541));
				}
				else{
					StartCoroutine(UpgradeItemScreen.Instance.HoldPageGod(pos1.x,pos2.x,pos3.x));
				}
			}
			else if(LockScene.currentScreen.Equals("EditDeckScreen")){
				// This counts gods with a divisor of 5 and an 800 step, but it runs the card
				// paging coroutines.
				if(EditDeckScreen.Instance.pageCard < (EditDeckScreen.Instance.listGodOrder.Count-1)/5 && EditDeckScreen.Instance.listCard1Transform.position.x - pos1.x < -100){
					StartCoroutine(EditDeckScreen.Instance.NextPageCard(pos1.x - 800,pos2.x - 800,pos3.x - 800));
				}
				else if(EditDeckScreen.Instance.pageCard > 0 && EditDeckScreen.Instance.listCard1Transform.position.x - pos1.x > 100){
					StartCoroutine(EditDeckScreen.Instance.PrePageCard(pos1.x + 800,pos2.x + 800,pos3.x + 800));
				}
				else{
					StartCoroutine(EditDeckScreen.Instance.HoldPageCard(pos1.x,pos2.x,pos3.x));
				}
			}
		}
	}

	void On_SimpleTap(Gesture gesture){
		if (gesture.pickObject == gameObject) {
			if(LockScene.currentScreen.Equals("UpgradeItemScreen")){
				// Tapping a gray god clears the first of the three slots that holds its id and
				// then stops. A god that is not gray fills the first empty slot, and nothing
				// happens when all three are full.
				if(godGame.isGray){
					if(UpgradeItemScreen.Instance.godChoice1 != null){
						if(godGame.deckGod.id == UpgradeItemScreen.Instance.godChoice1.deckGod.id){
							UpgradeItemScreen.Instance.UndoChoiceGod1();
							return;
						}
					}
					if(UpgradeItemScreen.Instance.godChoice2 != null){
						if(godGame.deckGod.id == UpgradeItemScreen.Instance.godChoice2.deckGod.id){
							UpgradeItemScreen.Instance.UndoChoiceGod2();
							return;
						}
					}
					if(UpgradeItemScreen.Instance.godChoice3 != null){
						if(godGame.deckGod.id == UpgradeItemScreen.Instance.godChoice3.deckGod.id){
							UpgradeItemScreen.Instance.UndoChoiceGod3();
						}
					}
				}
				else{
					if(UpgradeItemScreen.Instance.godChoice1 == null){
						UpgradeItemScreen.Instance.ChoiGodToCreate1(godGame);
					}
					else if(UpgradeItemScreen.Instance.godChoice2 == null){
						UpgradeItemScreen.Instance.ChoiGodToCreate2(godGame);
					}
					else if(UpgradeItemScreen.Instance.godChoice3 == null){
						UpgradeItemScreen.Instance.ChoiGodToCreate3(godGame);
					}
				}
			}
			else if(LockScene.currentScreen.Equals("EditDeckScreen")){
				if(!EditDeckScreen.Instance.isDestroying){
					GodGame[] gods = EditDeckScreen.Instance.listGodGameInCurrentDeckPart1;
					// The god goes into the first empty slot below godLimit, or nothing happens
					// when the slots are full. A gray god is removed only if a slot holds its id.
					if(!godGame.isGray){
						for(int i = 0; i < EditDeckScreen.godLimit;++i){
							if(gods[i] == null){
								EditDeckScreen.Instance.ChoiceGodUpdate(i,godGame);
								break;
							}
						}
					}
					else{
						for(int i = 0; i < EditDeckScreen.godLimit;++i){
							if(gods[i] != null && gods[i].deckGod.id == godGame.deckGod.id){
								EditDeckScreen.Instance.RemoveGodInEdit(godGame);
								break;
							}
						}
					}
				}
			}
		}
	}

	void On_LongTap(Gesture gesture){
		if (gesture.pickObject == gameObject) {
			// A long tap while a GodView exists does nothing.
			if(GodView.Instance == null){
				godGame.ShowGod();
			}
		}
	}

	void ChoiceGodToDestroy(){
		// This passes the god's deck id with the toggle's IsOn state to the same destroy-choice
		// method that cards use.
		EditDeckScreen.Instance.ChoiceCardOrGodToDestroy(godGame.deckGod.id,radio.IsOn);
	}
}
