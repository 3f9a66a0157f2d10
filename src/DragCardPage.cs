/*
 * A card in a paged list on the upgrade or deck-editing screen listens to the global EasyTouch
 * gestures. Dragging it slides the screen's three list transforms together along x, and releasing
 * it chooses the next page, the previous page or a return to the start positions. The static
 * currentID binds a drag to the card that started it: On_DragStart sets it, On_Drag and On_DragEnd
 * act only while it matches, and On_DragEnd clears it. The static isScroll blocks all three drag
 * handlers, but not taps. Taps pick or unpick the card, long taps open a card view, and an
 * optional toggle reports destroy choices.
 */
using UnityEngine;

public class DragCardPage : MonoBehaviour {

	/// <summary>
	/// Shared by every DragCardPage and not by DragGodPage. It is -1 between drags and holds the id
	/// of the dragged card in between.
	/// </summary>
	public static int currentID = -1;

	void OnEnable()
	{
		// These are static events, so every enabled card receives every gesture on screen; each
		// handler therefore checks gesture.pickObject before acting.
		EasyTouch.On_Drag += On_Drag;
		EasyTouch.On_DragStart += On_DragStart;
		EasyTouch.On_DragEnd += On_DragEnd;
		EasyTouch.On_SimpleTap += On_SimpleTap;
		EasyTouch.On_LongTap += On_LongTap;
	}

	/// <summary>
	/// OnDisable and OnDestroy both unsubscribe. Otherwise the static events would keep calling
	/// handlers on disabled or destroyed cards. Removing a handler that is already gone leaves the
	/// event unchanged, so running both is harmless.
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
	/// The world positions of the three lists at drag start. On_DragEnd measures the swipe from
	/// pos1 and derives every paging target from these.
	/// </summary>
	private Vector3 pos1;
	private Vector3 pos2;
	private Vector3 pos3;
	
	/// <summary>
	/// The distance from the touch point to each list at drag start, so the lists keep their place
	/// under the finger rather than jumping to it.
	/// </summary>
	private Vector3 dragOffset1;
	private Vector3 dragOffset2;
	private Vector3 dragOffset3;
	
	private Vector3 dragOffset;
	private Vector3 cachePos;

	public tk2dUIToggleButton radio;
	/// <summary>
	/// Static, so a single flag set elsewhere disables dragging on every card at once.
	/// </summary>
	public static bool isScroll;

	CardGame card;

	// Use this for initialization
	void Start () {
		// AddRadioButton reloads this field if it runs before Start.
		card = GetComponent<CardGame> ();
	}

	/// <summary>
	/// Gray cards get no toggle. The toggle is parented to the card at local (50,80,-10), and each
	/// toggle sends ChoiceCardToDestroy to this object by name, so renaming that method cuts the
	/// link.
	/// </summary>
	public void AddRadioButton(tk2dUIToggleButton radioButtonPrefab, bool active){
		if (card == null) 
			card = GetComponent<CardGame>();
		if(card.isGray) return;
		radio = Instantiate (radioButtonPrefab) as tk2dUIToggleButton;
		radio.transform.parent = transform;
		radio.transform.localPosition = new Vector3(50,80,-10);
		radio.gameObject.SetActive (active);
		radio.SendMessageTarget = this.gameObject;
		radio.SendMessageOnToggleMethodName = "ChoiceCardToDestroy";
	}

	public void RemoveRadio(){
		// Call only after AddRadioButton has created a toggle.
		Destroy (radio.gameObject);
		radio = null;
	}

