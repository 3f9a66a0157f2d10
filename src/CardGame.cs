using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CardGame : MonoBehaviour {
	/// <summary>
	/// Zone codes kept in STATUS; positive codes are match zones and negative codes are display
	/// states on the deck, shop and upgrade screens.
	/// </summary>
	public static int CARD_ON_HAND = 1;
	public static int CARD_ON_PRE_TABLE = 2;
	public static int CARD_ON_TABLE = 3;
	public static int CARD_ON_GRAVE = 4;
	/// <summary>
	/// Has no initializer, so it holds 0, and STATUS starts out at 0 for every new card.
	/// </summary>
	public static int CARD_ON_CASE;
	public static int CARD_ON_SHOW_1 = -1;
	public static int CARD_ON_SHOW_2 = -2;
	public static int CARD_ON_SHOW_SHOP = -3;
	public static int CARD_CREATE_1 = -4;
	public static int CARD_CREATE_2 = -5;
	public static int CARD_CREATE_SUCCESS = -6;
	
	/// <summary>
	/// Current zone; On_SimpleTap, the position resets and most match coroutines branch on it, so
	/// it must be set before the card is re-laid out.
	/// </summary>
	public int STATUS = CardGame.CARD_ON_CASE;
	public bool playerCard = true;
	/// <summary>
	/// Baseline attack and health; the label colours compare against them and revival or return to
	/// hand resets the card's values to them.
	/// </summary>
	public int ATstart = 100;
	public int HPstart = 150;
	
	public SpriteRenderer open;
	Material defaultMaterial;
	public Material grayMaterial;
	public GameObject choice;
	public GameObject choicePrefab;
	
	public tk2dTextMesh atLabel;
	public tk2dTextMesh hpLabel;
	
	public tk2dTextMesh turnLabel;
	public tk2dTextMesh costLabel;
	public GameObject[] stars;
	public GameObject damEffectPrefab;
	public tk2dSprite khung;
	public tk2dSprite choiceKhung;
	
	public tk2dTextMesh levelLabel;
	public tk2dTextMesh nameLabel;
	/// <summary>
	/// On the original hand card, the clone placed on the table while a play is pending; UndoToHand
	/// and DestroyPreCard remove it and set this back to null.
	/// </summary>
	public CardGame preCard;
	
	public GameObject sandClock;
	/// <summary>
	/// Card picture loaded once from the asset bundle by baseId and reused for every later sprite
	/// rebuild.
	/// </summary>
	Texture2D itemTexture;
	
	public int race;
	public int starCount;
	/// <summary>
	/// Persistent status effects attached to this card, looked up by SkillGame.ID so one skill id
	/// gives at most one entry.
	/// </summary>
	List<SkillGame> effectList = new List<SkillGame >();
	public Card card;
	
	/// <summary>
	/// One reusable effect object for one-shot hits and skills; created on first use, then only
	/// reactivated.
	/// </summary>
	SkillGame skillGameShow = null;
	public CardView cardViewPrefab;
	
	/// <summary>
	/// Crop of the card picture, in pixels, used for the small view; set by ShowSmall(CardBase) or
	/// copied from another card.
	/// </summary>
	Rect midRect = new Rect();
	
	public GameObject InfoCardPrefab;
	
	#region CARD
		/// <summary>
		/// Subscribes to taps while enabled; OnDisable and OnDestroy both unsubscribe, and removing
		/// a handler that is not subscribed does nothing, so the double removal is harmless.
		/// </summary>
		void OnEnable()
		{
			EasyTouch.On_SimpleTap += On_SimpleTap;
		}
	
		void OnDisable()
		{
			UnsubscribeEvent();
		}
	
		void OnDestroy()
		{
			UnsubscribeEvent();	
		}
	
		void UnsubscribeEvent()
		{
			EasyTouch.On_SimpleTap -= On_SimpleTap;
		}
	
		/// <summary>
		/// Re-lays this card at its current slot. On the table the slot is x = -380 + 140 * index
		/// in the container's local space, so index 2 gives x -100, on row y -100 for the player or
		/// 105 for the enemy. In hand the slot comes from the position list. The 0.15 s wait lets
		/// callers yield until the tween is done.
		/// </summary>
		public IEnumerator ResetPosition()
		{
			if( STATUS == CardGame.CARD_ON_PRE_TABLE || STATUS == CardGame.CARD_ON_TABLE)
			{
				int index = 0;
				int rowY = 0;
				if (playerCard) {
					index = WarScreen.Instance.listCardOnTablePlayer.IndexOf (this);
					rowY = -100;
				} else {
					index = WarScreen.Instance.listCardOnTableEnemy.IndexOf (this);
					rowY = 105;
				}
				transform.localRotation = Quaternion.Euler (0, 0, 0);
				iTween.MoveTo(gameObject,iTween.Hash("x",-380f+140*index,"y",rowY,"time",0.15f,"islocal",true, "easeType", iTween.EaseType.linear));
			}
			else if( STATUS == CARD_ON_HAND)
			{
				int i = 0;
				int index = 0;
				Vector3 handLocation ;
				if (playerCard)
				{
					index = WarScreen.Instance.listCardOnHandPlayer.IndexOf (this);
					// Shifts the first slot so the hand stays centred: 3 cards get offset 1 and
					// fill slots 1 to 3, while 6 cards get offset 0 and fill slots 0 to 5. A count
					// outside 1 to 6 leaves the offset at 0.
					switch (WarScreen.Instance.listCardOnHandPlayer.Count)
					{
						case 1 : i = 2; break;
						case 2 : i = 2; break;
						case 3 : i = 1; break;
						case 4 : i = 1; break;
						case 5 : i = 0; break;
						case 6 : i = 0; break;
					}
					// The stored Vector3 packs x and y as the position and z as the rotation angle
					// for the card; the move itself uses depth 300.
					handLocation = WarScreen.Instance.listPositionHand1Player[i+index];
					iTween.MoveTo(gameObject,iTween.Hash("x",handLocation.x,"y",handLocation.y,"z",300,"time",0.1f,"easeType", iTween.EaseType.linear));
					iTween.RotateTo(gameObject,iTween.Hash("z",handLocation.z,"time",0.1f, "easeType", iTween.EaseType.linear));
				}
				else
				{
					index = WarScreen.Instance.listCardOnHandEnemy.IndexOf (this);
					switch (WarScreen.Instance.listCardOnHandEnemy.Count) {
						case 1 : i = 2; break;
						case 2 : i = 2; break;
						case 3 : i = 1; break;
						case 4 : i = 1; break;
						case 5 : i = 0; break;
						case 6 : i = 0; break;
					}
					handLocation = WarScreen.Instance.listPositionHand1Enemy[i+index];
					iTween.MoveTo(gameObject,iTween.Hash("x",handLocation.x,"y",handLocation.y,"z",300,"time",0.1f,"easeType", iTween.EaseType.linear));
					iTween.RotateTo(gameObject,iTween.Hash("z",handLocation.z,"time",0.1f, "easeType", iTween.EaseType.linear));
				}
			}
			yield return new WaitForSeconds(0.15f);
		}
	
		/// <summary>
		/// Same hand layout as ResetPosition but with the offset table shifted by one count, so
		/// existing cards are placed as if the hand already held one more card: with 2 cards in
		/// hand they take the offset that a 3-card hand gets. MoveCardToHand relies on this to make
		/// room before the new card is added.
		/// </summary>
		public IEnumerator ResetPositionEarly()
		{
			if(STATUS == CARD_ON_HAND)
			{
				int i = 0;
				int index = 0;
				Vector3 handLocation ;
				if (playerCard)
				{
					index = WarScreen.Instance.listCardOnHandPlayer.IndexOf (this);
					switch (WarScreen.Instance.listCardOnHandPlayer.Count)
					{
						case 0 : i = 2; break;
						case 1 : i = 2; break;
						case 2 : i = 1; break;
						case 3 : i = 1; break;
						case 4 : i = 0; break;
						case 5 : i = 0; break;
					}
					handLocation = WarScreen.Instance.listPositionHand1Player[i+index];
					iTween.MoveTo(gameObject,iTween.Hash("x",handLocation.x,"y",handLocation.y,"z",300,"time",0.1f,"easeType", iTween.EaseType.linear));
					iTween.RotateTo(gameObject,iTween.Hash("z",handLocation.z,"time",0.1f, "easeType", iTween.EaseType.linear));
				}
				else
				{
					index = WarScreen.Instance.listCardOnHandEnemy.IndexOf (this);
					switch (WarScreen.Instance.listCardOnHandEnemy.Count) {
						case 0 : i = 2; break;
						case 1 : i = 2; break;
						case 2 : i = 1; break;
						case 3 : i = 1; break;
						case 4 : i = 0; break;
						case 5 : i = 0; break;
					}
					handLocation = WarScreen.Instance.listPositionHand1Enemy[i+index];
					iTween.MoveTo(gameObject,iTween.Hash("x",handLocation.x,"y",handLocation.y,"z",300,"time",0.1f,"easeType", iTween.EaseType.linear));
					iTween.RotateTo(gameObject,iTween.Hash("z",handLocation.z,"time",0.1f, "easeType", iTween.EaseType.linear));
				}
			}
			yield return new WaitForSeconds(.1f);
		}
	
		/// <summary>
		/// Fills this card from match data: the current attack and health become the baselines and
		/// the card goes to the case state. A type 1 card shows unCost with a yellow name, and any
		/// other type shows the base cost. The small view is shown, which also computes midRect
		/// from the base card's crop.
		/// </summary>
		public void SetCardGame(Card _card, CardBase baseCard,bool _playerCard)
		{
			card = _card;
			ATstart = 	card.attack;
			HPstart = 	card.health;
			
			race = baseCard.race;
			starCount = baseCard.star;
			playerCard = _playerCard;
			STATUS = CardGame.CARD_ON_CASE;
			
			nameLabel.text = baseCard.getName();
			levelLabel.text = "" + card.cardLevel;
			if (card.type == 1)
			{
				costLabel.text = "" + card.unCost ;
				nameLabel.color = Color.yellow;
			}
			else
			{
				costLabel.text = "" + baseCard.cost;
			}
				
			ShowSmall(baseCard);
		}
	
		/// <summary>
		/// Copies another card's state and text onto this one, including midRect, then picks the
		/// full layout for the match screen or for other screens. MoveCardToTable uses it to dress
		/// the clone it creates.
		/// </summary>
		public void SetCardGame(CardGame cardGame)
		{
			card = cardGame.card;
			ATstart = 	cardGame.ATstart;
			HPstart = 	cardGame.HPstart;
			
			race = cardGame.race;
			starCount = cardGame.starCount;
			playerCard = cardGame.playerCard;
			STATUS = cardGame.STATUS;
			
			nameLabel.text = cardGame.nameLabel.text;
			levelLabel.text = "" + cardGame.card.cardLevel;
			if (card.type == 1)
			{
				costLabel.text = "" + card.unCost ;
				nameLabel.color = Color.yellow;
			}
			else
			{
				costLabel.text = cardGame.costLabel.text;
			}
			midRect = cardGame.midRect;
			if (LockScene.currentScreen.Equals("WarScreen"))
				ShowBig();
			else
				ShowBigNotWarScreen();
		}
	
		/// <summary>
		/// Only reacts when the tap hit this card's own object. What a tap does depends on STATUS:
		/// playing, undoing, showing details, or undoing a choice on the upgrade screen.
		/// </summary>
		void On_SimpleTap(Gesture gesture)
		{
			if(gesture.pickObject == this.gameObject)
			{
				if(STATUS == CARD_ON_HAND) 
				{
					// A hand card can be played only in manual mode, once its turn counter has
					// reached 0, while no attack is running, and only for the player's side;
					// otherwise the tap just opens the detail view.
					if(WarScreen.Instance.auto == false && card.costTurn <= 0)
					{
						if(WarScreen.Instance.attacking == false && playerCard)
						{
							StartCoroutine(MoveCardToTable());
						}
						else
						{
							ShowCardAddBuffWarScreen();
						}
					}
					else
					{
						ShowCardAddBuffWarScreen();
					}
				}
				else if(STATUS == CARD_ON_PRE_TABLE)
				{
					// While a play is pending, the original card is still in the player's hand
					// list and the table clone is not, so tapping the original undoes the play and
					// tapping the clone shows details.
					if(WarScreen.Instance.listCardOnHandPlayer.Contains(this))
						StartCoroutine(UndoToHand());
					else
						ShowCardAddBuffWarScreen();
				}
				else if(STATUS == CARD_ON_TABLE || STATUS == CARD_ON_GRAVE)
				{
					ShowCardAddBuffWarScreen();
				}
				else if(STATUS == CARD_ON_SHOW_2)
				{
					if(!LockScene.currentScreen.Equals("EditDeckScreen"))
						ShowCard(false);
				}
				else if(STATUS == CARD_ON_SHOW_1)
				{
					if(LockScene.currentScreen.Equals("EditDeckScreen"))
					{
						// On the deck editor, details open only while editCard is 0.
						if(EditDeckScreen.Instance.editCard == 0)
						{
							ShowCardAddBuffEditDeckScreen();
						}
					}
				}
				else if(STATUS == CARD_CREATE_1)
				{
					// Undoing the first choice also undoes the second when one is set.
					UpgradeItemScreen.Instance.UndoChoice1();
					if(UpgradeItemScreen.Instance.cardChoice2 != null)
					{
						UpgradeItemScreen.Instance.UndoChoice2();
					}
				}
				else if(STATUS == CARD_CREATE_2)
				{
					UpgradeItemScreen.Instance.UndoChoice2();
				}
			}
		}
#endregion
	
	#region MOVE CARD
		/// <summary>
		/// Adds this card to the end of its side's hand. With 6 or more cards already in hand it
		/// returns without any change.
		/// </summary>
		public IEnumerator MoveCardToHand()
		{
			if(playerCard && WarScreen.Instance.listCardOnHandPlayer.Count >= 6)
				yield break;
			if(!playerCard && WarScreen.Instance.listCardOnHandEnemy.Count >= 6)
				yield break;
			
			// Depth is set to 100 before the move and the card is reparented under the war screen,
			// so it leaves any table container.
			STATUS = CardGame.CARD_ON_HAND;
			Vector3 v = transform.position;
			v.z = 100;
			transform.position = v;
			transform.parent = WarScreen.Instance.transform;
			
			int i = 0;
			if(playerCard)
			{
				// Each existing card moves to its shifted slot first, one after another, to open
				// the space the new card takes.
				for(i = 0; i < WarScreen.Instance.listCardOnHandPlayer.Count; i ++)
				{
					yield return StartCoroutine(WarScreen.Instance.listCardOnHandPlayer[i].ResetPositionEarly());
				}
				// The new card takes index equal to the current count, with the same offset rule,
				// so with 2 cards already there it goes to slot 1 + 2 = 3.
				int indexCard = WarScreen.Instance.listCardOnHandPlayer.Count ;
				switch (indexCard) {
					case 0 : i = 2; break;
					case 1 : i = 2; break;
					case 2 : i = 1; break;
					case 3 : i = 1; break;
					case 4 : i = 0; break;
					case 5 : i = 0; break;
				}
				Vector3 handLocation = WarScreen.Instance.listPositionHand1Player[i+indexCard];
				iTween.MoveTo(gameObject,iTween.Hash("x",handLocation.x,"y",handLocation.y,"z",300,"time",0.1f,"easeType", iTween.EaseType.linear));
				iTween.RotateTo(gameObject,iTween.Hash("z",handLocation.z,"time",0.1f, "easeType", iTween.EaseType.linear));
				// The list is appended only after the tween starts, so the counts used above do
				// not include this card.
				WarScreen.Instance.listCardOnHandPlayer.Add(this);
			}
			else
			{
				for(i = 0; i < WarScreen.Instance.listCardOnHandEnemy.Count; i ++)
				{
					yield return StartCoroutine(WarScreen.Instance.listCardOnHandEnemy[i].ResetPositionEarly());
				}
				int indexCard = WarScreen.Instance.listCardOnHandEnemy.Count ;
				switch (indexCard) {
					case 0 : i = 2; break;
					case 1 : i = 2; break;
					case 2 : i = 1; break;
					case 3 : i = 1; break;
					case 4 : i = 0; break;
					case 5 : i = 0; break;
				}
				Vector3 handLocation = WarScreen.Instance.listPositionHand1Enemy[i+indexCard];
				iTween.MoveTo(gameObject,iTween.Hash("x",handLocation.x,"y",handLocation.y,"z",300,"time",0.07f,"easeType", iTween.EaseType.linear));
				iTween.RotateTo(gameObject,iTween.Hash("z",handLocation.z,"time",0.07f, "easeType", iTween.EaseType.linear));
				WarScreen.Instance.listCardOnHandEnemy.Add(this);
			}
			yield return new WaitForSeconds(0.07f);
		}
	
		/// <summary>
		/// Plays a card from hand to the table. For the player it does not move the hand card: a
		/// clone goes into the table list as a pending play, and the original stays in hand greyed
		/// out, so the play can be undone. For the enemy the card itself moves from hand to table
		/// in one step.
		/// </summary>
		public IEnumerator MoveCardToTable()
		{
			if(playerCard)
			{
				List<CardGame> tempList = WarScreen.Instance.listCardOnTablePlayer;
				// Scrolls the table container so the next free slot (index = current count) is in
				// view, or back to x 0 when the table is empty.
				if(tempList.Count > 0)
				{
					yield return StartCoroutine(MoveToShow(tempList.Count));
				}
				else if(WarScreen.Instance.tableListCard.position.x != 0)
				{
					iTween.MoveTo(WarScreen.Instance.tableListCard.gameObject, iTween.Hash("x", 0, "time", 0.25f, "easeType", iTween.EaseType.linear));
					yield return new WaitForSeconds(0.25f);
				}
				// Instantiate clones the whole card object, and the clone takes this card's state
				// and full layout through SetCardGame(CardGame).
				preCard = Instantiate(this) as CardGame;
				preCard.transform.parent = WarScreen.Instance.tableListCard;
				preCard.SetCardGame(this);
				// The clone drops its copied selection marker; SetCardCanChoice creates a new one
				// on demand.
				Destroy(preCard.choice);
				Vector3 myPos = preCard.transform.position;
				myPos.z -= 100;
				preCard.transform.position = myPos;
				preCard.transform.localRotation = Quaternion.Euler(0,0,0);
				
				// Both the original and the clone are marked pending; On_SimpleTap and UndoToHand
				// tell them apart by hand-list membership.
				STATUS = CardGame.CARD_ON_PRE_TABLE;
				preCard.STATUS = CardGame.CARD_ON_PRE_TABLE;
				
				open.material = grayMaterial;
				// The slot is computed from the count before the clone is added, so the first play
				// goes to x -380 and the second to -240.
				Vector3 v  = new Vector3(-380 + tempList.Count*140,-100,0);
				tempList.Add(preCard) ;
				iTween.MoveTo(preCard.gameObject,iTween.Hash("position",v,"time",0.1f, "islocal", true,"easeType", iTween.EaseType.linear));
				// Lets the war screen switch its button to the attack state now that a play is
				// pending.
				WarScreen.Instance.ButtonShowAtt();
				
			}
			else
			{
				List<CardGame> tempList = WarScreen.Instance.listCardOnTableEnemy;
				if(tempList.Count > 0)
				{
					yield return StartCoroutine(MoveToShow(tempList.Count));
				}
				else if(WarScreen.Instance.tableListCard.position.x != 0)
				{
					iTween.MoveTo(WarScreen.Instance.tableListCard.gameObject, iTween.Hash("x", 0, "time", 0.25f, "easeType", iTween.EaseType.linear));
					yield return new WaitForSeconds(0.25f);
				}
				
				// The enemy card itself is reparented to the table container and shown full-size,
				// with no pending clone.
				transform.parent = WarScreen.Instance.tableListCard;
				
				STATUS = CARD_ON_TABLE;
				
				Vector3 myPos = transform.position;
				myPos.z -= 100;
				transform.position = myPos;
				transform.localRotation = Quaternion.Euler(0,0,0);
				ShowBig();
				
				Vector3 v  = new Vector3(-380 + tempList.Count*140,105,0);
				// Removed from the enemy hand and added to the enemy table in the same step; the
				// remaining hand cards are not re-laid out here.
				WarScreen.Instance.listCardOnHandEnemy.Remove(this);
				tempList.Add(this);
				iTween.MoveTo(gameObject,iTween.Hash("position",v,"time",0.1f, "islocal", true,"easeType", iTween.EaseType.linear));
			}
			yield return new WaitForSeconds(0.15f);
		}
	
		/// <summary>
		/// Moves a player hand card straight onto the table with no pending clone, along the same
		/// path the enemy branch of MoveCardToTable takes.
		/// </summary>
		public IEnumerator MoveCardToTablePlayerAuto()
		{
			List<CardGame> tempList = WarScreen.Instance.listCardOnTablePlayer;

			if(tempList.Count > 0)
			{
				yield return StartCoroutine(MoveToShow(tempList.Count));
			}
			else if(WarScreen.Instance.tableListCard.position.x != 0)
			{
				iTween.MoveTo(WarScreen.Instance.tableListCard.gameObject, iTween.Hash("x", 0, "time", 0.25f, "easeType", iTween.EaseType.linear));
				yield return new WaitForSeconds(0.25f);
			}
			
			transform.parent = WarScreen.Instance.tableListCard;
			
			STATUS = CARD_ON_TABLE;
			
			Vector3 myPos = transform.position;
			myPos.z -= 100;
			transform.position = myPos;
			transform.localRotation = Quaternion.Euler(0,0,0);
			ShowBig();
			
			Vector3 v  = new Vector3(-380f + tempList.Count*140,-100,0);
			WarScreen.Instance.listCardOnHandPlayer.Remove(this);
			WarScreen.Instance.listCardOnTablePlayer.Add(this);
			iTween.MoveTo(gameObject,iTween.Hash("position",v,"time",0.1f, "islocal", true,"easeType", iTween.EaseType.linear));

			yield return new WaitForSeconds(0.15f);
			// Rotation is cleared again after the wait, so the card ends level even if a rotation
			// tween was still running when it was placed.
			transform.localRotation = Quaternion.Euler(0,0,0);
		}
	
		/// <summary>
		/// Brings the card into view, lifts it 10 units toward the centre line (player row -100 to
		/// -90, enemy 105 to 95) and shows a white highlight frame. CardAttackEnd undoes this.
		/// Nothing happens unless the card is on the table.
		/// </summary>
		public IEnumerator CardAttack()
		{
			if(STATUS == CARD_ON_TABLE)
			{
				yield return StartCoroutine(MoveToShow());

				transform.localRotation = Quaternion.Euler(0,0,0);
				if(playerCard)
				{
					iTween.MoveTo(gameObject,iTween.Hash("y",-90,"time",0.05f, "islocal", true, "easeType", iTween.EaseType.linear));
				}
				else
				{
					iTween.MoveTo(gameObject,iTween.Hash("y",95,"time",0.05f, "islocal", true, "easeType", iTween.EaseType.linear));
				}
				
				choiceKhung.color = Color.white;
				choiceKhung.gameObject.SetActive(true);
				yield return new WaitForSeconds(0.02f);
			}
		}
	
		/// <summary>
		/// Returns an attacking card to its row (-100 or 105) and hides the highlight frame,
		/// leaving it white for the next use.
		/// </summary>
		public IEnumerator CardAttackEnd()
		{
			if(STATUS == CARD_ON_TABLE)
			{
				yield return StartCoroutine(MoveToShow());
				
				transform.localRotation = Quaternion.Euler(0,0,0);
				if(playerCard)
				{
					iTween.MoveTo(gameObject,iTween.Hash("y",-100,"time",0.05f, "islocal", true, "easeType", iTween.EaseType.linear));
				}
				else
				{
					iTween.MoveTo(gameObject,iTween.Hash("y",105,"time",0.05f, "islocal", true, "easeType", iTween.EaseType.linear));
				}
				choiceKhung.gameObject.SetActive(false);
				choiceKhung.color = Color.white;
				yield return new WaitForSeconds(0.02f);
			}
		}
	
		/// <summary>
		/// Like CardAttack but the player lift is 5 units (to -95) and the frame is red;
		/// CardCastEnd undoes it.
		/// </summary>
		public IEnumerator CardCast()
		{
			if(STATUS == CARD_ON_TABLE)
			{
				yield return StartCoroutine(MoveToShow());

				transform.localRotation = Quaternion.Euler(0,0,0);
				if(playerCard)
				{
					iTween.MoveTo(gameObject,iTween.Hash("y",-95,"time",0.05f, "islocal", true, "easeType", iTween.EaseType.linear));
				}
				else
				{
					iTween.MoveTo(gameObject,iTween.Hash("y",95,"time",0.05f, "islocal", true, "easeType", iTween.EaseType.linear));
				}
				
				choiceKhung.color = Color.red;
				choiceKhung.gameObject.SetActive(true);
				yield return new WaitForSeconds(0.02f);
			}
		}
	
		public IEnumerator CardCastEnd()
		{
			if(STATUS == CARD_ON_TABLE)
			{
				yield return StartCoroutine(MoveToShow());

				transform.localRotation = Quaternion.Euler(0,0,0);
				if(playerCard)
				{
					iTween.MoveTo(gameObject,iTween.Hash("y",-100,"time",0.05f, "islocal", true, "easeType", iTween.EaseType.linear));
				}
				else
				{
					iTween.MoveTo(gameObject,iTween.Hash("y",105,"time",0.05f, "islocal", true, "easeType", iTween.EaseType.linear));
				}
				
				choiceKhung.gameObject.SetActive(false);
				choiceKhung.color = Color.white;
				yield return new WaitForSeconds(0.02f);
			}
		}
	
		/// <summary>
		/// Shows a hit on a table card: it scrolls to the card, plays effect 5 on the reusable
		/// effect object, shakes the card, waits for the effect's duration and then runs the health
		/// drop.
		/// </summary>
		public IEnumerator Hited(int dam)
		{
			if(STATUS == CARD_ON_TABLE)
			{
				yield return StartCoroutine(MoveToShow());

				if(skillGameShow == null)
				{
					// The effect is spawned 20 units along -forward from the card and parented to
					// it, so later moves carry it along.
					skillGameShow = Instantiate(WarScreen.Instance.hitPrefab,transform.position - transform.forward * 20, Quaternion.identity) as SkillGame;
					skillGameShow.transform.parent = transform;
				}
				else
				{
					skillGameShow.gameObject.SetActive(true);
				}
				
				float time = skillGameShow.SetSkillGame(5,false, string.Empty);
				
				// Having an effect with ID 32 in effectList suppresses the shake; the effect still
				// plays.
				SkillGame skillGame = effectList.Find(s => s.ID == 32);
				if(skillGame == null)
				{
					StartCoroutine(Shake());
				}
				yield return new WaitForSeconds(time);
				// The damage count starts only after the hit effect's duration has passed.
				yield return StartCoroutine(showHealthDam(dam));
			}
		}
	
		/// <summary>
		/// Lowers health by dam, clamped at 0, and animates the label down from the old value. Does
		/// nothing for dam of 0 or less or for a card in the grave.
		/// </summary>
		public IEnumerator showHealthDam(int dam)
		{
			if( dam > 0 )
			{
				if(STATUS != CARD_ON_GRAVE)
				{
					yield return StartCoroutine(MoveToShow());
				GameObject effect = Instantiate(damEffectPrefab, transform.position + new Vector3(25,-80,-105),Quaternion.identity) as GameObject;
				effect.GetComponent<DamageEffect>().SetText("-"+dam, Color.red);
				
				
				// The old value is kept as a float for the counting animation.
				float hp = card.health;
				if(card.health - dam > 0)
				{
					card.health -= dam;
				}
				else
				{
					card.health = 0;
				}
				
				// Colour bands against the baseline use integer division: with HPstart 150 the
				// third is 50, so 151 and up is green, 50 to 149 yellow, below 50 red and exactly
				// 150 white.
				if(card.health > HPstart)
				{
					hpLabel.color = Color.green;
				}
				else if(card.health < HPstart && card.health >= HPstart/3)
				{
					hpLabel.color = Color.yellow;
				}
				else if(card.health < HPstart/3)
				{
					hpLabel.color = Color.red;
				}
				else if(card.health == HPstart)
				{
					hpLabel.color = Color.white;
				}
				
				// Each step removes deltaTime * dt * 2 from the shown value, so the count takes
				// roughly 1 / (2 * deltaTime) steps, about 30 steps at 60 frames per second. The
				// final line writes the exact value over any overshoot.
				float dt = hp - card.health;
				while (hp > card.health) 
						{ 
							hpLabel.text = "HP: " + hp.ToString("0");
							hp -= Time.deltaTime * dt * 2; 
							yield return new WaitForSeconds(Time.deltaTime / 2f); 
						} 
						hpLabel.text = "HP: " + card.health;

				}
			}
		}
	
		/// <summary>
		/// Raises health by dam and counts the label up, with the same colour bands as the damage
		/// case. There is no sign check: for dam of 0 or less the loop does not run and the label
		/// jumps to the new value.
		/// </summary>
		public IEnumerator showHealthUp(int dam)
		{
				if(STATUS != CARD_ON_GRAVE)
				{
					yield return StartCoroutine(MoveToShow());

				// The buff sound plays only when the client's sound setting is 1.
				if(Net.ClientState.sound == 1)
					WarScreen.Instance.audio.PlayOneShot(LoadAssetFromAssetBundle.Instance.bundleSound.Load("buff") as AudioClip);

				GameObject effect = Instantiate(damEffectPrefab, transform.position + new Vector3(25,-80,-105),Quaternion.identity) as GameObject;
				effect.GetComponent<DamageEffect>().SetText("+"+dam, Color.green);
				
				float hp = card.health;
				card.health += dam;
				
				if(card.health > HPstart)
				{
					hpLabel.color = Color.green;
				}
				else if(card.health < HPstart && card.health >= HPstart/3)
				{
					hpLabel.color = Color.yellow;
				}
				else if(card.health < HPstart/3)
				{
					hpLabel.color = Color.red;
				}
				else if(card.health == HPstart)
				{
					hpLabel.color = Color.white;
				}

				float dt = card.health - hp;
				while (hp < card.health) 
						{ 
							hpLabel.text = "HP: " + hp.ToString("0");
							hp += Time.deltaTime * dt * 2; 
							yield return new WaitForSeconds(Time.deltaTime / 2f); 
						} 
						hpLabel.text = "HP: " + card.health;
				}
		}
	
		/// <summary>
		/// Lowers attack by value, clamped at 0, with a purple number, the same colour bands
		/// against ATstart and a count-down on the label. Nothing happens for value of 0 or less or
		/// in the grave.
		/// </summary>
		public IEnumerator showAttDown(int value)
		{
			if( value > 0 )
			{
				if(STATUS != CARD_ON_GRAVE)
				{
					yield return StartCoroutine(MoveToShow());
					
					GameObject effect = Instantiate(damEffectPrefab, transform.position + new Vector3(70,-70,-105),Quaternion.identity) as GameObject;
					effect.GetComponent<DamageEffect>().SetText("-"+value, new Color(173f/255f,43f/255f,144f/255f));


					// During the count the label reads "AT: "; other layouts write "AT " without
					// the colon.
					float att = card.attack;
					if(card.attack - value > 0)
					{
						card.attack -= value;
					}
					else
					{
						card.attack = 0;
					}

					//set color att
					if(card.attack > ATstart)
					{
						atLabel.color = Color.green;
					}
					else if(card.attack < ATstart && card.attack >= ATstart/3)
					{
						atLabel.color = Color.yellow;
					}
					else if(card.attack < ATstart/3)
					{
						atLabel.color = Color.red;
					}
					else if(card.attack == ATstart)
					{
						atLabel.color = Color.white;
					}

					float dt = att - card.attack;
					while (att > card.attack) 
						{ 
							atLabel.text = "AT: " + att.ToString("0");
							att -= Time.deltaTime * dt * 2; 
							yield return new WaitForSeconds(Time.deltaTime / 2f); 
						} 
						
						atLabel.text = "AT: " + card.attack;

				}
			}
		}
	
		/// <summary>
		/// Raises attack by value with a blue number, playing the buff sound when sound is on, and
		/// counts the label up. There is no check on the sign of value.
		/// </summary>
		public IEnumerator showAttUp(int value)
		{
				if(STATUS != CARD_ON_GRAVE)
				{
					yield return StartCoroutine(MoveToShow());

					if(Net.ClientState.sound == 1)
						WarScreen.Instance.audio.PlayOneShot(LoadAssetFromAssetBundle.Instance.bundleSound.Load("buff") as AudioClip);

					GameObject effect = Instantiate(damEffectPrefab, transform.position + new Vector3(70,-70,-105),Quaternion.identity) as GameObject;
					effect.GetComponent<DamageEffect>().SetText("+"+value, Color.blue);
					
					float att = card.attack;
					card.attack += value;
					
					//set color att
					if(card.attack > ATstart)
					{
						atLabel.color = Color.green;
					}
					else if(card.attack < ATstart && card.attack >= ATstart/3)
					{
						atLabel.color = Color.yellow;
					}
					else if(card.attack < ATstart/3)
					{
						atLabel.color = Color.red;
					}
					else if(card.attack == ATstart)
					{
						atLabel.color = Color.white;
					}
					
					float dt = card.attack - att;
					while (att < card.attack) 
						{ 
							atLabel.text = "AT: " + att.ToString("0");
							att += Time.deltaTime * dt * 2; 
							yield return new WaitForSeconds(Time.deltaTime / 2f); 
						} 
						
					atLabel.text = "AT: " + card.attack;
				}
		}
	
		/// <summary>
		/// Moves a table card to its side's grave pile and, after 0.4 s, runs Disable, which adds
		/// it to the dead list and greys it.
		/// </summary>
		public IEnumerator MoveCardToGrave()
		{
			yield return StartCoroutine(MoveToShow());

			STATUS = CARD_ON_GRAVE;
			
			transform.parent = WarScreen.Instance.transform;
			choiceKhung.gameObject.SetActive(false);
			Vector3 myPos = transform.position;
			myPos.z -= 100;
			transform.position = myPos;
			
			// A throwaway placeholder takes this card's table slot, so the list keeps its length
			// and the other cards keep their indices and x positions. Its CardGame component
			// subscribes to taps on enable and unsubscribes when destroyed.
			GameObject emptyObject = new GameObject("Empty");
			CardGame placeholder = emptyObject.AddComponent<CardGame>();
			
			placeholder.STATUS = CARD_ON_GRAVE;
			placeholder.transform.parent = WarScreen.Instance.transform;
			
			if(playerCard)
			{
				// The placeholder's object is destroyed at the end of the frame, after which Unity
				// treats that list entry as equal to null.
				WarScreen.Instance.listCardOnTablePlayer[WarScreen.Instance.listCardOnTablePlayer.IndexOf(this)] = placeholder;
				Destroy(placeholder.gameObject);
				// Each dead card lands one unit lower in z than the previous one (z = 200 minus
				// the current dead count), which stacks the pile, after a 0.25 s delay.
				iTween.MoveTo(		gameObject,	iTween.Hash("x",-557.5f,"y",-70,"z",200f-WarScreen.Instance.listCardDiePlayer.Count,"delay",0.25f,"time",0.25f, "easeType", iTween.EaseType.linear));
			}
			else
			{
				WarScreen.Instance.listCardOnTableEnemy[WarScreen.Instance.listCardOnTableEnemy.IndexOf(this)] = placeholder;
				Destroy(placeholder.gameObject);
				
				iTween.MoveTo(		gameObject,	iTween.Hash("x",-557.5f,"y",74,"z",200f-WarScreen.Instance.listCardDieEnemy.Count,"delay",0.25f,"time",0.25f, "easeType", iTween.EaseType.linear));
			}
			
			// The wait covers the 0.25 s delay plus the 0.25 s move, minus 0.1 s, before the card
			// is shrunk and greyed.
			yield return new WaitForSeconds(0.4f);
			
			Disable();
		}
	
		/// <summary>
		/// Removes a grave card from play: it plays the named skill effect, moves off-screen toward
		/// its side (y -460 for the player, 460 for the enemy), leaves the dead list and destroys
		/// itself after 1 s.
		/// </summary>
		public IEnumerator MoveCardOnGraveToCase(SkillGame hitPrefab, int skillId)
		{
			STATUS = CARD_ON_CASE;
			
			if(skillGameShow == null)
			{
				skillGameShow = Instantiate(hitPrefab,transform.position - transform.forward * 20, Quaternion.identity) as SkillGame;
				skillGameShow.transform.parent = transform;
			}
			else
			{
				skillGameShow.gameObject.SetActive(true);
			}
			
			// The skill name shown by the effect is empty when the skill id is unknown.
			Net.SkillInfo skillObj = Net.ClientState.getSkill(skillId);
			string value = string.Empty; 
			if(skillObj != null){value = skillObj.getName();}
			float skillTime = skillGameShow.SetSkillGame(skillId,false, value);
			yield return new WaitForSeconds(skillTime);
			
			// The new depth is computed before the 0.25 s wait and applied after it.
			Vector3 myPos = transform.position;
			myPos.z -= 100;
			yield return new WaitForSeconds(0.25f);
			transform.position = myPos;
			
			if(playerCard)
			{
				iTween.MoveTo(		gameObject,	iTween.Hash("x",-25f,"y",-460,"z",280f,"delay",0.1f,"time",0.5f, "easeType", iTween.EaseType.linear));
				WarScreen.Instance.listCardDiePlayer.Remove(this);
			}
			else
			{
				iTween.MoveTo(		gameObject,	iTween.Hash("x",-25f,"y",460,"z",280f,"delay",0.1f,"time",0.5f, "easeType", iTween.EaseType.linear));
				WarScreen.Instance.listCardDieEnemy.Remove(this);
			}
			Destroy(gameObject,1f);
			yield return new WaitForSeconds(0.5f);
		}
	
		/// <summary>
		/// Sends a table card off-screen toward its side over 0.4 s and destroys it at 0.45 s, with
		/// no effect played.
		/// </summary>
		public IEnumerator MoveCardOnTableToCase(SkillGame hitPrefab, int skillId)
		{
			STATUS = CARD_ON_CASE;
			
			Vector3 myPos = transform.position;
			myPos.z -= 50;
			transform.position = myPos;	
			
			if(playerCard)
			{
				iTween.MoveTo(		gameObject,	iTween.Hash("x",-25f,"y",-460,"z",280f,"delay",0.1f,"time",0.4f, "easeType", iTween.EaseType.linear));
			}
			else
			{
				iTween.MoveTo(		gameObject,	iTween.Hash("x",-25f,"y",460,"z",280f,"delay",0.1f,"time",0.4f, "easeType", iTween.EaseType.linear));
			}
			Destroy(gameObject,0.45f);
			yield return new WaitForSeconds(0.4f);
		}
	
		/// <summary>
		/// Returns a table card to hand as a fresh copy. If the hand already holds 6 cards, the
		/// card object is destroyed instead.
		/// </summary>
		public IEnumerator MoveCardOnTableToHand(SkillGame hitPrefab, int skillId)
		{
			if(playerCard && WarScreen.Instance.listCardOnHandPlayer.Count >= 6)
			{
				Destroy(gameObject);
				yield break;
			}
			if(!playerCard && WarScreen.Instance.listCardOnHandEnemy.Count >= 6)
			{
				Destroy(gameObject);
				yield break;
			}
			
			yield return StartCoroutine(MoveToShow());
			
			// Attack and health go back to the baselines, colours are reset, and the hit effect
			// and every persistent effect are destroyed.
			card.attack = ATstart;
			card.health = HPstart;
			atLabel.color = Color.white;
			hpLabel.color = Color.white;
			
			if(skillGameShow != null)
			{
				Destroy(skillGameShow.gameObject);
			}
			skillGameShow = null;
			
			for(int i = 0 ; i<effectList.Count;i++)
			{
				if(effectList[i] != null)
				{
					Destroy(effectList[i].gameObject);
				}
			}
			effectList.Clear();
			
			// The turn counter is reset from the base card, and SetCardGame re-applies the small
			// layout and sets the card's state to the case state before MoveCardToHand places it
			// and sets it to the hand state.
			CardBase baseCard = Net.ClientState.getCardBase(card.baseId);
			card.costTurn = baseCard.costTurn;
			SetCardGame(card, baseCard, playerCard);
			
			yield return StartCoroutine(MoveCardToHand());
		}
	
		/// <summary>
		/// Brings a grave card back onto the table: it plays the skill effect, leaves the dead
		/// list, goes to the next free table slot and is restored to the full layout with baseline
		/// values and normal colours.
		/// </summary>
		public IEnumerator MoveCardOnGraveToTable(SkillGame hitPrefab, int skillId)
		{
			STATUS = CARD_ON_TABLE;
			
			if(skillGameShow == null)
			{
				skillGameShow = Instantiate(hitPrefab,transform.position - transform.forward * 20, Quaternion.identity) as SkillGame;
				skillGameShow.transform.parent = transform;
			}
			else
			{
				skillGameShow.gameObject.SetActive(true);
			}
			
			Net.SkillInfo skillObj = Net.ClientState.getSkill(skillId);
			string value = string.Empty; 
			if(skillObj != null){value = skillObj.getName();}
			float skillTime = skillGameShow.SetSkillGame(skillId,false, value);
			yield return new WaitForSeconds(skillTime);
			
			if(playerCard)
			{
				WarScreen.Instance.listCardDiePlayer.Remove(this);
			}
			else
			{
				WarScreen.Instance.listCardDieEnemy.Remove(this);
			}
			
			// The layout steps below match ShowBig, but they also reset attack and health to the
			// baselines and restore the normal material.
			if(playerCard)
			{
				List<CardGame> tempList = WarScreen.Instance.listCardOnTablePlayer;
				if(tempList.Count > 0)
				{
					yield return StartCoroutine(MoveToShow(tempList.Count));
				}
				else if(WarScreen.Instance.tableListCard.position.x != 0)
				{
					iTween.MoveTo(WarScreen.Instance.tableListCard.gameObject, iTween.Hash("x", 0, "time", 0.25f, "easeType", iTween.EaseType.linear));
					yield return new WaitForSeconds(0.25f);
				}
				
				
				transform.parent = WarScreen.Instance.tableListCard;
				
				Vector3 myPos = transform.position;
				myPos.z -= 100;
				transform.position = myPos;
				
				if(race == 1 || race == 0)
				{
					khung.SetSprite("nhan1");
				}
				else if(race == 2)
				{
					khung.SetSprite("yeu1");
				}
				else if(race == 3)
				{
					khung.SetSprite("huyet1");
				}
				else if(race >= 4)
				{
					khung.SetSprite("ner1");
				}
				
				levelLabel.gameObject.SetActive(true);
				nameLabel.gameObject.SetActive(true);
				turnLabel.gameObject.SetActive(false);
				costLabel.gameObject.SetActive(false);

				nameLabel.transform.localPosition = new Vector3(4,99,-0.3f);
				atLabel.transform.localPosition = new Vector3(58,-56,-0.3f);
				atLabel.anchor = TextAnchor.MiddleRight;
				hpLabel.transform.localPosition = new Vector3(-54,-76,-0.3f);
				hpLabel.anchor = TextAnchor.MiddleLeft;
				card.attack = ATstart;
				card.health = HPstart;
				atLabel.text = "AT " + ATstart;
				hpLabel.text = "HP " + HPstart;
				atLabel.color = Color.white;
				hpLabel.color = Color.white;
				levelLabel.gameObject.SetActive(true);
				nameLabel.gameObject.SetActive(true);

				GetComponent<BoxCollider>().size = new Vector3(130,190,1);
				
				SetColorNormal();
				
				// Rebuilds the sprite from the cached itemTexture, which was loaded when the card
				// was first laid out.
				open.sprite = Sprite.Create(itemTexture,new Rect(0,0,itemTexture.width,itemTexture.height),new Vector2(0.5f,0.5f),1);
				defaultMaterial = open.material;
				open.transform.localScale = new Vector3(0.36f, 0.36f, 1);
				
				
				Vector3 v  = new Vector3(-380 + tempList.Count*140,-100,0);
				tempList.Add(this) ;
				iTween.MoveTo(gameObject,iTween.Hash("position",v,"time",0.1f, "islocal", true,"easeType", iTween.EaseType.linear));
			}
			else
			{
				List<CardGame> tempList = WarScreen.Instance.listCardOnTableEnemy;
				if(tempList.Count > 0)
				{
					yield return StartCoroutine(MoveToShow(tempList.Count));
				}
				else if(WarScreen.Instance.tableListCard.position.x != 0)
				{
					iTween.MoveTo(WarScreen.Instance.tableListCard.gameObject, iTween.Hash("x", 0, "time", 0.25f, "easeType", iTween.EaseType.linear));
					yield return new WaitForSeconds(0.25f);
				}
				
				
				transform.parent = WarScreen.Instance.tableListCard;
				
				Vector3 myPos = transform.position;
				myPos.z -= 100;
				transform.position = myPos;
				
				if(race == 1 || race == 0)
				{
					khung.SetSprite("nhan1");
				}
				else if(race == 2)
				{
					khung.SetSprite("yeu1");
				}
				else if(race == 3)
				{
					khung.SetSprite("huyet1");
				}
				else if(race >= 4)
				{
					khung.SetSprite("ner1");
				}
				
				levelLabel.gameObject.SetActive(true);
				nameLabel.gameObject.SetActive(true);
				turnLabel.gameObject.SetActive(false);
				costLabel.gameObject.SetActive(false);

				nameLabel.transform.localPosition = new Vector3(4,99,-0.3f);
				atLabel.transform.localPosition = new Vector3(58,-56,-0.3f);
				atLabel.anchor = TextAnchor.MiddleRight;
				hpLabel.transform.localPosition = new Vector3(-54,-76,-0.3f);
				hpLabel.anchor = TextAnchor.MiddleLeft;
				card.attack = ATstart;
				card.health = HPstart;
				atLabel.text = "AT " + ATstart;
				hpLabel.text = "HP " + HPstart;
				atLabel.color = Color.white;
				hpLabel.color = Color.white;
				levelLabel.gameObject.SetActive(true);
				nameLabel.gameObject.SetActive(true);

				GetComponent<BoxCollider>().size = new Vector3(130,190,1);
				
				SetColorNormal();
				
				open.sprite = Sprite.Create(itemTexture,new Rect(0,0,itemTexture.width,itemTexture.height),new Vector2(0.5f,0.5f),1);
				defaultMaterial = open.material;
				open.transform.localScale = new Vector3(0.36f, 0.36f, 1);
				
				
				Vector3 v  = new Vector3(-380 + tempList.Count*140,105,0);
				tempList.Add(this) ;
				iTween.MoveTo(gameObject,iTween.Hash("position",v,"time",0.1f, "islocal", true,"easeType", iTween.EaseType.linear));
			}
			yield return new WaitForSeconds(0.15f);
		}
	
		/// <summary>
		/// Final step of a move to the grave: it adds the card to its side's dead list, destroys
		/// all persistent effects, switches to the small layout, blanks the AT, HP and turn labels
		/// and greys the picture.
		/// </summary>
		void Disable()
		{
			transform.localRotation = Quaternion.Euler(0,0,0);
			
			if(playerCard)
			{
				WarScreen.Instance.listCardDiePlayer.Add(this);
			}
			else
			{
				WarScreen.Instance.listCardDieEnemy.Add(this);
			}
			
			for(int i = 0 ; i<effectList.Count;i++)
			{
				// Unlike MoveCardOnTableToHand, there is no null check before destroying each
				// effect.
				Destroy(effectList[i].gameObject);
			}
			
			effectList.Clear();
			ShowSmall();
			hpLabel.text = "";
			atLabel.text = "";
			turnLabel.text = "";
			open.material = grayMaterial;
		}
	
		/// <summary>
		/// Plays a one-shot skill effect on a card that is on the table or in hand; only a table
		/// card is scrolled into view first. The card waits for the effect's duration plus 0.2 s.
		/// </summary>
		public IEnumerator Skill(SkillGame hitPrefab, int skillId, int value)
		{
			if(STATUS == CARD_ON_TABLE || STATUS == CARD_ON_HAND)
			{
				if(STATUS == CARD_ON_TABLE)
				{
					yield return StartCoroutine(MoveToShow());
				}
				if(skillGameShow == null)
				{
					skillGameShow = Instantiate(hitPrefab,transform.position - transform.forward * 20, Quaternion.identity) as SkillGame;
					skillGameShow.transform.parent = transform;
				}
				else
				{
					skillGameShow.gameObject.SetActive(true);
				}
				Net.SkillInfo skillObj = Net.ClientState.getSkill(skillId);
				string value2 = string.Empty; 
				if(skillObj != null){value2 = skillObj.getName();}
				
				float time = skillGameShow.SetSkillGame(skillId,false, value2);

				// Skill ids 109, 110 and 113 never shake the card, and the ID 32 check applies to
				// every other id.
				if(skillId != 109 && skillId != 113 && skillId != 110)
				{
					SkillGame skillGame = effectList.Find(s => s.ID == 32);
					if(skillGame == null)
					{
						StartCoroutine(Shake());
					}
				}
				
				yield return new WaitForSeconds(time);
				yield return new WaitForSeconds(0.2f);
			}
		}
	
		
		/// <summary>
		/// Plays a persistent effect that is not a god effect.
		/// </summary>
		public IEnumerator Effect(SkillGame hitPrefab, int skillId, int value)
		{
			yield return StartCoroutine(Effect(hitPrefab, skillId, value, false));			
		}
	
		/// <summary>
		/// Attaches or refreshes a persistent effect on a table card. If an effect with this
		/// skillId already exists it is replayed rather than duplicated.
		/// </summary>
		public IEnumerator Effect(SkillGame hitPrefab, int skillId, int value, bool isGodEffect)
		{
			if(STATUS == CARD_ON_TABLE)
			{
				yield return StartCoroutine(MoveToShow());
			
				SkillGame skillGame = effectList.Find(s => s.ID == skillId);
				if(skillGame == null)
				{
					// New effects sit 10 + count units along -forward, so each stacked effect gets
					// its own depth: the first is at 10, the second at 11.
					skillGame = Instantiate(hitPrefab,transform.position - transform.forward * (10 + effectList.Count), Quaternion.identity) as SkillGame;
					skillGame.transform.parent = transform;
					effectList.Add(skillGame);
				}
				
				Net.SkillInfo skillObj = Net.ClientState.getSkill(skillId);
				string value2 = string.Empty; 
				if(skillObj != null){value2 = skillObj.getName();}
				float time = skillGame.SetSkillGame(skillId, true, value2, isGodEffect);
				yield return new WaitForSeconds(time);
				
				yield return new WaitForSeconds(0.2f);
			}
		}
	
		/// <summary>
		/// Removes the persistent effect whose ID equals value, if there is one.
		/// </summary>
		public void RemoveEffect(int value)
		{
			SkillGame skillGame = effectList.Find(s => s.ID == value);
			if(skillGame != null)
			{
				effectList.Remove(skillGame);
				Destroy(skillGame.gameObject);
			}
		}
	#endregion
	
	#region SHOW CARD IN PLAY WAR
		/// <summary>
		/// Opens the detail view for this card at a fixed world position, with showLock passed
		/// through.
		/// </summary>
		public void ShowCard(bool showLock)
		{
			CardView cardView = Instantiate(cardViewPrefab,new Vector3(-190,11,90),Quaternion.identity) as CardView;

			cardView.SetCardView(card,showLock);
		}
	
		/// <summary>
		/// Detail view with the deck editor's static buff values passed through.
		/// </summary>
		public void ShowCardAddBuffEditDeckScreen()
	{
		CardView cardView = Instantiate(cardViewPrefab,new Vector3(-190,11,90),Quaternion.identity) as CardView;
		cardView.SetCardView(card,EditDeckScreen.atAdd, EditDeckScreen.hpAdd, EditDeckScreen.raceAttAdd, EditDeckScreen.raceHpAdd, true);
		
	}
	
		/// <summary>
		/// The detail view gets the player's buff set for player cards and the enemy's for enemy
		/// cards. On the boss screen, an enemy card also shows the lock screen and calls Net.Requests.getBossCardInfo
		/// with the card's id.
		/// </summary>
		public void ShowCardAddBuffWarScreen()
		{
		CardView cardView = Instantiate(cardViewPrefab,new Vector3(-190,11,90),Quaternion.identity) as CardView;

			if(playerCard)
			{
				cardView.SetCardView(card, Net.ClientState.match.playerAtAdd, Net.ClientState.match.playerHpAdd, Net.ClientState.match.playerRaceAttAdd, Net.ClientState.match.playerRaceHpAdd, false);
			}
			else
			{
				cardView.SetCardView(card, Net.ClientState.match.enemyAtAdd, Net.ClientState.match.enemyHpAdd, 
					Net.ClientState.match.enemyRaceAttAdd, Net.ClientState.match.enemyRaceHpAdd, false);
				if(WarScreen.Instance.type == WarScreen.BOSS)
				{
					LockScene.Instance.gameObject.SetActive(true);
					Net.Requests.getBossCardInfo(card.id);
				}
			}
		}
#endregion
	
	#region SETCARD PLAY WAR
		/// <summary>
		/// Shows the selection marker, creating it from the prefab on first use 50 units toward the
		/// camera side and 5 units up.
		/// </summary>
		public void SetCardCanChoice()
		{
			if(choice != null)
				choice.SetActive(true);
			else
			{
				choice = Instantiate(choicePrefab,transform.position - transform.forward * 50 + transform.up * 5, transform.rotation) as GameObject;
				choice.transform.parent = transform;
			}
		}
	
		/// <summary>
		/// Hides the marker if one exists.
		/// </summary>
		public void SetCardNotChoice()
		{
			if(choice != null)
				choice.SetActive(false);
		}
	
		/// <summary>
		/// Cancels a pending play: the clone flies back onto this hand card and is then destroyed,
		/// the cards to its right are re-laid out from its old index, and the card goes back to the
		/// hand state.
		/// </summary>
		IEnumerator UndoToHand()
		{
			STATUS = CARD_ON_HAND;
			if(playerCard)
			{
				// The index is read before removal so ResetListCardOnTablePlayer knows where the
				// gap was.
				int index = WarScreen.Instance.listCardOnTablePlayer.IndexOf(preCard);
				yield return StartCoroutine(MoveToShow(index));
				
				WarScreen.Instance.listCardOnTablePlayer.Remove(preCard);
				
				Vector3 myPos = preCard.transform.position;
				myPos.z = 100;
				preCard.transform.position = myPos;
				
				// When the tween finishes, iTween calls DestroyPreCard on this card, which also
				// restores its normal picture.
				iTween.MoveTo(preCard.gameObject,iTween.Hash("position",transform.position,"time",0.1f,"easeType", iTween.EaseType.linear, "oncompletetarget",
					gameObject,"onComplete", "DestroyPreCard"));
				yield return new WaitForSeconds(0.1f);
				
				// Runs after a 0.1 s wait, which matches the tween time, so the clone is gone or
				// nearly gone before the table is re-laid out.
				yield return StartCoroutine(WarScreen.Instance.ResetListCardOnTablePlayer(index));
			}
			else
			{
				int index = WarScreen.Instance.listCardOnTableEnemy.IndexOf(preCard);
				yield return StartCoroutine(MoveToShow(index));
				
				WarScreen.Instance.listCardOnTableEnemy.Remove(preCard);
				
				Vector3 myPos = preCard.transform.position;
				myPos.z = 100;
				preCard.transform.position = myPos;
				
				iTween.MoveTo(preCard.gameObject,iTween.Hash("position",transform.position,"time",0.1f,"easeType", iTween.EaseType.linear, "oncompletetarget",
					gameObject,"onComplete", "DestroyPreCard"));
				yield return new WaitForSeconds(0.1f);
				
				yield return StartCoroutine(WarScreen.Instance.ResetListCardOnTableEnemy(index));
			}
			
			// When no pending cards are left on the player's table, the war screen switches its
			// button back to pass.
			int countPreCard = 0;
			for(int i = WarScreen.Instance.listCardOnTablePlayer.Count-1;i >= 0; i--)
			{
				if(WarScreen.Instance.listCardOnTablePlayer[i].STATUS == CARD_ON_PRE_TABLE)
				{
					countPreCard ++;
				}
			}
			if(countPreCard <= 0)
			{
				WarScreen.Instance.ButtonShowPass();
			}
		}
	
		/// <summary>
		/// iTween completion handler for UndoToHand: it destroys the clone, clears the reference,
		/// restores the default material, hides the frame and refreshes the turn label.
		/// </summary>
		void DestroyPreCard()
		{
			Destroy(preCard.gameObject);
			preCard = null;
			open.material = defaultMaterial;
			choiceKhung.gameObject.SetActive(false);
			turnLabel.text = "" + card.costTurn;
		}
	
		/// <summary>
		/// Counts the play-turn counter down by one, never below 0.
		/// </summary>
		public void MinusTurnCard()
		{
			if(card.costTurn>0)
			{
				card.costTurn--;
			}
			else
			{
				card.costTurn = 0;
			}
			turnLabel.text = "" + card.costTurn;
		}
	
		/// <summary>
		/// Full deck-editor view plus buff preview. Attack gets a flat +atAdd when the race matches
		/// or raceAttAdd is 9, and only if atAdd is positive. Health gets a percentage when the
		/// race matches or raceHpAdd is 9.
		/// </summary>
		public void SetCardGameShowInEditScene1(Card _card, CardBase baseCard, int atAdd, int hpAdd, int raceAttAdd, int raceHpAdd)
		{
			SetCardGameShowInEditScene1(_card, baseCard);

			if(baseCard.race == raceAttAdd || raceAttAdd == 9)
			{
				if(atAdd > 0)
				{
					atLabel.text = "AT " + (_card.attack + atAdd);
				}
			}
			
			if(baseCard.race == raceHpAdd || raceHpAdd == 9)
			{
				// Health 200 with hpAdd 15 shows 200 + floor(15 * 200 / 100) = 230.
				hpLabel.text = "HP " + (_card.health + Mathf.FloorToInt((float)hpAdd * _card.health / 100f));
			}
		}
	
		/// <summary>
		/// Applies only the buff preview to labels already laid out, with the same rules as above,
		/// after swapping in the new card data.
		/// </summary>
		public void ReSetCardGameShowInEditScene1(Card _card, CardBase baseCard, int atAdd, int hpAdd, int raceAttAdd, int raceHpAdd)
	{
		card = _card;
		if(baseCard.race == raceAttAdd || raceAttAdd == 9)
		{
			if(atAdd > 0)
			{
				atLabel.text = "AT " + (card.attack + atAdd);
			}
		}
		
		if(baseCard.race == raceHpAdd || raceHpAdd == 9)
		{
			hpLabel.text = "HP " + (card.health + Mathf.FloorToInt((float)hpAdd * card.health / 100f));
		}
	}
	
		/// <summary>
		/// Sets up a deck-editor card in display state 1 with the full layout; taps on it go to the
		/// buff detail view.
		/// </summary>
		public void SetCardGameShowInEditScene1(Card _card, CardBase baseCard)
		{
			card = _card;
			starCount = baseCard.star;
			race = baseCard.race;
			STATUS = CardGame.CARD_ON_SHOW_1;
			
			nameLabel.text = baseCard.getName();
			levelLabel.text = "" + card.cardLevel;
			if (card.type == 1)
				{
					costLabel.text = "" + card.unCost ;
					nameLabel.color = Color.yellow;
				}
			else
			{
				costLabel.text = "" + baseCard.cost;
			}

			ShowBigNotWarScreen();
			
		}
	
		/// <summary>
		/// Sets up a deck-editor card in display state 2 with the small cropped layout.
		/// </summary>
		public void SetCardGameShowInEditScene2(Card _card, CardBase baseCard)
		{
			card = _card;
			starCount = baseCard.star;
			race = baseCard.race;
			STATUS = CardGame.CARD_ON_SHOW_2;
			
			nameLabel.text = baseCard.getName();
			levelLabel.text = "" + card.cardLevel;
			if (card.type == 1)
			{
				costLabel.text = "" + card.unCost ;
				nameLabel.color = Color.yellow;
			}
			else
			{
				costLabel.text = "" + baseCard.cost;
			}

			ShowSmall(baseCard);
		}
	
		/// <summary>
		/// The small-layout variant with the same buff preview rules as
		/// SetCardGameShowInEditScene1.
		/// </summary>
		public void SetCardGameShowInEditScene2(Card _card, CardBase baseCard, int atAdd, int hpAdd, int raceAttAdd, int raceHpAdd)
		{
			card = _card;
			starCount = baseCard.star;
			race = baseCard.race;
			STATUS = CardGame.CARD_ON_SHOW_2;
			
			nameLabel.text = baseCard.getName();
			levelLabel.text = "" + card.cardLevel;
			if (card.type == 1)
			{
				costLabel.text = "" + card.unCost ;
				nameLabel.color = Color.yellow;
			}
			else
			{
				costLabel.text = "" + baseCard.cost;
			}

			ShowSmall(baseCard);
			
			if(baseCard.race == raceAttAdd || raceAttAdd == 9)
			{
				if(atAdd > 0)
				{
					atLabel.text = "AT " + (card.attack + atAdd);
				}
			}
			
			if(baseCard.race == raceHpAdd || raceHpAdd == 9)
			{
				hpLabel.text = "HP " + (card.health + Mathf.FloorToInt((float)hpAdd * card.health / 100f));
			}
		}
	
		/// <summary>
		/// Full table layout for the match: a frame chosen by race (0 and 1 share one, 4 and above
		/// share one), name and level shown, turn and cost hidden, a 130x190 collider and the whole
		/// picture at scale 0.36.
		/// </summary>
		void ShowBig()
		{
			if(race == 1 || race == 0)
			{
				khung.SetSprite("nhan1");
			}
			else if(race == 2)
			{
				khung.SetSprite("yeu1");
			}
			else if(race == 3)
			{
				khung.SetSprite("huyet1");
			}
			else if(race >= 4)
			{
				khung.SetSprite("ner1");
			}
			
			sandClock.SetActive(false);

			levelLabel.gameObject.SetActive(true);
			nameLabel.gameObject.SetActive(true);
			turnLabel.gameObject.SetActive(false);
			costLabel.gameObject.SetActive(false);

			nameLabel.transform.localPosition = new Vector3(4, 99,-0.3f);
			
			atLabel.transform.localPosition = new Vector3(58,-56,-0.3f);
			atLabel.anchor = TextAnchor.MiddleRight;
			
			hpLabel.transform.localPosition = new Vector3(-54,-76,-0.3f);
			hpLabel.anchor = TextAnchor.MiddleLeft;			
			
			atLabel.text = "AT " + card.attack;
			hpLabel.text = "HP " + card.health;
			
			
			
			GetComponent<BoxCollider>().size = new Vector3(130,190,1);
			
			// The picture is loaded once, by baseId as a string; if the bundle has no texture
			// under that id, the picture is left unchanged.
			if(itemTexture == null)
			{
			itemTexture = LoadAssetFromAssetBundle.Instance.bundle.Load("" + card.baseId , typeof(Texture2D)) as Texture2D;
			}
			if(itemTexture != null)
			{
			open.sprite = Sprite.Create(itemTexture,new Rect(0,0,itemTexture.width,itemTexture.height),new Vector2(0.5f,0.5f),1);
			defaultMaterial = open.material;
			open.transform.localScale = new Vector3(0.36f, 0.36f, 1);
			}
		}
	
		/// <summary>
		/// Full layout for screens other than the match, with the second set of frames at 0.86
		/// scale, stars, turn and cost shown, and smaller AT, HP and turn labels.
		/// </summary>
		void ShowBigNotWarScreen()
	{
		khung.scale = new Vector3(0.86f, 0.86f, 1);
		if(race == 1 || race == 0)
		{
			khung.SetSprite("nhan2");
		}
		else if(race == 2)
		{
			khung.SetSprite("yeu2");
		}
		else if(race == 3)
		{
			khung.SetSprite("huyet2");
		}
		else if(race >= 4)
		{
			khung.SetSprite("ner2");
		}
		
		sandClock.SetActive(false);
		
		levelLabel.gameObject.SetActive(true);
		nameLabel.gameObject.SetActive(true);
		turnLabel.gameObject.SetActive(true);
		costLabel.gameObject.SetActive(true);
		
		atLabel.transform.localPosition = new Vector3(51,-60,-0.3f);
		atLabel.anchor = TextAnchor.MiddleRight;
		hpLabel.transform.localPosition = new Vector3(51,-77,-0.3f);
		hpLabel.anchor = TextAnchor.MiddleRight;
		turnLabel.transform.localPosition = new Vector3(-27,-60,-0.5f);
		
		// stars must have at least starCount entries.
		for(int i = 0;i < starCount; i ++)
		{
			stars[i].SetActive(true);
		}
		
		atLabel.text = "AT " + card.attack;
		hpLabel.text = "HP " + card.health;
		
		turnLabel.text = "" + card.costTurn;
		turnLabel.scale = new Vector3(0.65f, 0.65f, 1);
		atLabel.scale = new Vector3(0.65f, 0.65f, 1);
		hpLabel.scale = new Vector3(0.65f, 0.65f, 1);
		GetComponent<BoxCollider>().size = new Vector3(130,190,1);
			if(itemTexture == null)
			{
			itemTexture = LoadAssetFromAssetBundle.Instance.bundle.Load("" + card.baseId , typeof(Texture2D)) as Texture2D;
			}
			if(itemTexture != null)
			{
			open.sprite = Sprite.Create(itemTexture,new Rect(0,0,itemTexture.width,itemTexture.height),new Vector2(0.5f,0.5f),1);
			defaultMaterial = open.material;
			open.transform.localScale = new Vector3(0.36f, 0.36f, 1);
			}
	}
	
		void ShowSmall(CardBase baseCard)
		{
			// The crop rect is given in percent of a 333x480 picture, and y is flipped because the
			// rect is measured from the bottom. For example, cropX 10, cropY 20, cropWidth 30, cropHeight 40 gives
			// x 33.3, y (100-20-40)*4.8 = 192, w 99.9, h 192.
			midRect = new Rect(baseCard.cropX*333f/100f,(100-baseCard.cropY-baseCard.cropHeight)*480f/100f,baseCard.cropWidth*333f/100f,baseCard.cropHeight*480f/100f);
			ShowSmall();
		}
	
		/// <summary>
		/// Small square layout: race frame, turn counter and sand clock shown, name, level and cost
		/// hidden, all five stars hidden (so stars needs at least 5 entries), and a 130x130
		/// collider.
		/// </summary>
		void ShowSmall()
		{
			if(race == 1 || race == 0)
			{
				khung.SetSprite("race1");
			}
			else if(race == 2)
			{
				khung.SetSprite("race2");
			}
			else if(race == 3)
			{
				khung.SetSprite("race3");
			}
			else if(race >= 4)
			{
				khung.SetSprite("race4");
			}
			
			sandClock.SetActive(true);
			levelLabel.gameObject.SetActive(false);
			nameLabel.gameObject.SetActive(false);
			turnLabel.gameObject.SetActive(true);
			costLabel.gameObject.SetActive(false);
			
			atLabel.transform.localPosition = new Vector3(56,-38,-0.3f);
			atLabel.anchor = TextAnchor.MiddleRight;
			hpLabel.transform.localPosition = new Vector3(56,-56,-0.3f);
			hpLabel.anchor = TextAnchor.MiddleRight;
			
			for(int i = 0;i < 5; i ++)
			{
				stars[i].SetActive(false);
			}
			atLabel.text = "AT " + card.attack;
			hpLabel.text = "HP " + card.health;
			
			turnLabel.text = "" + card.costTurn;
			
			GetComponent<BoxCollider>().size = new Vector3(130,130,1);
			if(itemTexture == null)
			{
				itemTexture = LoadAssetFromAssetBundle.Instance.bundle.Load("" + card.baseId , typeof(Texture2D)) as Texture2D;
			}
			if(itemTexture != null)
			{
				// Only the midRect crop of the picture becomes the sprite, so midRect must be set
				// first.
				open.sprite = Sprite.Create(itemTexture,new Rect(midRect.x,midRect.y,midRect.width,midRect.height),new Vector2(0.5f,0.5f),1);
				defaultMaterial = open.material;
				// Scales the crop to 120x128 units: a crop 99.9 wide gets an x scale of about 1.2.
				open.transform.localScale = new Vector3(120f/(midRect.width), 128f/(midRect.height), 1);
			}
		}
	
		void Start() {
		
		}
	
		/// <summary>
		/// Greys the card with the disabled frame and grey material, and records this in isGray.
		/// </summary>
		public void SetColorGray()
	{
		khung.SetSprite("dis");

		open.material = grayMaterial;
		isGray = true;
	}
	
		public bool isGray = false;
		/// <summary>
		/// Restores the default material. Off the match screen it also restores the race frame,
		/// while on the match screen it keeps the current frame.
		/// </summary>
		public void SetColorNormal()
		{
			if( ! LockScene.currentScreen.Equals("WarScreen") )
			{	
				if(race == 1 || race == 0)
				{
					khung.SetSprite("nhan2");
				}
				else if(race == 2)
				{
					khung.SetSprite("yeu2");
				}
				else if(race == 3)
				{
					khung.SetSprite("huyet2");
				}
				else if(race >= 4)
				{
					khung.SetSprite("ner2");
				}
			}
			
			open.material = defaultMaterial;	
			isGray = false;
		}
#endregion
	
	#region SKILL
		/// <summary>
		/// Plays the skill effect, shows "-2" and cuts the turn counter by 2, never below 0: 3
		/// becomes 1, and 2 or 1 become 0.
		/// </summary>
		public IEnumerator RemoveTurn(SkillGame hitPrefab, int skillId)
		{
			if(skillGameShow == null)
			{
				skillGameShow = Instantiate(hitPrefab,transform.position - transform.forward * 20, Quaternion.identity) as SkillGame;
				skillGameShow.transform.parent = transform;
			}
			else
			{
				skillGameShow.gameObject.SetActive(true);
			}
			
			Net.SkillInfo skillObj = Net.ClientState.getSkill(skillId);
			string value = string.Empty; 
			if(skillObj != null){value = skillObj.getName();}
			float skillTime = skillGameShow.SetSkillGame(skillId,false, value);
			yield return new WaitForSeconds(skillTime);
			
			GameObject effect = Instantiate(damEffectPrefab, transform.position + new Vector3(-10,-70,-30),Quaternion.identity) as GameObject;
			effect.GetComponent<DamageEffect>().SetText("-2",Color.blue);
			
			int matht;
			matht = card.costTurn - 2;
			if(matht > 0)
			{
				card.costTurn -= 2;
			}
			else
			{
				card.costTurn = 0;
			}
			turnLabel.text = "" + card.costTurn;
			yield return new WaitForSeconds(0.1f);
		}
	
		/// <summary>
		/// Refreshes level, attack and health labels from the card data after an upgrade.
		/// </summary>
		public void LevelUp()
		{
			levelLabel.text = "" + card.cardLevel;
			atLabel.text = "AT " + card.attack;
			hpLabel.text = "HP " + card.health;
		}
	
		/// <summary>
		/// Preview of the next level without changing the card: base atk + (level + 1) *
		/// atkUpgrade.
		/// </summary>
		public void LevelUpFake()
		{
			CardBase base2 = Net.ClientState.getCardBase(card.baseId);
			
			levelLabel.text = "" +(card.cardLevel+1);

			// Base atk 100, atkUpgrade 10 and level 3 show AT 140.
			atLabel.text = "AT " + ( base2.atk + (card.cardLevel+1) * (base2.atkUpgrade) );
			hpLabel.text = "HP " + ( base2.def + (card.cardLevel+1) * (base2.defUpgrade) );
		}
	
		/// <summary>
		/// Shrinks the first starCount stars to half size and lays them in a row 14 units apart,
		/// starting at x -50.
		/// </summary>
		public void SetStarInEditDeck()
		{
			for(int i = 0; i < starCount;i++)
			{
				stars[i].SetActive(true);
				stars[i].GetComponent<tk2dSprite>().scale = new Vector3(0.5f,0.5f,1);
				stars[i].transform.localPosition = new Vector3(-50+14*i ,53, -5);
			}

		}
	
		/// <summary>
		/// Scrolls the table container so a slot index is visible. Indices below 6 fit with the
		/// container at x 0; a higher index shifts it to -(index - 2) * 140, so index 7 moves it to
		/// -700. The 0.5 s wait runs only when a move is needed.
		/// </summary>
		IEnumerator MoveToShow(int index)
		{
			if(index < 6)
			{
				if(WarScreen.Instance.tableListCard.position.x != 0)
				{
					iTween.MoveTo(WarScreen.Instance.tableListCard.gameObject, iTween.Hash("x", 0, "time", 0.5f, "easeType",iTween.EaseType.linear));
					yield return new WaitForSeconds(.5f);
				}
			}
			else if(WarScreen.Instance.tableListCard.position.x != -(index - 2)*140)
			{
				iTween.MoveTo(WarScreen.Instance.tableListCard.gameObject, iTween.Hash("x", -(index - 2)*140, "time", 0.5f, "easeType",iTween.EaseType.linear));
				yield return new WaitForSeconds(.5f);
			}
		}
	
		/// <summary>
		/// Same scroll for this card's own table index. A card not found in the list gets index -1
		/// and scrolls back to 0.
		/// </summary>
		IEnumerator MoveToShow()
		{
			int index;
			if(playerCard)
			{
				index = WarScreen.Instance.listCardOnTablePlayer.IndexOf(this);
			}
			else
			{
				index = WarScreen.Instance.listCardOnTableEnemy.IndexOf(this);
			}
			if(index < 6)
			{
				if(WarScreen.Instance.tableListCard.position.x != 0)
				{
					iTween.MoveTo(WarScreen.Instance.tableListCard.gameObject, iTween.Hash("x", 0, "time", 0.5f, "easeType",iTween.EaseType.linear));
					yield return new WaitForSeconds(.5f);
				}
			}
			else if(WarScreen.Instance.tableListCard.position.x != -(index - 2)*140)
			{
				iTween.MoveTo(WarScreen.Instance.tableListCard.gameObject, iTween.Hash("x", -(index - 2)*140, "time", 0.5f, "easeType",iTween.EaseType.linear));
				yield return new WaitForSeconds(.5f);
			}
		}
	
		/// <summary>
		/// Shakes the card for 0.2 s around its starting local position and then puts it back
		/// exactly. skillGameShow must already exist, and it is parked on the table container
		/// meanwhile so the hit effect stays still.
		/// </summary>
		IEnumerator Shake()
		{
			skillGameShow.transform.parent = WarScreen.Instance.tableListCard;
			
			float timer = Time.time;
			Vector3 startPosition = transform.localPosition;
			Vector3 value = transform.localPosition;
			
			int add = 1;
			while(Time.time < timer + 0.2f)
			{
				add = -add;
				value = transform.localPosition;
				// The offset is sin(t) * 60 with t under 0.2 s, so it stays under about 12 units;
				// the x sign is picked at random from -1, 0 and 1, and the y sign alternates every
				// frame.
				value.x = startPosition.x + Mathf.Sin(Time.time - timer)*60 * Random.Range(-1,2);
				value.y = startPosition.y + Mathf.Sin(Time.time - timer)*60 * add;
				transform.localPosition = value;
				yield return null;
			}
			
			transform.localPosition = startPosition;
			skillGameShow.transform.parent = transform;
		}
	
		/// <summary>
		/// Ages god effects once per call: an effect with a count above 0 is counted up, and it is
		/// removed once the count passes 2, so a count of 1 survives one call and goes on the
		/// second. The backward loop lets RemoveAt run without skipping entries.
		/// </summary>
		public void RemoveEffectGod()
		{
			for(int i = effectList.Count-1; i >= 0 ; i --)
			{
				if(effectList[i].godEffectCount > 0)
				{
					effectList[i].godEffectCount ++;
				}
				
				if(effectList[i].godEffectCount > 2)
				{
					Destroy(effectList[i].gameObject);
					effectList.RemoveAt(i);
				}
			}
		}
	
		/// <summary>
		/// Plays a skill effect on a grave card, lowers its depth by 100 and then deactivates the
		/// object without destroying it or touching the dead list.
		/// </summary>
		public IEnumerator OnGraveToDestroyFirst(SkillGame hitPrefab, int skillId)
		{
			STATUS = CARD_ON_GRAVE;
			
			if(skillGameShow == null)
			{
				skillGameShow = Instantiate(hitPrefab,transform.position - transform.forward * 20, Quaternion.identity) as SkillGame;
				skillGameShow.transform.parent = transform;
			}
			else
			{
				skillGameShow.gameObject.SetActive(true);
			}
			
			Net.SkillInfo skillObj = Net.ClientState.getSkill(skillId);
			string value = string.Empty; 
			if(skillObj != null){value = skillObj.getName();}
			
			float skillTime = skillGameShow.SetSkillGame(skillId,false, value);
			yield return new WaitForSeconds(skillTime);
			
			Vector3 myPos = transform.position;
			myPos.z -= 100;
			transform.position = myPos;
			
			yield return new WaitForSeconds(0.5f);
			
			gameObject.SetActive(false);
		}

	#endregion
}