	void On_DragStart(Gesture gesture){
		if (isScroll)  
			return;
		if (gesture.pickObject == gameObject) {
			currentID = card.card.id;
			Vector3 pickWorldPoint = gesture.GetTouchToWordlPoint(5f);
			// The screen is chosen by comparing strings. On any other screen no list offsets are
			// stored, and the later handlers move nothing.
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
		// This requires the currentID match. A drag that started while isScroll was true never set
		// currentID, so it moves nothing here.
		if (gesture.pickObject == gameObject && currentID == card.card.id) {
			Vector3 pickWorldPoint = gesture.GetTouchToWordlPoint(5f);
			
			if(LockScene.currentScreen.Equals("UpgradeItemScreen")){
				Vector3 position1 = UpgradeItemScreen.Instance.listCard1Transform.position;
				// Only x follows the finger. For example, if the touch starts at x 300 with list 1
				// at 100, dragOffset1.x is 200, and a touch at 250 puts list 1 at 50.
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
		if (gesture.pickObject == gameObject &&  currentID == card.card.id) {
			// The id is cleared before paging starts, so a later drag needs a fresh On_DragStart.
			currentID = -1;
			
			if(LockScene.currentScreen.Equals("UpgradeItemScreen")){
				// For example, with 10 entries (10-1)/4 is 2, so the last page index is 2. If list
				// 1 ends more than 100 left of pos1 and a later page exists, the lists go 541 left
				// of their start (pos1.x 0 gives -541). A move of more than 100 right, when not on
				// page 0, goes 541 right. Anything else holds the start positions.
				if(UpgradeItemScreen.Instance.pageCard < (UpgradeItemScreen.Instance.listCardOrder.Count-1)/4 && UpgradeItemScreen.Instance.listCard1Transform.position.x - pos1.x < -100){
					StartCoroutine(UpgradeItemScreen.Instance.NextPageCard(pos1.x - 541,pos2.x - 541,pos3.x - 541));
				}
				else if(UpgradeItemScreen.Instance.pageCard > 0 && UpgradeItemScreen.Instance.listCard1Transform.position.x - pos1.x > 100){
					StartCoroutine(UpgradeItemScreen.Instance.PrePageCard(pos1.x + 541,pos2.x + 541,pos3.x + 541));
				}
				else{
					StartCoroutine(UpgradeItemScreen.Instance.HoldPageCard(pos1.x,pos2.x,pos3.x));
				}
			}
			else if(LockScene.currentScreen.Equals("EditDeckScreen")){
				// The same rule as the upgrade screen, but with a divisor of 5 and a page step of
				// 800.
				if(EditDeckScreen.Instance.pageCard < (EditDeckScreen.Instance.listCardOrder.Count-1)/5 && EditDeckScreen.Instance.listCard1Transform.position.x - pos1.x < -100){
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
				// Tab 1 picks a card to upgrade. Tab 2 fills two slots in order. A card whose code
				// matches slot 1 clears both slots, and one matching slot 2 clears only that slot.
				// Any other card fills an empty slot 2 or replaces its occupant.
				if(UpgradeItemScreen.Instance.tabGroup.SelectedIndex == 1){
					UpgradeItemScreen.Instance.ChoiceCardToUpgrade(card);
				}
				else if(UpgradeItemScreen.Instance.tabGroup.SelectedIndex == 2){
					if(UpgradeItemScreen.Instance.cardChoice1 == null){
						UpgradeItemScreen.Instance.ChoiCardToCreate1(card);
					}
					else{
						// Matching is by card code and not by id, so a different copy with the
						// same code also counts as the same card.
						if(UpgradeItemScreen.Instance.cardCurrent1.card.code == card.card.code){
							UpgradeItemScreen.Instance.UndoChoice1();
							if(UpgradeItemScreen.Instance.cardChoice2 != null){
								UpgradeItemScreen.Instance.UndoChoice2();
							}
						}
						else{
							if(UpgradeItemScreen.Instance.cardChoice2 == null){
								UpgradeItemScreen.Instance.ChoiCardToCreate2(card);
							}
							else{
								if(UpgradeItemScreen.Instance.cardCurrent2.card.code == card.card.code){
									UpgradeItemScreen.Instance.UndoChoice2();
								}
								else{
									UpgradeItemScreen.Instance.UndoChoice2();
									UpgradeItemScreen.Instance.ChoiCardToCreate2(card);
								}		
							}
						}	
					}
				}
			}
			
			else if(LockScene.currentScreen.Equals("EditDeckScreen")){
				if(!EditDeckScreen.Instance.isDestroying){
					CardGame[] cards = EditDeckScreen.Instance.listCardGameInCurrentDeckPart2;
					// A card that is not gray goes into the first empty slot below deckLimit, and
					// nothing happens if all slots are full. A gray card is removed only if some
					// slot holds a card with its id.
					if(!card.isGray){
						for(int i = 0; i < EditDeckScreen.deckLimit;++i){
							if(cards[i] == null){
								EditDeckScreen.Instance.ChoiceCardUpdate(i,card);
								break;
							}
						}
					}
					else{
						for(int i = 0; i < EditDeckScreen.deckLimit;++i){
							if(cards[i] != null && cards[i].card.id == card.card.id){
								EditDeckScreen.Instance.RemoveCardInEdit(card);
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
			// A long tap while a CardView exists does nothing.
			if(CardView.Instance == null){
				card.ShowCard(true);
			}
		}
	}

	void ChoiceCardToDestroy(){
		// The toggle's current IsOn state is passed along with the card id.
		EditDeckScreen.Instance.ChoiceCardOrGodToDestroy(card.card.id,radio.IsOn);
	}
}
