/*
 * Runs the deck-editing screen. A first panel shows the active deck's cards, its god icons, the
 * hero's stats and the cost total. A second panel lets the player drag inventory cards or gods
 * into numbered slots, page through the inventory five items at a time, save, or mark items for
 * discard. Server replies arrive through public callbacks that queue their work with
 * ThreadControl.QueueOnMainThread, and CheckUnlockSlotCard fills the static deckId, limits and
 * bonuses that the drawing methods read. editCard picks card or god mode, isDestroying turns the
 * second panel into a discard picker, and tutorial progress moves through
 * Game.currentHero.TutOrder.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

public class EditDeckScreen : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, which first destroys the GameObject of any earlier instance, so Instance names
    /// the newest screen. OnDestroy clears it only while it still points at this object.
    /// </summary>
    private static EditDeckScreen _instance;
    /// <summary>
    /// Copied into lockTutorial on first need by the tutorial methods. Each of them checks
    /// lockTutorial for null before instantiating, so one overlay is reused across all steps.
    /// </summary>
    public LockTutorialScript lockTutorialPrefab;


	/// <summary>
	/// The live tutorial overlay. setLock moves it at each step, and OnDestroy and setTutFinished
	/// destroy it.
	/// </summary>
	public LockTutorialScript lockTutorial;
    /// <summary>
    /// Null until an instance has run Awake, and null again after that instance is destroyed.
    /// </summary>
    public static EditDeckScreen Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        // A leftover screen is removed so that the static reference, and every callback reached
        // through it, go to this object.
        if (_instance != null)
            Destroy(_instance.gameObject);

        _instance = this;
    }

    /// <summary>
    /// First panel shows the saved active deck; second panel does slot editing and inventory
    /// paging. SetEditBack and the GoTo methods switch them so that one is active at a time.
    /// </summary>
    public GameObject editDeckPart1;
    public GameObject editDeckPart2;

    /// <summary>
    /// Sort popup created by the GoToOderDeck methods. HideOderDeck needs it to be set.
    /// </summary>
    private OderListCard oder;

    /// <summary>
    /// SHOW LIST CARD.
    /// </summary>
    public List<Card> listCard;
    /// <summary>
    /// Filtered and sorted copy of listCard that the inventory pages read. ShowAllCard and the page
    /// coroutines index into it in steps of five. Discard mode removes deck cards and type 1 cards
    /// from it.
    /// </summary>
    public List<Card> listCardOrder;

    /// <summary>
    /// SHOW LIST GOD.
    /// </summary>
    public List<GodSever> listGod;
    /// <summary>
    /// God counterpart of listCardOrder. Discard mode removes from it every god that sits in any
    /// deck.
    /// </summary>
    public List<GodSever> listGodOrder;

    /// <summary>
    /// Copy (MAX LIMIT)
    /// </summary>
    public CardGame[] listCardGameInCurrentDeckPart2;
    /// <summary>
    /// Four god slots, indexed by slot number and null where a slot is empty. ShowDataDeck,
    /// ChoiceDeck and GoToEditGod rebuild it; ChoiceGodUpdate and RemoveGodInEdit change it;
    /// SetResultUpdateGod and EditCard read it back into the deck.
    /// </summary>
    public GodGame[] listGodGameInCurrentDeckPart1;
    
    /// <summary>
    /// Slot frames of the first panel. ShowDataDeck and ShowUnlock remove the first child of a
    /// slot, so each slot up to Game.slotCard and deckLimit is expected to have one.
    /// </summary>
    public tk2dSprite[] listSlotCardEditsPart1;
    /// <summary>
    /// Card slot targets of the second panel. The first deckLimit entries are unlocked on entry, so
    /// the array needs at least deckLimit entries.
    /// </summary>
    public TapCardEdit[] listTapCardEditsPart2;
    /// <summary>
    /// God slot targets, unlocked up to godLimit. ChoiceGodUpdate takes a new icon's position from
    /// the slot the icon is dropped on.
    /// </summary>
    public TapGodEdit[] listTapGodEditsPart1;

    public GameObject cardPrefab;
    public GameObject godPrefab;

    /// <summary>
    /// Id of the deck the server reports as active. The GoTo methods and Back compare it with the
    /// deck picked in deckGroup, and they ask to switch first when the two differ.
    /// </summary>
    public static int deckId;
    /// <summary>
    /// Number of unlocked card slots, as sent by the server. CheckUnlockSlotCard compares it with
    /// Game.slotCard to decide whether to play the unlock animation.
    /// </summary>
    public static int deckLimit;
    /// <summary>
    /// Number of unlocked god slots. ShowDataDeck, GoToEditGod and CheckUnlockSlotCard unlock that
    /// many god slot targets.
    /// </summary>
    public static int godLimit;
    /// <summary>
    /// Bonuses read from the server and passed to the card display methods. raceAttAdd and
    /// raceHpAdd come from the two digits of a single value in CheckUnlockSlotCard.
    /// </summary>
    public static int atAdd;
    public static int raceAttAdd;
    public static int raceHpAdd;
    public static int hpAdd;
    /// <summary>
    /// Every info text except the one built in Start adds this to the hero's hp.
    /// </summary>
    public static int hpHeroAdd;
    /// <summary>
    /// Cost cap shown beside currentCost. EditCard refuses to save a card deck whose total cost is
    /// above it.
    /// </summary>
    public static int limitCost;
    /// <summary>
    /// Holds the first panel's card objects. Each is named "card" plus its id so that
    /// CheckUnlockSlotCard can find it again.
    /// </summary>
    public Transform listCardInDeckCurrentPart1;
    /// <summary>
    /// Holds the god icons. The first panel display and the god slot editing share this container,
    /// so god edits change these icons directly.
    /// </summary>
    public Transform listGodInDeckCurrentPart1;
    /// <summary>
    /// Holds the card objects placed in the second panel's slots.
    /// </summary>
    public Transform listCardInDeckCurrentPart2;

    public AvatarGame avatar;

    /// <summary>
    /// Three page containers that are recycled as the inventory scrolls, placed 800 units apart.
    /// Page p lives in listCard1 when p % 3 is 0, in listCard2 when it is 1, and in listCard3 when
    /// it is 2.
    /// </summary>
    public Transform listCard1Transform;
    public Transform listCard2Transform;
    public Transform listCard3Transform;
    /// <summary>
    /// Zero-based inventory page. Each page shows five items, so page p covers items 5p to 5p+4.
    /// </summary>
    public int pageCard = 0;

    public tk2dTextMesh deckCountLabel;
    public tk2dTextMesh currentCostLabel;
    /// <summary>
    /// Sum of slot costs. The deck drawing methods add the base cost for type 0 cards and unCost
    /// for type 1 cards. Slot edits instead sum the number shown in each slotted card's costLabel.
    /// </summary>
    int currentCost = 0;

    public tk2dTextMesh nameLabel;
    public tk2dTextMesh infoLabel;
    public tk2dUIToggleButton radio;

    /// <summary>
    /// True while the second panel is picking items to discard. Several buttons change role in this
    /// mode: GoToEditGod clears the picks, GoToInventor picks everything, and EditBack clears the
    /// picks and leaves the mode.
    /// </summary>
    public bool isDestroying = false;

    /// <summary>
    /// Báo edit card.
    /// 0: không edit.
    /// 1: edit card.
    /// 2: edit god.
    /// </summary>
    public int editCard = 0;

    /// <summary>
    /// Spawned on a newly unlocked slot by ShowUnlock.
    /// </summary>
    public GameObject unlockPrefab;

    /// <summary>
    /// Its SelectedIndex picks a deck in Game.listDecks by position in the list, not by id.
    /// </summary>
    public tk2dUIToggleButtonGroup deckGroup;

	/// <summary>
	/// Shows a message when the inventory list for the current mode is empty, and is blanked
	/// otherwise.
	/// </summary>
	public tk2dTextMesh noCardError;
    /// <summary>
    /// Sort bar. It is shown in card mode and hidden in god mode.
    /// </summary>
    public GameObject oderBar;

    /// <summary>
    /// The action that the switch-deck prompt interrupted. ResultSelectDeck calls it once the
    /// server accepts the switch, so it has to be set before SetDeckChoice runs.
    /// </summary>
    private System.Action _callbackAfterContinue;

    /// <summary>
    /// Ids sent by the latest save, in slot order. SetResultUpdateCard rebuilds the deck from them
    /// when the server accepts the save.
    /// </summary>
    List<int> savedIds;

    /// <summary>
    /// Label of the discard button. Its text differs in card mode, in god mode and while
    /// discarding.
    /// </summary>
    public tk2dTextMesh labelDestroy;

    /// <summary>
    /// Button rows that swap heights between -316 and -404 when discard mode starts or ends.
    /// </summary>
    public GameObject groupButtonPart1;
    public GameObject groupButtonPart2;

    /// <summary>
    /// Set when DesTroyCard asks to save first. A successful save reply then calls DesTroyCard
    /// again instead of SetEditBack. Cancel and both save replies clear it.
    /// </summary>
    bool saveBeforeDestroy = false;

    /// <summary>
    /// Ids picked for discard: cards or gods, by mode. Every full page rebuild clears it, so picks
    /// do not survive a mode change or a resort.
    /// </summary>
    List<int> listCardCanDestroy = new List<int>();

    /// <summary>
    /// Batches sent so far in a card discard. TeCardProcess sets it to 1 when the first request
    /// goes out.
    /// </summary>
    int numberProcess = -1;

    /// <summary>
    /// Running total of the values the server returns for each discard batch. It is shown when all
    /// batches are done.
    /// </summary>
    int countProcess = -1;

    /// <summary>
    /// Batch size for card discards. With 2500 picked ids, the requests carry ids 0-999, then
    /// 1000-1999, then 2000-2499.
    /// </summary>
    int lengthProcess = 1000;

    /// <summary>
    /// Progress bar, shown only during a batched discard.
    /// </summary>
    public GameObject processGroup;

    public tk2dTextMesh processText;

    /// <summary>
    /// TeCardProcessContinues sets its clip width to the fraction of ids already sent.
    /// </summary>
    public tk2dClippedSprite processSlide;

	/// <summary>
	/// Seconds that WaitConnect waits for a discard batch reply before it offers to reconnect.
	/// </summary>
	public float timeWait = 10;

    /// <summary>
    /// Resets the sort popup's statics before any list is built. oderIndex -1 falls to the name
    /// sort, starIndex and raceIndex 0 turn the filters off, and tangGiamIndex 1 gives the
    /// high-to-low direction in OderListCardByOder. The hero's class text uses the key
    /// EditDeckScreenLabel followed by 14 plus the hero's att, so att 2 reads
    /// EditDeckScreenLabel16.
    /// </summary>
    private void Start()
    {
        // Blocks input while the screen sets up.
        LockScene.Instance.gameObject.SetActive(true);
        OderListCard.tangGiamIndex = 1;
        OderListCard.oderIndex = -1;
        OderListCard.starIndex = 0;
        OderListCard.raceIndex = 0;

        avatar.SetAvatarGame(Game.currentHero.classHero);
        nameLabel.text = Game.currentHero.name;
        infoLabel.text = LanguageManager.GetText("EditDeckScreenLabel1") + ": " + Game.currentHero.level + "\n" +
            LanguageManager.GetText("EditDeckScreenLabel21") + ": " + LanguageManager.GetText("EditDeckScreenLabel" + (14 + Game.currentHero.att)) + "\n" +
            LanguageManager.GetText("EditDeckScreenLabel49") + ": " + Game.currentHero.hp + "\n" +
            LanguageManager.GetText("EditDeckScreenLabel48");


        // A Game.slotCard of -1 or less means no slot count has been stored yet. The current
        // deckLimit is taken as already seen and written to slotCard.bytes, so no unlock animation
        // plays, and the screen is drawn from cached data without asking the server.
        if (Game.slotCard <= -1)
        {
            Game.slotCard = deckLimit;

            System.IO.File.WriteAllText(FilePath.pathWriteData + "/slotCard.bytes", deckLimit + "");
            ShowDataDeck();
            CheckTutorial();
			LockScene.Instance.gameObject.SetActive(false);
        }
        else
        {
            // Otherwise the cached decks are drawn now and fresh ones are requested. The lock
            // stays on until CheckUnlockSlotCard handles the reply.
            ShowDataDeck();
            Protocol.HeroDeckGetAll();
            LockScene.Instance.gameObject.SetActive(true);
        }

    }

    private void Update()
    {
    }


    /// <summary>
    /// Lựa chọn deck muốn edit
    /// </summary>
    private void ChoiceDeck()
    {

        deckGroup.ToggleBtns[deckGroup.SelectedIndex].onStateGO.SetActive(true);

        // Destroy takes effect at the end of the frame, so childCount and GetChild stay valid
        // while the loop runs.
        for (int i = 0; i < listCardInDeckCurrentPart1.childCount; i++)
        {
            GameObject.Destroy(listCardInDeckCurrentPart1.GetChild(i).gameObject);
        }
        for (int i = 0; i < listGodInDeckCurrentPart1.childCount; i++)
        {
            GameObject.Destroy(listGodInDeckCurrentPart1.GetChild(i).gameObject);
        }

        DeckSever deck = Game.listDecks[deckGroup.SelectedIndex];
        deckCountLabel.text = LanguageManager.GetText("EditDeckScreenLabel38") + (deckGroup.SelectedIndex + 1);

        Vector3 pos = new Vector3(-243, 104, 0);
        int count = 0;
        currentCost = 0;
        int totalAtt = 0;
        int totalHp = 0;
        for (int i = 0; i < deck.listCard.Count; i++)
        {

            Card card = deck.listCard[i];
            if (count == 6)
            {
                pos.x = -243;
                pos.y = -125;
            }

            GameObject cardGO = GameObject.Instantiate(cardPrefab) as GameObject;
            cardGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
            cardGO.name = "card" + card.id;
            cardGO.transform.parent = listCardInDeckCurrentPart1;
            cardGO.transform.localPosition = pos;

            CardGame cardGame = cardGO.GetComponent<CardGame>();
            CardBase cardBase = Game.ICards [card.baseId];

            cardGame.SetCardGameShowInEditScene1(card, cardBase, atAdd, hpAdd, raceAttAdd, raceHpAdd);
            
            // Type 0 cards count their base cost and type 1 cards their own unCost. Other types
            // add nothing to currentCost.
            if (card.type == 0)
            {
                currentCost += cardBase.cost;
            } else if (card.type == 1)
            {
                currentCost += card.unCost;
            }
            
            pos.x += 150;
            count++;
            totalAtt += card.att;
            totalHp += card.hpMax;

        }
        infoLabel.text = LanguageManager.GetText("EditDeckScreenLabel1") + ": " + Game.currentHero.level + "\n" +
            LanguageManager.GetText("EditDeckScreenLabel21") + ": " + LanguageManager.GetText("EditDeckScreenLabel" + (14 + Game.currentHero.att)) + "\n" +
            LanguageManager.GetText("EditDeckScreenLabel49") + ": " + (Game.currentHero.hp + hpHeroAdd) + "\n" +
            LanguageManager.GetText("EditDeckScreenLabel58") + ": " + totalAtt + "\n" +
            LanguageManager.GetText("EditDeckScreenLabel57") + ": " + totalHp + "\n" +
            LanguageManager.GetText("EditDeckScreenLabel51") + ": " + limitCost;

        currentCostLabel.text = currentCost + "/" + limitCost;


        count = 0;
        // Four fixed god positions. The deck's god list is placed in order into these and into a
        // four-entry array, so it has to hold at most four gods.
        Vector3[] posGods =new Vector3[4];
        posGods[0] = new Vector3(18, -162, -151);
        posGods[1] = new Vector3(-38, -219, -151);
        posGods[2] = new Vector3(18, -275, -151);
        posGods[3] = new Vector3(74, -219, -151);
        listGodGameInCurrentDeckPart1 = new GodGame[4];
        for (int i = 0; i < deck.listGod.Count; i++)
        {
            GameObject godGO = GameObject.Instantiate(godPrefab) as GameObject;
            godGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
            godGO.transform.parent = listGodInDeckCurrentPart1;
            godGO.transform.localPosition = posGods[count];

            GodGame godGame = godGO.GetComponent<GodGame>();
            godGO.AddComponent<DragDisGod>();
            godGame.SetDeckGodIcon(deck.listGod[i]);

            listGodGameInCurrentDeckPart1[count] = godGame;
            count++;
        }

    }

    /// <summary>
    /// Confirm handler named in the switch-deck prompts. It locks the screen and asks the server to
    /// make the picked deck active; ResultSelectDeck handles the answer.
    /// </summary>
    private void SetDeckChoice()
    {
        LockScene.Instance.gameObject.SetActive(true);
        int _deckId = Game.listDecks[deckGroup.SelectedIndex].id;
        Protocol.HeroDeckSelect(_deckId);
    }

    /// <summary>
    /// Server callback, queued to the main thread because it touches Unity objects. It records the
    /// picked deck as active, closes the prompt and the lock, then reruns the stored action, whose
    /// deckId check now passes.
    /// </summary>
    public void ResultSelectDeck()
    {
        ThreadControl.QueueOnMainThread(() =>
            {
                deckId = Game.listDecks[deckGroup.SelectedIndex].id;
                ThongBao.Instance.gameObject.SetActive(false);

                LockScene.Instance.gameObject.SetActive(false);

                _callbackAfterContinue();
            });
    }

    /// <summary>
    /// Opens the card editing panel. The inventory lists load from Game once and are kept
    /// afterwards; a null inventory becomes an empty list, so later Count checks hold. If the
    /// picked deck is not the active one, the switch prompt is shown and this method is stored to
    /// run again after ResultSelectDeck.
    /// </summary>
    public void GoToEditDeck()
    {
        if (listCard == null)
        {

            listCard = Game.GetInventoryCard(); 

            if (listCard != null)
                listCardOrder = new List<Card>(listCard);
            else
            {
                listCard = new List<Card>();
                listCardOrder = new List<Card>();
            }
        }

        if (listGod == null)
        {

            listGod = Game.GetInventoryGod();

            if (listGod != null)
                listGodOrder = new List<GodSever>(listGod);
            else
            {
                listGod = new List<GodSever>();
                listGodOrder = new List<GodSever>();
            }
        }

        ThongBao.Instance.gameObject.SetActive(false);
        int _deckId = Game.listDecks[deckGroup.SelectedIndex].id;
        if (_deckId != deckId)
        {
            ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel53") + (deckGroup.SelectedIndex + 1) + LanguageManager.GetText("EditDeckScreenLabel54"),
                LanguageManager.GetText("EditDeckScreenLabel37"), LanguageManager.GetText("EditDeckScreenLabel55"), gameObject, "SetDeckChoice");
            _callbackAfterContinue = GoToEditDeck;
            return;
        }


        // The sort bar applies to cards, so it is shown in this mode.
        oderBar.SetActive(true);
        if(listCard.Count <= 0)
            noCardError.text = LanguageManager.GetText("EditDeckScreenLabel41");
        else noCardError.text = "";
		labelDestroy.text =LanguageManager.GetText("EditDeckScreenLabel27");
        editDeckPart1.SetActive(false);
        editDeckPart2.SetActive(true);

        // Unlocks the card slots the server allows. Slots past deckLimit keep their locked state.
        for (int i = 0; i < deckLimit; i++)
        {
			listTapCardEditsPart2[i].SetUnlock ();
			listTapCardEditsPart2[i].enabled = true;
        }

        // Twelve card slots, indexed by slot. The saved deck fills slots 0 upward in its stored
        // order, six per row from (-246, 252) stepping 148 in x. Slot 6 starts the row at y 107,
        // so slot 7 sits at (-98, 107).
        listCardGameInCurrentDeckPart2 = new CardGame[12];
        Vector3 pos = new Vector3(-246, 252, -1);
        for (int i = 0; i < Game.listDecks.Count; i++)
        {
            if (deckId == Game.listDecks[i].id)
            {

                for (int j = 0; j < listCardInDeckCurrentPart2.childCount; j++)
                {
                    GameObject.Destroy(listCardInDeckCurrentPart2.GetChild(j).gameObject);
                }

                int count = 0;
                for (int j = 0; j < Game.listDecks[i].listCard.Count; j++)
                {

                    Card card = Game.listDecks[i].listCard[j];
                    if (count == 6)
                    {
                        pos.x = -246;
                        pos.y = 107;
                    }

                    GameObject cardCloneGO = GameObject.Instantiate(cardPrefab) as GameObject;

                    cardCloneGO.transform.parent = listCardInDeckCurrentPart2;
                    cardCloneGO.transform.localPosition = pos;

                    CardGame cardClone = cardCloneGO.GetComponent<CardGame>();
                    cardClone.SetCardGameShowInEditScene2(card, Game.ICards[card.baseId], atAdd, hpAdd, raceAttAdd, raceHpAdd);
                    cardClone.SetStarInEditDeck();

                    cardCloneGO.gameObject.AddComponent<DragDisCard>();
                    listCardGameInCurrentDeckPart2[count] = cardClone;

                    pos.x += 148;
                    count++;

                }

            }
        }
        // Inventory pages are built after the slots, so cards already in a slot can be shown grey.
        ShowAllCard();

        // Tutorial steps 13, 22 and 37 each advance by one. TutorialClickAddCard then places the
        // overlay at the first inventory card's position, (-190, -164).
        if (Game.hasTutorial && Game.currentHero.TutOrder == 13)
        {
            Game.currentHero.TutOrder = 14;
            TutorialClickAddCard();
        }
        else if (Game.hasTutorial && Game.currentHero.TutOrder == 22)
        {
            Game.currentHero.TutOrder = 23;
            TutorialClickAddCard();
        }
        else if (Game.hasTutorial && Game.currentHero.TutOrder == 37)
        {
            Game.currentHero.TutOrder = 38;
            TutorialClickAddCard();
        }
        // Set after ShowAllCard has built the pages.
        editCard = 1;
    }

    /// <summary>
    /// Opens the god editing panel. While discarding, this button clears every pick instead. The
    /// picked deck needs at least one card, otherwise a prompt offers GoToEditDeck; after that, the
    /// same active-deck check as in GoToEditDeck applies.
    /// </summary>
    public void GoToEditGod()
    {

        if (isDestroying)
        {
            ChoiceNo();
            return;
        }
        if (listCard == null)
        {
            listCard = Game.GetInventoryCard();

            if (listCard != null)
                listCardOrder = new List<Card>(listCard);
            else
            {
                listCard = new List<Card>();
                listCardOrder = new List<Card>();
            }
        }

        if (listGod == null)
        {
            listGod = Game.GetInventoryGod();

            if (listGod != null)
                listGodOrder = new List<GodSever>(listGod);
            else
            {
                listGod = new List<GodSever>();
                listGodOrder = new List<GodSever>();
            }
        }

        ThongBao.Instance.gameObject.SetActive(false);
        int _deckId = Game.listDecks[deckGroup.SelectedIndex].id;
        if(Game.listDecks[deckGroup.SelectedIndex].listCard.Count <= 0)
        {
            ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel56"),
                LanguageManager.GetText("EditDeckScreenLabel29"), LanguageManager.GetText("EditDeckScreenLabel55"), this.gameObject, "GoToEditDeck");
            return;

        }
        if (_deckId != deckId)
        {
            ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel53") + (deckGroup.SelectedIndex + 1) + LanguageManager.GetText("EditDeckScreenLabel54"), 
                LanguageManager.GetText("EditDeckScreenLabel37"), LanguageManager.GetText("EditDeckScreenLabel55"), gameObject, "SetDeckChoice");
            _callbackAfterContinue = GoToEditGod;
            return;
        }

        // The part-one god icons are rebuilt below, so they are cleared only once nothing returns
        // early.
        for (int i = 0; i < listGodInDeckCurrentPart1.childCount; i++)
        {
            GameObject.Destroy(listGodInDeckCurrentPart1.GetChild(i).gameObject);
        }

        // The sort bar only applies to cards, so it is hidden here.
        oderBar.SetActive(false);
        if(listGod.Count <= 0)
            noCardError.text = LanguageManager.GetText("EditDeckScreenLabel42");
        else noCardError.text = "";

		labelDestroy.text =LanguageManager.GetText("EditDeckScreenLabel39");
        editDeckPart1.SetActive(false);
        editDeckPart2.SetActive(true);

        for (int i = 0; i < deckLimit; i++)
        {
			listTapCardEditsPart2[i].SetUnlock ();
			listTapCardEditsPart2[i].enabled = true;
        }

        // Both card and god slots are unlocked because this panel rebuilds both kinds of slot.
        for (int i = 0; i < godLimit; i++)
        {
			listTapGodEditsPart1[i].SetUnlock ();
			listTapGodEditsPart1[i].enabled = true;
        }
        listCardGameInCurrentDeckPart2 = new CardGame[12];
        Vector3 pos = new Vector3(-246, 252, -1);
        for (int i = 0; i < Game.listDecks.Count; i++)
        {
            if (deckId == Game.listDecks[i].id)
            {

                for (int j = 0; j < listCardInDeckCurrentPart2.childCount; j++)
                {
                    GameObject.Destroy(listCardInDeckCurrentPart2.GetChild(j).gameObject);
                }

                int count = 0;
                for (int j = 0; j < Game.listDecks[i].listCard.Count; j++)
                {

                    Card card = Game.listDecks[i].listCard[j];
                    if (count == 6)
                    {
                        pos.x = -246;
                        pos.y = 107;
                    }

                    GameObject cardCloneGO = GameObject.Instantiate(cardPrefab) as GameObject;

                    cardCloneGO.transform.parent = listCardInDeckCurrentPart2;
                    cardCloneGO.transform.localPosition = pos;

                    CardGame cardClone = cardCloneGO.GetComponent<CardGame>();
                    cardClone.SetCardGameShowInEditScene2(card, Game.ICards[card.baseId], atAdd, hpAdd, raceAttAdd, raceHpAdd);
                    cardClone.SetStarInEditDeck();

                    cardCloneGO.gameObject.AddComponent<DragDisCard>();
                    listCardGameInCurrentDeckPart2[count] = cardClone;

                    pos.x += 148;
                    count++;

                }

                //Add icon

                count = 0;
                // God icons go back into the first panel's container at the same four positions
                // ShowDataDeck uses. listGodGameInCurrentDeckPart1 is refilled so that ShowAllGod
                // can grey the gods already slotted.
                Vector3[] posGods = new Vector3[4];
                posGods[0] = new Vector3(18, -162, -151);
                posGods[1] = new Vector3(-38, -219, -151);
                posGods[2] = new Vector3(18, -275, -151);
                posGods[3] = new Vector3(74, -219, -151);
                listGodGameInCurrentDeckPart1 = new GodGame[4];
                for (int j = 0; j < Game.listDecks[i].listGod.Count; j++)
                {
                    GameObject godGO = GameObject.Instantiate(godPrefab) as GameObject;
                    godGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    godGO.transform.parent = listGodInDeckCurrentPart1;
                    godGO.transform.localPosition = posGods[count];

                    GodGame godGame = godGO.GetComponent<GodGame>();
                    godGO.AddComponent<DragDisGod>();

                    godGame.SetDeckGodIcon(Game.listDecks[i].listGod[j]);

                    listGodGameInCurrentDeckPart1[count] = godGame;

                    count++;
                }

            }
        }

        ShowAllGod();

        editCard = 2;
    }


    /// <summary>
    /// Desc: Update show card khi vào edit card data trong edit deck scene.
    /// </summary>
    private void ShowAllCard()
    {

        for (int i = 0; i < listCard1Transform.childCount; i++)
        {
            GameObject.Destroy(listCard1Transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < listCard2Transform.childCount; i++)
        {
            GameObject.Destroy(listCard2Transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < listCard3Transform.childCount; i++)
        {
            GameObject.Destroy(listCard3Transform.GetChild(i).gameObject);
        }

        // Page 0 sits in front at x 0 and page 1 waits to its right at 800. listCard3 is parked to
        // the left at -800, ready for recycling.
        listCard1Transform.localPosition = new Vector3(0, 0, -100);
        listCard1Transform.gameObject.SetActive(true);
        listCard2Transform.localPosition = new Vector3(800, 0, -100);
        listCard2Transform.gameObject.SetActive(true);
        listCard3Transform.localPosition = new Vector3(-800, 0, -100);

        pageCard = 0;

        listCardCanDestroy.Clear();

        Vector3 pos = new Vector3(-190, -164, 0);
        for (int i = 0; i < listCardOrder.Count; i++)
        {
            Card card = listCardOrder[i];
            // Positions restart every five items, giving x values -190, -30, 130, 290 and 450
            // within a page, so item 7 sits at 130.
            if (i % 5 == 0) { pos = new Vector3(-190, -164, 0); }
            GameObject cardGO = GameObject.Instantiate(cardPrefab) as GameObject;
            cardGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
            // Any exception while setting up a card, such as a baseId missing from the Game.ICards
            // dictionary, is logged, and the card object is left without a parent or position.
            try
            {
                
                CardGame cg = cardGO.GetComponent<CardGame>();
                cg.SetCardGameShowInEditScene1(card, Game.ICards[card.baseId]);
                cardGO.name = card.id + "";

                for (int j = 0; j < listCardGameInCurrentDeckPart2.Length; j++)
                {
                    CardGame current = listCardGameInCurrentDeckPart2[j];
                    if (current != null && cg.card.id == current.card.id)
                    {
                        cg.SetColorGray();
                    }
                }

                DragCardPage dragCardPage = cardGO.AddComponent<DragCardPage>();
                dragCardPage.AddRadioButton(radio, isDestroying);

                // Items 0-4 go to page 0 and items 5-9 to page 1. The loop stops after item 9.
                if (i < 5)
                    cardGO.transform.parent = listCard1Transform;
                else if (i < 10)
                    cardGO.transform.parent = listCard2Transform;
                
				cardGO.transform .localPosition = pos;
                pos.x += 160;
            }
            catch (Exception)
            {
                Debug.Log(card.baseId + "card.baseId");
            }
			if (i >= 9) break;
        }
		// At page 0 listCard3 holds no page, so it stays hidden until NextPageCard reaches page 1.
		listCard3Transform.gameObject.SetActive (false);
		LockScene.Instance.gameObject.SetActive(false);
		Resources.UnloadUnusedAssets();

    }

    /// <summary>
    /// Desc: Update show god khi vào edit god data trong edit deck scene.
    /// </summary>
    private void ShowAllGod()
    {

        for (int i = 0; i < listCard1Transform.childCount; i++)
        {
            GameObject.Destroy(listCard1Transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < listCard2Transform.childCount; i++)
        {
            GameObject.Destroy(listCard2Transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < listCard3Transform.childCount; i++)
        {
            GameObject.Destroy(listCard3Transform.GetChild(i).gameObject);
        }

        listCard1Transform.localPosition = new Vector3(0, 0, -100);
        listCard1Transform.gameObject.SetActive(true);
        listCard2Transform.localPosition = new Vector3(800, 0, -100);
        listCard2Transform.gameObject.SetActive(true);
		listCard3Transform.localPosition = new Vector3(-800, 0, -100);

        pageCard = 0;

        listCardCanDestroy.Clear();


        Vector3 pos = new Vector3(-190, -164, 0);
        for (int i = 0; i < listGodOrder.Count; i++)
        {
            GodSever god = listGodOrder[i];
            if (i % 5 == 0) pos = new Vector3(-190, -164, 0);
            GameObject godGO = GameObject.Instantiate(godPrefab) as GameObject;
            godGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
            GodGame godGame = godGO.GetComponent<GodGame>();
            godGame.SetDeckGod(god);
            godGO.name = god.id + "";
            // A god that matches any of the four god slots is greyed.
            for (int j = 0; j < listGodGameInCurrentDeckPart1.Length; j++)
            {
                GodGame current = listGodGameInCurrentDeckPart1[j];
                if (current != null && godGame.deckGod.id == current.deckGod.id)
                {
                    godGame.SetColorGray();
                }
            }
            DragGodPage dragGodPage = godGO.AddComponent<DragGodPage>();
            dragGodPage.AddRadioButton(radio, isDestroying);

            if (i < 5)
                godGO.transform.parent = listCard1Transform;
            else if (i < 10)
                godGO.transform.parent = listCard2Transform;

            godGO.transform.localPosition = pos;
            pos.x += 160;
            if (i >= 9) break;
        }
		listCard3Transform.gameObject.SetActive (false);
        LockScene.Instance.gameObject.SetActive(false);
        Resources.UnloadUnusedAssets();

    }

    /// <summary>
    /// Leaves for InventorScreen with InventorScreenScript.moTabTrangBi set. While discarding, this
    /// button instead picks every item in the current list. The same non-empty-deck and active-deck
    /// checks as in GoToEditGod run first, and a deck switch stores this method to run again.
    /// </summary>
    public void GoToInventor()
    {

        if (isDestroying)
        {
            ChoiceAll();
            return;
        }
        int _deckId = Game.listDecks[deckGroup.SelectedIndex].id;
        if (Game.listDecks[deckGroup.SelectedIndex].listCard.Count <= 0)
        {
            
            ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel56"),
                LanguageManager.GetText("EditDeckScreenLabel29"), LanguageManager.GetText("EditDeckScreenLabel55"), this.gameObject, "GoToEditDeck");
            return;
        }

        if (_deckId != deckId)
        {

            ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel53") + (deckGroup.SelectedIndex + 1) + LanguageManager.GetText("EditDeckScreenLabel54"),
                LanguageManager.GetText("EditDeckScreenLabel37"), LanguageManager.GetText("EditDeckScreenLabel55"), gameObject, "SetDeckChoice");
            _callbackAfterContinue = GoToInventor;
            return;
        }
        InventorScreenScript.moTabTrangBi = true;
        LockScene.Instance.LoadLevel("InventorScreen");
    }

    /// <summary>
    /// The three GoToOderDeck methods each load the OderListCard popup from Resources and pass a
    /// different ShowOder index: 0, 1 or 2.
    /// </summary>
    public void GoToOderDeck1()
    {
        oder = Instantiate(Resources.Load("OderListCard", typeof(OderListCard))) as OderListCard;
        oder.ShowOder(0);
    }
    public void GoToOderDeck2()
    {
        oder = Instantiate(Resources.Load("OderListCard", typeof(OderListCard))) as OderListCard;
        oder.ShowOder(1);
    }
    public void GoToOderDeck3()
    {
        oder = Instantiate(Resources.Load("OderListCard", typeof(OderListCard))) as OderListCard;
        oder.ShowOder(2);
    }
    /// <summary>
    /// Destroys the popup made by a GoToOderDeck call and frees its assets. oder has to have been
    /// set by one of those calls.
    /// </summary>
    public void HideOderDeck()
    {
        GameObject.Destroy(oder.gameObject);
        Resources.UnloadUnusedAssets();
        oder = null;
    }

    /// <summary>
    /// Back button of the second panel. While discarding, it clears all picks and then calls
    /// DesTroyCard, which finds no picks and leaves discard mode. Otherwise, if the slots differ
    /// from the saved deck, a prompt offers EditCard to save or reopening the panel, which rebuilds
    /// the slots from the saved deck. With no change, the panel closes at once.
    /// </summary>
    public void EditBack()
    {
        if (isDestroying)
        {
            ChoiceNo();
            DesTroyCard();
            return;
        }
        if (editCard == 1)
        {
            if (CheckEditCard())
            {
                ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel64"),
                    LanguageManager.GetText("EditDeckScreenLabel23"), LanguageManager.GetText("EditDeckScreenLabel55"), this.gameObject, "EditCard", "GoToEditDeck");
            }
            else
            {
                SetEditBack();
            }
        }
        else if (editCard == 2)
        {
            if (CheckEditGod())
            {
                ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel64"),
                    LanguageManager.GetText("EditDeckScreenLabel23"), LanguageManager.GetText("EditDeckScreenLabel55"), this.gameObject, "EditCard", "GoToEditGod");
            }
            else
            {
                SetEditBack();
            }
        }
    }

    /// <summary>
    /// True when the card slots no longer match the saved active deck. The number of filled slots
    /// must equal the deck size, and every saved card id must sit in some slot. Positions are not
    /// compared, so moving cards between slots counts as no change: saved {5, 9} against slots [9,
    /// null, 5] gives false.
    /// </summary>
    private bool CheckEditCard()
    {
        bool result = false;
        bool found = false;
        int count = 0;
        for (int l = 0; l < listCardGameInCurrentDeckPart2.Length; l++)
        {
            if (listCardGameInCurrentDeckPart2[l] != null) count++;
        }
        for (int i = 0; i < Game.listDecks.Count; i++)
        {
            if (deckId == Game.listDecks[i].id)
            {
                //check so luong card
                if (Game.listDecks[i].listCard.Count != count)
                {
                    result = true;
                    break;
                }

                for (int j = 0; j < Game.listDecks[i].listCard.Count; j++)
                {
                    for (int l = 0; l < listCardGameInCurrentDeckPart2.Length; l++)
                    {
                        // Within one card's search, an empty slot at deckLimit - 1 ends the search
                        // as not found, so slots past the last unlocked one are not examined.
                        if (listCardGameInCurrentDeckPart2[l] == null){
                            if(l == deckLimit - 1){
                                found = false;
                                break;
                            }
                            continue;
                        }
                        if (listCardGameInCurrentDeckPart2[l].card.id == Game.listDecks[i].listCard[j].id)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        result = true;
                        break;
                    }
                    // Reset so that the next saved card starts its search as not found.
                    found = false;
                }

            }
        }

        return result;
    }

    /// <summary>
    /// Same test as CheckEditCard, run on the god slots against the active deck's gods, with
    /// godLimit - 1 as the slot where an empty entry ends a search.
    /// </summary>
    private bool CheckEditGod()
    {
        bool result = false;
        int count = 0;
        for (int l = 0; l < listGodGameInCurrentDeckPart1.Length; l++)
        {
            if (listGodGameInCurrentDeckPart1[l] != null) count++;
        }
        for (int i = 0; i < Game.listDecks.Count; i++)
        {
            if (deckId == Game.listDecks[i].id)
            {
                //check so luong god
                if (Game.listDecks[i].listGod.Count != count)
                {
                    result = true;
                    break;
                }

                bool found = false;
                for (int j = 0; j < Game.listDecks[i].listGod.Count; j++)
                {
                    for (int l = 0; l < listGodGameInCurrentDeckPart1.Length; l++)
                    {
                        if (listGodGameInCurrentDeckPart1[l] == null)
                        {
                            if (l == godLimit - 1)
                            {
                                found = false;
                                break;
                            }
                            continue;
                        }
                        if (listGodGameInCurrentDeckPart1[l].deckGod.id == Game.listDecks[i].listGod[j].id)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        result = true;
                        break;
                    }
                    found = false;
                }

            }
        }

        return result;
    }

    /// <summary>
    /// Returns to the first panel and leaves edit mode. Stopping coroutines can cut a page scroll
    /// short.
    /// </summary>
    private void SetEditBack()
    {

        ThongBao.Instance.gameObject.SetActive(false);
        editDeckPart1.SetActive(true);
        editDeckPart2.SetActive(false);
        editCard = 0;

        StopAllCoroutines();
        // A page scroll stopped here no longer frees the scroll lock itself.
        DragCardPage.isScroll = false;
        DragGodPage.isScroll = false;
    }
    /// <summary>
    /// xoá hoặc add list card xuống mục 
    /// item choice card
    /// </summary>
    private void ChoiceAll()
    {
        if (editCard == 1)
        {
            // thêm hoặc xoá vào list card xoá
            for (int i = 0; i < listCard1Transform.childCount; i++)
            {
                Transform card = listCard1Transform.GetChild(i);
                tk2dUIToggleButton button = card.GetComponent<DragCardPage>().radio;
                if (button != null)
                {
                    button.gameObject.SetActive(true);
                    button.IsOn = true;
                }
            }
            for (int i = 0; i < listCard2Transform.childCount; i++)
            {
                Transform card = listCard2Transform.GetChild(i);
                tk2dUIToggleButton button = card.GetComponent<DragCardPage>().radio;
                if (button != null)
                {
                    button.gameObject.SetActive(true);
                    button.IsOn = true;
                }
            }
            for (int i = 0; i < listCard3Transform.childCount; i++)
            {
                Transform card = listCard3Transform.GetChild(i);
                tk2dUIToggleButton button = card.GetComponent<DragCardPage>().radio;
                if (button != null)
                {
                    button.gameObject.SetActive(true);
                    button.IsOn = true;
                }
            }
            // The pick list is rebuilt after the radios change, so it ends up as exactly the ids
            // of the current list.
            listCardCanDestroy.Clear();
            for (int i = 0; i < listCardOrder.Count; i++)
            {
                listCardCanDestroy.Add(listCardOrder[i].id);
            }
        }
        else if (editCard == 2)
        {
            for (int i = 0; i < listCard1Transform.childCount; i++)
            {
                Transform card = listCard1Transform.GetChild(i);
                tk2dUIToggleButton button = card.GetComponent<DragGodPage>().radio;
                if (button != null)
                {
                    button.gameObject.SetActive(true);
                    button.IsOn = true;
                }
            }
            for (int i = 0; i < listCard2Transform.childCount; i++)
            {
                Transform card = listCard2Transform.GetChild(i);
                tk2dUIToggleButton button = card.GetComponent<DragGodPage>().radio;
                if (button != null)
                {
                    button.gameObject.SetActive(true);
                    button.IsOn = true;
                }
            }
            for (int i = 0; i < listCard3Transform.childCount; i++)
            {
                Transform card = listCard3Transform.GetChild(i);
                tk2dUIToggleButton button = card.GetComponent<DragGodPage>().radio;
                if (button != null)
                {
                    button.gameObject.SetActive(true);
                    button.IsOn = true;
                }
            }
             listCardCanDestroy.Clear();
            for (int i = 0; i < listGodOrder.Count; i++)
            {
                listCardCanDestroy.Add(listGodOrder[i].id);
            }
        }
    }
    /// <summary>
    /// Clears every discard pick and turns off each shown radio, while keeping the radios visible.
    /// </summary>
    private void ChoiceNo()
    {
        if (editCard == 1)
        {
            for (int i = 0; i < listCard1Transform.childCount; i++)
            {
                Transform card = listCard1Transform.GetChild(i);
                tk2dUIToggleButton button = card.GetComponent<DragCardPage>().radio;
                if (button != null)
                {
                    button.gameObject.SetActive(true);
                    button.IsOn = false;
                }
            }
            for (int i = 0; i < listCard2Transform.childCount; i++)
            {
                Transform card = listCard2Transform.GetChild(i);
                tk2dUIToggleButton button = card.GetComponent<DragCardPage>().radio;
                if (button != null)
                {
                    button.gameObject.SetActive(true);
                    button.IsOn = false;
                }
            }
            for (int i = 0; i < listCard3Transform.childCount; i++)
            {
                Transform card = listCard3Transform.GetChild(i);
                tk2dUIToggleButton button = card.GetComponent<DragCardPage>().radio;
                if (button != null)
                {
                    button.gameObject.SetActive(true);
                    button.IsOn = false;
                }
            }
            listCardCanDestroy.Clear();
        }
        else if (editCard == 2)
        {
            for (int i = 0; i < listCard1Transform.childCount; i++)
            {
                Transform card = listCard1Transform.GetChild(i);
                tk2dUIToggleButton button = card.GetComponent<DragGodPage>().radio;
                if (button != null)
                {
                    button.gameObject.SetActive(true);
                    button.IsOn = false;
                }
            }
            for (int i = 0; i < listCard2Transform.childCount; i++)
            {
                Transform card = listCard2Transform.GetChild(i);
                tk2dUIToggleButton button = card.GetComponent<DragGodPage>().radio;
                if (button != null)
                {
                    button.gameObject.SetActive(true);
                    button.IsOn = false;
                }
            }
            for (int i = 0; i < listCard3Transform.childCount; i++)
            {
                Transform card = listCard3Transform.GetChild(i);
                tk2dUIToggleButton button = card.GetComponent<DragGodPage>().radio;
                if (button != null)
                {
                    button.gameObject.SetActive(true);
                    button.IsOn = false;
                }
            }
            listCardCanDestroy.Clear();
        }
    }

    /// <summary>
    /// Reply carrying all decks and the screen's limits. Values are read in the fixed order the
    /// reply is written: active deck id, cost cap, card slot limit, god slot limit, a size, the
    /// serialized DeckSever list, then the attack, race, hp and hero-hp bonuses. Game.listDecks is
    /// replaced, each deck's cards are reordered, the slot unlock state and the first-panel cards
    /// are refreshed, and the lock is released.
    /// </summary>
    public void CheckUnlockSlotCard(byte[] bytes)
    {
        ThreadControl.QueueOnMainThread(() =>
            {
                // Replaced rather than cleared, so any list reference taken earlier keeps the old
                // decks.
                Game.listDecks = new List<DeckSever>();
                MemoryStream ms = new MemoryStream(bytes);
                BinaryReader br = new BinaryReader(ms);

                deckId = BaseClassSerializer.DeserializeInt(br);
                limitCost = BaseClassSerializer.DeserializeInt(br);
                deckLimit = BaseClassSerializer.DeserializeInt(br);
                godLimit = BaseClassSerializer.DeserializeInt(br);
                int sizeList = BaseClassSerializer.DeserializeInt(br);
                BaseClassSerializer[] listResult = BaseClassSerializer.DeserializeSerial(br, typeof(DeckSever));

                atAdd = BaseClassSerializer.DeserializeInt(br);
                int raceAdd = BaseClassSerializer.DeserializeInt(br);
                hpAdd = BaseClassSerializer.DeserializeInt(br);
                hpHeroAdd = BaseClassSerializer.DeserializeInt(br);
                // A race bonus above 9 is split by its decimal digits: 35 gives raceAttAdd 3 and
                // raceHpAdd 5. A value of 9 or less leaves both as they were.
                if(raceAdd > 9)
                {
                    raceAttAdd = int.Parse((raceAdd + "")[0] + "");
                    raceHpAdd = int.Parse((raceAdd + "")[1] + "");
                }

                for (int i = 0; i < listResult.Length; i++)
                {
                    // The nested loop that follows is an exchange sort into descending id order: a
                    // later card with a larger id swaps into position j. Ids [3, 7, 5] become [7,
                    // 3, 5] and then [7, 5, 3].
                    DeckSever s = (DeckSever)listResult[i];

                     /// Set lai vi tri quan bai cho dung
                    for (int j = 0; j < s.listCard.Count - 1; j++)
                    {
                        for (int k = j + 1; k < s.listCard.Count; k++)
                        {
                            if(s.listCard[k].id > s.listCard[j].id)
                            {
                                Card tmp = s.listCard[k];
                                s.listCard[k] = s.listCard[j];
                                s.listCard[j] = tmp;
                            }

                        }
                    }
                    Game.listDecks.Add(s);
                }

                // A server limit above the stored count means a slot was just unlocked, so the
                // animation runs and then records the new count. Otherwise the stored count
                // follows the server, even when the server's value is lower.
                if (deckLimit > Game.slotCard)
                {
                    StartCoroutine(ShowUnlock());
                    
                }
                else
                {
                    Game.slotCard = deckLimit;

                    System.IO.File.WriteAllText(FilePath.pathWriteData + "/slotCard.bytes", deckLimit + "");
                }

                // God slots up to the new godLimit are unlocked.
                for (int i = 0; i < godLimit; i++)
                {
                    listTapGodEditsPart1[i].SetUnlock();
                    listTapGodEditsPart1[i].enabled = true;
                }
                
                int totalAtt = 0;
                int totalHp = 0;
                for (int i = 0; i < Game.listDecks.Count; i++)
                {

                    DeckSever d = Game.listDecks[i];

                    if (deckId == d.id)
                    {
                        for (int j = 0; j < d.listCard.Count; j++)
                        {
                            Card c = d.listCard[j];
                            // Each card of the active deck must already have a first-panel object
                            // named card plus its id, as built by ShowDataDeck. The card is
                            // restyled with the new bonuses rather than recreated.
                            CardGame cg = listCardInDeckCurrentPart1.FindChild("card" + c.id).GetComponent<CardGame>();
                            cg.ReSetCardGameShowInEditScene1(c, Game.ICards[c.baseId], atAdd, hpAdd, raceAttAdd, raceHpAdd);
                            totalAtt += c.att;
                            totalHp += c.hpMax;
                        }
                    }

                }
                infoLabel.text = LanguageManager.GetText("EditDeckScreenLabel1") + ": " + Game.currentHero.level + "\n" +
                    LanguageManager.GetText("EditDeckScreenLabel21") + ": " + LanguageManager.GetText("EditDeckScreenLabel" + (14 + Game.currentHero.att)) + "\n" +
                    LanguageManager.GetText("EditDeckScreenLabel49") + ": " + (Game.currentHero.hp + hpHeroAdd) + "\n"+
                    LanguageManager.GetText("EditDeckScreenLabel58") + ": " + totalAtt + "\n" +
                    LanguageManager.GetText("EditDeckScreenLabel57") + ": " + totalHp + "\n" +
                    LanguageManager.GetText("EditDeckScreenLabel51") + ": " + limitCost;

                // currentCost keeps the total ShowDataDeck computed; it is not recalculated from
                // the new deck data.
                currentCostLabel.text = currentCost + "/" + limitCost;
                // Tutorial checks run only after the data is in place.
                CheckTutorial();
				LockScene.Instance.gameObject.SetActive(false);
            });
    }

    /// <summary>
    /// Check tutorial.
    /// </summary>
    void CheckTutorial()
    {

        Debug.Log("Edit DeckScreen:" + Game.currentHero.TutOrder);

        if (Game.hasTutorial && Game.currentHero.TutOrder == 12)
        {
            TutorialClickChinhsua();
        }
        else if (Game.hasTutorial && Game.currentHero.TutOrder == 19)
        {
            TutorialClickChinhsua();
        }
        else if (Game.hasTutorial && Game.currentHero.TutOrder == 21)
        {
            TutorialClickChinhsua();
        }
        else if (Game.hasTutorial && Game.currentHero.TutOrder == 36)
        {
            TutorialClickChinhsua();
        }
    }

    /// <summary>
    /// Show data deck
    /// </summary>
    void ShowDataDeck()
    {
        for (int i = 0; i < Game.slotCard; i++)
        {
            Destroy(listSlotCardEditsPart1[i].transform.GetChild(0).gameObject);
        }

        for (int i = 0; i < godLimit; i++)
        {
            listTapGodEditsPart1[i].SetUnlock();
            listTapGodEditsPart1[i].enabled = true;
        }
        for (int i = 0; i < Game.listDecks.Count; i++)
        {
            DeckSever deck = Game.listDecks[i];

            if (deckId == deck.id)
            {
                // Keeps the deck picker in step with the active deck, so the GoTo methods' deckId
                // check passes without a prompt.
                deckGroup.SelectedIndex = i;

                deckCountLabel.text = LanguageManager.GetText("EditDeckScreenLabel38") + (i + 1);

                Vector3 pos = new Vector3(-243, 104, 0);
                int count = 0;
                currentCost = 0;
                int totalAtt = 0;
                int totalHp = 0;
                for (int j = 0; j < deck.listCard.Count; j++)
                {

                    Card card = deck.listCard[j];
                    if (count == 6) { pos.x = -243; pos.y = -125; }
                    GameObject cardGO = GameObject.Instantiate(cardPrefab) as GameObject;
                    cardGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    cardGO.name = "card" + card.id;
                    cardGO.transform.parent = listCardInDeckCurrentPart1;
                    cardGO.transform.localPosition = pos;

                    CardGame cardGame = cardGO.GetComponent<CardGame>();
                    
                    CardBase cardBase = Game.ICards[card.baseId];

                    cardGame.SetCardGameShowInEditScene1(card, cardBase, atAdd, hpAdd, raceAttAdd, raceHpAdd);

                    if (card.type == 0)
                    {
                        currentCost += cardBase.cost;
                    }
                    else if (card.type == 1)
                    {
                        currentCost += card.unCost;
                    }
                    pos.x += 150;
                    count++;
                    totalAtt += card.att;
                    totalHp += card.hpMax;

                }

                infoLabel.text = LanguageManager.GetText("EditDeckScreenLabel1") + ": " + Game.currentHero.level + "\n" +
                    LanguageManager.GetText("EditDeckScreenLabel21") + ": " + LanguageManager.GetText("EditDeckScreenLabel" + (14 + Game.currentHero.att)) + "\n" +
                    LanguageManager.GetText("EditDeckScreenLabel49") + ": " + (Game.currentHero.hp + hpHeroAdd) + "\n"+
                    LanguageManager.GetText("EditDeckScreenLabel58") + ": " + totalAtt + "\n" +
                    LanguageManager.GetText("EditDeckScreenLabel57") + ": " + totalHp + "\n" +
                    LanguageManager.GetText("EditDeckScreenLabel51") + ": " + limitCost;

                currentCostLabel.text = currentCost + "/" + limitCost;


                count = 0;
                Vector3[] posGods = new Vector3[4];
                posGods[0] = new Vector3(18, -162, -151);
                posGods[1] = new Vector3(-38, -219, -151);
                posGods[2] = new Vector3(18, -275, -151);
                posGods[3] = new Vector3(74, -219, -151);
                listGodGameInCurrentDeckPart1 = new GodGame[4];
                for (int j = 0; j < deck.listGod.Count; j++)
                {
                    GameObject godGO = GameObject.Instantiate(godPrefab) as GameObject;
                    godGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    godGO.transform.parent = listGodInDeckCurrentPart1;
                    godGO.transform.localPosition = posGods[count];

                    GodGame godGame = godGO.GetComponent<GodGame>();
                    godGO.AddComponent<DragDisGod>();

                    godGame.SetDeckGodIcon(deck.listGod[j]);

                    listGodGameInCurrentDeckPart1[count] = godGame;
                    count++;
                }
            }
        }
    }


    /// <summary>
    /// Unlock animation for the newest slot, index deckLimit - 1. After 0.3 seconds its first child
    /// is removed, unlockPrefab is placed 5 units lower on z than the slot and parented to it, and
    /// the frame shakes for 0.8 seconds. The new count is then stored in Game.slotCard and in
    /// slotCard.bytes, so the animation does not repeat.
    /// </summary>
    IEnumerator ShowUnlock()
    {
        yield return new WaitForSeconds(0.3f);
        Destroy(listSlotCardEditsPart1[deckLimit - 1].transform.GetChild(0).gameObject);
        GameObject uplockDeckSprite = Instantiate(unlockPrefab, listSlotCardEditsPart1[deckLimit - 1].transform.position - Vector3.forward * 5, Quaternion.identity) as GameObject;
        uplockDeckSprite.transform.parent = listSlotCardEditsPart1[deckLimit - 1].transform;
        iTween.ShakePosition(listSlotCardEditsPart1[deckLimit - 1].gameObject, iTween.Hash("x", 20, "y", 20, "time", 0.8f, "easeType", iTween.EaseType.linear));
        Game.slotCard = deckLimit;

        System.IO.File.WriteAllText(FilePath.pathWriteData + "/slotCard.bytes", deckLimit + "");
    }

    /// <summary>
    /// Leaves the screen. The deck picked in deckGroup has to have cards and be the active deck;
    /// otherwise the matching prompt is shown, and for a deck switch Back is stored to run again.
    /// Coroutines are stopped before the scene change.
    /// </summary>
    public void Back()
    {
        int _deckId = Game.listDecks[deckGroup.SelectedIndex].id;
        if (Game.listDecks[deckGroup.SelectedIndex].listCard.Count <= 0)
        {

            ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel56"),
                LanguageManager.GetText("EditDeckScreenLabel29"), LanguageManager.GetText("EditDeckScreenLabel55"), this.gameObject, "GoToEditDeck");
            return;
        }

        if (_deckId != deckId)
        {

            ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel53") + (deckGroup.SelectedIndex + 1) + LanguageManager.GetText("EditDeckScreenLabel54"),
                LanguageManager.GetText("EditDeckScreenLabel37"), LanguageManager.GetText("EditDeckScreenLabel55"), gameObject, "SetDeckChoice");
            _callbackAfterContinue = Back;
            return;
        }
        StopAllCoroutines();
        LockScene.Instance.LoadLevelBack();
    }

    /// <summary>
    /// Reply to a card save. With result 1, the active deck's card list is rebuilt from savedIds in
    /// slot order, each id looked up in listCard, and the first panel is redrawn; each saved id
    /// therefore has to exist in listCard. Any other result only releases the lock. On success the
    /// panel closes, or discard mode is entered when DesTroyCard asked for the save.
    /// </summary>
    public void SetResultUpdateCard(int result)
    {
        ThreadControl.QueueOnMainThread(() =>
        {
            if (result == 1)
            {

                for (int j = 0; j < listCardInDeckCurrentPart1.childCount; j++)
                {
                    GameObject.Destroy(listCardInDeckCurrentPart1.GetChild(j).gameObject);

                }

                Vector3 pos = new Vector3(-243, 104, 0);
                int count = 0;
                for (int i = 0; i < Game.listDecks.Count; i++)
                {

                    if (deckId == Game.listDecks[i].id)
                    {
                        Game.listDecks[i].listCard.Clear();
                        int totalAtt = 0;
                        int totalHp = 0;
                        for (int k = 0; k < savedIds.Count; k++)
                        {
                            Card card = listCard.Find(x => x.id == savedIds[k]);
                            Game.listDecks[i].listCard.Add(card);
                            
                            // Same two-row layout as ShowDataDeck: the seventh card starts the
                            // second row.
                            if (count == 6) { pos.x = -243; pos.y = -125; }
                            GameObject cardGO = GameObject.Instantiate(cardPrefab) as GameObject;
                            cardGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                            cardGO.name = "card" + card.id;
                            cardGO.transform.parent = listCardInDeckCurrentPart1;
                            cardGO.transform.localPosition = pos;

                            CardGame cardGame = cardGO.GetComponent<CardGame>();


                            cardGame.SetCardGameShowInEditScene1(card, Game.ICards[card.baseId], atAdd, hpAdd, raceAttAdd, raceHpAdd);
                            pos.x += 150;
                            count++;
                            totalAtt += card.att;
                            totalHp += card.hpMax;
                        }

                        infoLabel.text = LanguageManager.GetText("EditDeckScreenLabel1") + ": " + Game.currentHero.level + "\n" +
                            LanguageManager.GetText("EditDeckScreenLabel21") + ": " + LanguageManager.GetText("EditDeckScreenLabel" + (14 + Game.currentHero.att)) + "\n" +
                            LanguageManager.GetText("EditDeckScreenLabel49") + ": " + (Game.currentHero.hp + hpHeroAdd) + "\n" +
                            LanguageManager.GetText("EditDeckScreenLabel58") + ": " + totalAtt + "\n" +
                            LanguageManager.GetText("EditDeckScreenLabel57") + ": " + totalHp + "\n" +
                            LanguageManager.GetText("EditDeckScreenLabel51") + ": " + limitCost;

                        // currentCost is not recalculated here. It keeps the value from the last
                        // slot edit or deck draw.
                        currentCostLabel.text = currentCost + "/" + limitCost;
                    }
                }


                if (!saveBeforeDestroy)
                {
                    SetEditBack();
                }
                else
                {

                    DesTroyCard();
                }
                saveBeforeDestroy = false;
            }
			LockScene.Instance.gameObject.SetActive(false);
            Debug.Log(result + "");
        });
    }

    /// <summary>
    /// Reply to a god save. With result 1, the active deck's god list is replaced by the filled god
    /// slots in slot order. The icons need no redraw because slot edits already changed the first
    /// panel's container. Closing or entering discard mode follows the same rule as in
    /// SetResultUpdateCard.
    /// </summary>
    public void SetResultUpdateGod(int result)
    {
        ThreadControl.QueueOnMainThread(() =>
        {
            if (result == 1)
            {
                for (int i = 0; i < Game.listDecks.Count; i++)
                {

                    if (deckId == Game.listDecks[i].id)
                    {
                        Game.listDecks[i].listGod.Clear();
                        for (int j = 0; j < listGodGameInCurrentDeckPart1.Length; j++)
                        {
                            GodGame god = listGodGameInCurrentDeckPart1[j];
                            if (god != null)
                            {
                                Game.listDecks[i].listGod.Add(god.deckGod);
                            }
                        }
                    }
                }


                if (!saveBeforeDestroy)
                {
                    SetEditBack();
                }
                else
                {

                    DesTroyCard();
                }
                saveBeforeDestroy = false;
            }
            LockScene.Instance.gameObject.SetActive(false);
            Debug.Log(result + "");
        });
    }

    /// <summary>
    /// Puts newCard into card slot i. Any card already in slot i is sent back: its inventory
    /// object, found by its id name in whichever page container holds it, regains normal colour and
    /// its radio. If newCard already sits in another slot it is taken out there, so the move does
    /// not leave it in two slots. The new slot object is built from the listCard entry with the
    /// same id; if there is none, slot i stays empty.
    /// </summary>
    public void ChoiceCardUpdate(int i, CardGame newCard)
    {
        
        Vector3 pos = listTapCardEditsPart2[i].transform.localPosition;
        if (listCardGameInCurrentDeckPart2[i] != null)
        {
            Transform findcard = listCard1Transform.FindChild(listCardGameInCurrentDeckPart2[i].card.id + "");
            if (findcard != null)
            {
                findcard.GetComponent<CardGame>().SetColorNormal();
                findcard.GetComponent<DragCardPage>().AddRadioButton(radio, isDestroying);
            }
            else
            {
                findcard = listCard2Transform.FindChild(listCardGameInCurrentDeckPart2[i].card.id + "");
                if (findcard != null)
                {
                    findcard.GetComponent<CardGame>().SetColorNormal();
                    findcard.GetComponent<DragCardPage>().AddRadioButton(radio, isDestroying);
                }
                else
                {
                    findcard = listCard3Transform.FindChild(listCardGameInCurrentDeckPart2[i].card.id + "");
                    if (findcard != null)
                    {
                        findcard.GetComponent<CardGame>().SetColorNormal();
                        findcard.GetComponent<DragCardPage>().AddRadioButton(radio, isDestroying);
                    }
                }
            }
            Destroy(listCardGameInCurrentDeckPart2[i].gameObject);
            listCardGameInCurrentDeckPart2[i] = null;
		}
        for (int k = 0; k < listCardGameInCurrentDeckPart2.Length; k++)
        {
            if (listCardGameInCurrentDeckPart2[k] != null && listCardGameInCurrentDeckPart2[k].card.id == newCard.card.id)
            {
                Destroy(listCardGameInCurrentDeckPart2[k].gameObject);
                listCardGameInCurrentDeckPart2[k] = null;
                break;
            }
        }
        Card inventoryCard = listCard.Find(c => c.id == newCard.card.id);
        if (inventoryCard != null)
        {

            GameObject card = Instantiate(cardPrefab) as GameObject;
            card.transform.parent = listCardInDeckCurrentPart2;
            card.transform.localPosition = pos;

            CardGame cardGame = card.GetComponent<CardGame>();
            cardGame.SetCardGameShowInEditScene2(inventoryCard, Game.ICards[inventoryCard.baseId], atAdd, hpAdd, raceAttAdd, raceHpAdd);
            cardGame.SetStarInEditDeck();

            card.gameObject.AddComponent<DragDisCard>();

            listCardGameInCurrentDeckPart2[i] = card.GetComponent<CardGame>();
        }
        // The total is summed from the slotted cards' cost labels, which must hold integers for
        // int.Parse. The label turns red above limitCost: costs 4, 6 and 3 with a cap of 12 show
        // 13/12 in red.
        currentCost = 0;
        for (int j = 0; j < listCardGameInCurrentDeckPart2.Length; j++)
        {
            CardGame c = listCardGameInCurrentDeckPart2[j];
            if (c != null)
            {
                currentCost += int.Parse(c.costLabel.text);
            }

            currentCostLabel.text = currentCost + "/" + limitCost;
            if (currentCost > limitCost)
            {
                currentCostLabel.color = Color.red;
            }
            else
            {
                currentCostLabel.color = Color.white;
            }
        }

        // While the dragged inventory card is in a slot, it is greyed and loses its discard radio.
        newCard.SetColorGray();
        newCard.GetComponent<DragCardPage>().RemoveRadio();

        // Tutorial steps 14, 23 and 38 advance to 15, 24 and 39, and TutorialSaveEditCard then
        // moves them on to 16, 25 and 40.
        if (Game.hasTutorial && Game.currentHero.TutOrder == 14)
        {
            Game.currentHero.TutOrder = 15;
            TutorialSaveEditCard();
        }else if (Game.hasTutorial && Game.currentHero.TutOrder == 23)
        {
            Game.currentHero.TutOrder = 24;
            TutorialSaveEditCard();
        }else if (Game.hasTutorial && Game.currentHero.TutOrder == 38)
        {
            Game.currentHero.TutOrder = 39;
            TutorialSaveEditCard();
        }
    }

    /// <summary>
    /// God counterpart of ChoiceCardUpdate for god slot i. It restores the god previously in the
    /// slot, takes newGod out of any other slot, and places a new icon in the first panel's god
    /// container at the slot's position, 150 lower on z. There is no cost to recount.
    /// </summary>
    public void ChoiceGodUpdate(int i, GodGame newGod)
    {
        Vector3 pos = listTapGodEditsPart1[i].transform.localPosition;

        if (listGodGameInCurrentDeckPart1[i] != null)
        {
            Transform findcard = listCard1Transform.FindChild(listGodGameInCurrentDeckPart1[i].deckGod.id + "");
            if (findcard != null)
            {
                findcard.GetComponent<GodGame>().SetColorNormal();
                findcard.GetComponent<DragGodPage>().AddRadioButton(radio, isDestroying);
            }
            else
            {
                findcard = listCard2Transform.FindChild(listGodGameInCurrentDeckPart1[i].deckGod.id + "");
                if (findcard != null)
                {
                    findcard.GetComponent<GodGame>().SetColorNormal();
                    findcard.GetComponent<DragGodPage>().AddRadioButton(radio, isDestroying);
                }
                else
                {
                    findcard = listCard3Transform.FindChild(listGodGameInCurrentDeckPart1[i].deckGod.id + "");
                    if (findcard != null)
                    {
                        findcard.GetComponent<GodGame>().SetColorNormal();
                        findcard.GetComponent<DragGodPage>().AddRadioButton(radio, isDestroying);
                    }
                }
            }
            Destroy(listGodGameInCurrentDeckPart1[i].gameObject);
            listGodGameInCurrentDeckPart1[i] = null;
        }
        for (int k = 0; k < listGodGameInCurrentDeckPart1.Length; k++)
        {
            if (listGodGameInCurrentDeckPart1[k] != null && listGodGameInCurrentDeckPart1[k].deckGod.id == newGod.deckGod.id)
            {
                Destroy(listGodGameInCurrentDeckPart1[k].gameObject);
                listGodGameInCurrentDeckPart1[k] = null;
                break;
            }
        }

        GameObject god = Instantiate(godPrefab) as GameObject;
        god.transform.parent = listGodInDeckCurrentPart1;
        god.transform.localPosition = pos - Vector3.forward * 150;

        
        GodGame godGame = god.GetComponent<GodGame>();
        godGame.SetDeckGodIcon(newGod.deckGod);

        god.gameObject.AddComponent<DragDisGod>();

        listGodGameInCurrentDeckPart1[i] = god.GetComponent<GodGame>();

        newGod.SetColorGray();
        newGod.GetComponent<DragGodPage>().RemoveRadio();


    }

    /// <summary>
    /// Save handler, also named as the confirm action in the unsaved-changes prompts. In card mode
    /// a deck above limitCost is not sent: at tutorial step 40 the overlay moves and a prompt leads
    /// to Tutorial_thongbao, and otherwise a plain message is shown. A deck within the cap at step
    /// 40 finishes the tutorial. The filled slot ids go to savedIds in slot order and then to the
    /// server.
    /// </summary>
    public void EditCard()
    {
        ThongBao.Instance.gameObject.SetActive(false);
        if (editCard == 1)
        {
            if (currentCost > limitCost)
            {
                if (Game.hasTutorial && Game.currentHero.TutOrder == 40)
                {
                    if(lockTutorial == null)
                    {
                        lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                    }
                    lockTutorial.setLock(2, -125, 180, 100);
                    Vector3 pos = lockTutorial.transform.position;
                    pos.z = 20;
                    lockTutorial.transform.position = pos;
                    ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel45"), this.gameObject, "Tutorial_thongbao");

                }
                else
                {
                    ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel46"));
                }

                return;
            }
            else
            {
                if (Game.hasTutorial && Game.currentHero.TutOrder == 40)
                {
                    setTutFinished();
                }

            }
            LockScene.Instance.gameObject.SetActive(true);
            savedIds = new List<int>();
            for (int l = 0; l < listCardGameInCurrentDeckPart2.Length; l++)
            {
                if (listCardGameInCurrentDeckPart2[l] != null)
                {
                    savedIds.Add(listCardGameInCurrentDeckPart2[l].card.id);
                }
            }
            Protocol.HeroDeckAddCard(deckId, savedIds.ToArray());
            // Advances the tutorial right after sending, before the server answers.
            TutorialSaveEditCard_Success();
        }
        else
        {
            // Any mode other than 1 saves the god slots; SetResultUpdateGod handles the reply.
            LockScene.Instance.gameObject.SetActive(true);
            savedIds = new List<int>();
            for (int l = 0; l < listGodGameInCurrentDeckPart1.Length; l++)
            {
                if (listGodGameInCurrentDeckPart1[l] != null)
                {
                    savedIds.Add(listGodGameInCurrentDeckPart1[l].deckGod.id);
                }
            }
            Protocol.HeroDeckAddGod(deckId, savedIds.ToArray());
        }
    }


    /// <summary>
    /// Takes a card out of the slots. Every slot holding its id is emptied, the cost is summed
    /// again from the remaining labels, and the card's inventory object regains its colour and
    /// radio. At tutorial step 41, set by Tutorial_thongbao, the step moves to 42, and
    /// TutorialSaveEditCard then moves it to 43.
    /// </summary>
    public void RemoveCardInEdit(CardGame card)
    {
        for (int i = 0; i < listCardGameInCurrentDeckPart2.Length; i++)
        {
            if (listCardGameInCurrentDeckPart2[i] != null && listCardGameInCurrentDeckPart2[i].card.id == card.card.id)
            {
                Destroy(listCardGameInCurrentDeckPart2[i].gameObject);
                listCardGameInCurrentDeckPart2[i] = null;
            }
        }
        currentCost = 0;
        foreach (CardGame c in listCardGameInCurrentDeckPart2)
        {
            if (c != null)
            {
                currentCost += int.Parse(c.costLabel.text);
            }
            
            currentCostLabel.text = currentCost + "/" + limitCost;
            if (currentCost > limitCost)
            {
                currentCostLabel.color = Color.red;
            }
            else
            {
                currentCostLabel.color = Color.white;
            }
        }

        Transform findcard = listCard1Transform.FindChild(card.card.id + "");
        if (findcard != null)
        {
            findcard.GetComponent<CardGame>().SetColorNormal();
            findcard.GetComponent<DragCardPage>().AddRadioButton(radio, isDestroying);
        }
        else
        {
            findcard = listCard2Transform.FindChild(card.card.id + "");
            if (findcard != null)
            {
                findcard.GetComponent<CardGame>().SetColorNormal();
                findcard.GetComponent<DragCardPage>().AddRadioButton(radio, isDestroying);
            }
            else
            {
                findcard = listCard3Transform.FindChild(card.card.id + "");
                if (findcard != null)
                {
                    findcard.GetComponent<CardGame>().SetColorNormal();
                    findcard.GetComponent<DragCardPage>().AddRadioButton(radio, isDestroying);
                }
            }
        }
        if (Game.hasTutorial && Game.currentHero.TutOrder == 41)
        {
            Game.currentHero.TutOrder = 42;
            TutorialSaveEditCard();
        }
        return;

    }

    /// <summary>
    /// God counterpart of RemoveCardInEdit, with no cost total and no tutorial step.
    /// </summary>
    public void RemoveGodInEdit(GodGame god)
    {
        for (int i = 0; i < listGodGameInCurrentDeckPart1.Length; i++)
        {
            if (listGodGameInCurrentDeckPart1[i] != null && listGodGameInCurrentDeckPart1[i].deckGod.id == god.deckGod.id)
            {
                Destroy(listGodGameInCurrentDeckPart1[i].gameObject);
                listGodGameInCurrentDeckPart1[i] = null;
            }
        }

        Transform findcard = listCard1Transform.FindChild(god.deckGod.id + "");
        if (findcard != null)
        {
            findcard.GetComponent<GodGame>().SetColorNormal();
            findcard.GetComponent<DragGodPage>().AddRadioButton(radio, isDestroying);
        }
        else
        {
            findcard = listCard2Transform.FindChild(god.deckGod.id + "");
            if (findcard != null)
            {
                findcard.GetComponent<GodGame>().SetColorNormal();
                findcard.GetComponent<DragGodPage>().AddRadioButton(radio, isDestroying);
            }
            else
            {
                findcard = listCard3Transform.FindChild(god.deckGod.id + "");
                if (findcard != null)
                {
                    findcard.GetComponent<GodGame>().SetColorNormal();
                    findcard.GetComponent<DragGodPage>().AddRadioButton(radio, isDestroying);
                }
            }
        }

    }

    /// <summary>
    /// Turns to the next page unless a scroll is running or the current page is the last. The last
    /// page is (count - 1) / 5 in integer division: 23 items give pages 0 to 4, and an empty list
    /// gives 0, so no turn happens. Each container's target is its current x minus 800.
    /// </summary>
    private void NextPageCard()
    {
        if (DragCardPage.isScroll || DragGodPage.isScroll) return;

        if (editCard == 1)
        {
            if (pageCard >= (listCardOrder.Count - 1) / 5)
            {
                return;
            }
        }
        else if (editCard == 2)
        {
            if (pageCard >= (listGodOrder.Count - 1) / 5)
            {
                return;
            }
        }

        StartCoroutine(NextPageCard(listCard1Transform.position.x - 800, listCard2Transform.position.x - 800, listCard3Transform.position.x - 800));
    }

    /// <summary>
    /// Scroll animation and container recycling for a forward turn. Both scroll flags block other
    /// turns until the end. Active containers tween for 0.3 seconds while inactive ones jump, and
    /// the 0.35 second wait lets the tween finish before pageCard changes.
    /// </summary>
    public IEnumerator NextPageCard(float x1, float x2, float x3)
    {

        DragCardPage.isScroll = true;
        DragGodPage.isScroll = true;
        if (listCard1Transform.gameObject.activeSelf)
        {
            iTween.MoveTo(listCard1Transform.gameObject, iTween.Hash("x", x1, "time", 0.3f, "easeType", iTween.EaseType.linear));
        }
        else
        {
            listCard1Transform.localPosition = new Vector3(x1, 0, -100);
        }
        if (listCard2Transform.gameObject.activeSelf)
        {
            iTween.MoveTo(listCard2Transform.gameObject, iTween.Hash("x", x2, "time", 0.3f, "easeType", iTween.EaseType.linear));
        }
        else
        {
            listCard2Transform.localPosition = new Vector3(x2, 0, -100);
        }
        if (listCard3Transform.gameObject.activeSelf)
        {
            iTween.MoveTo(listCard3Transform.gameObject, iTween.Hash("x", x3, "time", 0.3f, "easeType", iTween.EaseType.linear));
        }
        else
        {
            listCard3Transform.localPosition = new Vector3(x3, 0, -100);
        }
		
        yield return new WaitForSeconds(0.35f);


        pageCard++;
        Debug.Log(pageCard);
        // listCard3 was hidden at page 0. From page 1 on it carries a page, so it is shown.
        if (pageCard == 1)
        {
            listCard3Transform.gameObject.SetActive(true);
        }

        // The container now two pages behind moves forward 2400, three pages, to become the page
        // after the current one, and is refilled with items 5p+5 to 5p+9, capped at the list's
        // end. At p = 1, listCard3 gets items 10-14; with 23 items, p = 3 gives listCard2 items
        // 20-22.
        if (pageCard % 3 == 2)
        {
            listCard1Transform.localPosition = new Vector3(listCard1Transform.localPosition.x + 2400, 0, -100);
            for (int i = 0; i < listCard1Transform.childCount; i++)
            {
                GameObject.Destroy(listCard1Transform.GetChild(i).gameObject);
            }
            Vector3 pos = new Vector3(-190, -164, 0);
            if (editCard == 1)
            {
                int maxCardGet = listCardOrder.Count;
                if (maxCardGet > pageCard * 5 + 10)
                {
                    maxCardGet = pageCard * 5 + 10;
                }
                for (int i = pageCard * 5 + 5; i < maxCardGet; i++)
                {
                    Card card = listCardOrder[i];
                    GameObject cardGO = GameObject.Instantiate(cardPrefab) as GameObject;
                    cardGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    DragCardPage dragCardPage = cardGO.AddComponent<DragCardPage>();

                    CardGame cg = cardGO.GetComponent<CardGame>();
                    cg.SetCardGameShowInEditScene1(card, Game.ICards[card.baseId]);
                    cardGO.name = card.id + "";
                    for (int j = 0; j < listCardGameInCurrentDeckPart2.Length; j++)
                    {
                        CardGame current = listCardGameInCurrentDeckPart2[j];
                        if (current != null && cg.card.id == current.card.id)
                        {
                            cg.SetColorGray();
                        }
                    }
                    dragCardPage.AddRadioButton(radio, isDestroying);

                    // Items picked earlier, including by ChoiceAll, come back ticked.
                    if (listCardCanDestroy.Contains(card.id)) dragCardPage.radio.IsOn = true;

                    cardGO.transform.parent = listCard1Transform;
                    cardGO.transform.localPosition = pos;
                    pos.x += 160;
                }
            } else
            {
                int maxCardGet = listGodOrder.Count;
                if (maxCardGet > pageCard * 5 + 10)
                {
                    maxCardGet = pageCard * 5 + 10;
                }
                for (int i = pageCard * 5 + 5; i < maxCardGet; i++)
                {
                    GodSever god = listGodOrder[i];
                    GameObject godGO = GameObject.Instantiate(godPrefab) as GameObject;
                    godGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    DragGodPage dragGodPage = godGO.AddComponent<DragGodPage>();

                    GodGame godGame = godGO.GetComponent<GodGame>();
                    godGame.SetDeckGod(god);
                    godGO.name = god.id + "";
                    for (int j = 0; j < listGodGameInCurrentDeckPart1.Length; j++)
                    {
                        GodGame current = listGodGameInCurrentDeckPart1[j];
                        if (current != null && godGame.deckGod.id == current.deckGod.id)
                        {
                            godGame.SetColorGray();
                        }
                    }
                    dragGodPage.AddRadioButton(radio, isDestroying);

                    if (listCardCanDestroy.Contains(god.id)) dragGodPage.radio.IsOn = true;

                    godGO.transform.parent = listCard1Transform;
                    godGO.transform.localPosition = pos;
                    pos.x += 160;
                }
            }
        }
        else if (pageCard % 3 == 0)
        {
            listCard2Transform.localPosition = new Vector3(listCard2Transform.localPosition.x + 2400, 0, -100);
            for (int i = 0; i < listCard2Transform.childCount; i++)
            {
                GameObject.Destroy(listCard2Transform.GetChild(i).gameObject);
            }
            Vector3 pos = new Vector3(-190, -164, 0);


            if (editCard == 1)
            {
                int maxCardGet = listCardOrder.Count;
                if (maxCardGet > pageCard * 5 + 10)
                {
                    maxCardGet = pageCard * 5 + 10;
                }
                for (int i = pageCard * 5 + 5; i < maxCardGet; i++)
                {
                    Card card = listCardOrder[i];
                    GameObject cardGO = GameObject.Instantiate(cardPrefab) as GameObject;
                    cardGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    DragCardPage dragCardPage = cardGO.AddComponent<DragCardPage>();

                    CardGame cg = cardGO.GetComponent<CardGame>();
                    cg.SetCardGameShowInEditScene1(card, Game.ICards[card.baseId]);
                    cardGO.name = card.id + "";
                    for (int j = 0; j < listCardGameInCurrentDeckPart2.Length; j++)
                    {
                        CardGame current = listCardGameInCurrentDeckPart2[j];
                        if (current != null && cg.card.id == current.card.id)
                        {
                            cg.SetColorGray();
                        }
                    }
                    dragCardPage.AddRadioButton(radio, isDestroying);

                    if (listCardCanDestroy.Contains(card.id)) dragCardPage.radio.IsOn = true;

                    cardGO.transform.parent = listCard2Transform;
                    cardGO.transform.localPosition = pos;
                    pos.x += 160;
                }
            }else
            {
                int maxCardGet = listGodOrder.Count;
                if (maxCardGet > pageCard * 5 + 10)
                {
                    maxCardGet = pageCard * 5 + 10;
                }
                for (int i = pageCard * 5 + 5; i < maxCardGet; i++)
                {
                    GodSever god = listGodOrder[i];
                    GameObject godGO = GameObject.Instantiate(godPrefab) as GameObject;
                    godGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    DragGodPage dragGodPage = godGO.AddComponent<DragGodPage>();

                    GodGame godGame = godGO.GetComponent<GodGame>();
                    godGame.SetDeckGod(god);
                    godGO.name = god.id + "";
                    for (int j = 0; j < listGodGameInCurrentDeckPart1.Length; j++)
                    {
                        GodGame current = listGodGameInCurrentDeckPart1[j];
                        if (current != null && godGame.deckGod.id == current.deckGod.id)
                        {
                            godGame.SetColorGray();
                        }
                    }
                    dragGodPage.AddRadioButton(radio, isDestroying);

                    if (listCardCanDestroy.Contains(god.id)) dragGodPage.radio.IsOn = true;

                    godGO.transform.parent = listCard2Transform;
                    godGO.transform.localPosition = pos;
                    pos.x += 160;
                }
            }
        }
        else if (pageCard % 3 == 1)
        {
            listCard3Transform.localPosition = new Vector3(listCard3Transform.localPosition.x + 2400, 0, -100);
            for (int i = 0; i < listCard3Transform.childCount; i++)
            {
                GameObject.Destroy(listCard3Transform.GetChild(i).gameObject);
            }
            Vector3 pos = new Vector3(-190, -164, 0);
            if (editCard == 1)
            {
                int maxCardGet = listCardOrder.Count;
                if (maxCardGet > pageCard * 5 + 10)
                {
                    maxCardGet = pageCard * 5 + 10;
                }
                for (int i = pageCard * 5 + 5; i < maxCardGet; i++)
                {
                    Card card = listCardOrder[i];
                    GameObject cardGO = GameObject.Instantiate(cardPrefab) as GameObject;
                    cardGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    DragCardPage dragCardPage = cardGO.AddComponent<DragCardPage>();

                    CardGame cg = cardGO.GetComponent<CardGame>();
                    cg.SetCardGameShowInEditScene1(card, Game.ICards[card.baseId]);
                    cardGO.name = card.id + "";
                    for (int j = 0; j < listCardGameInCurrentDeckPart2.Length; j++)
                    {
                        CardGame current = listCardGameInCurrentDeckPart2[j];
                        if (current != null && cg.card.id == current.card.id)
                        {
                            cg.SetColorGray();
                        }
                    }
                    dragCardPage.AddRadioButton(radio, isDestroying);

                    if (listCardCanDestroy.Contains(card.id)) dragCardPage.radio.IsOn = true;

                    cardGO.transform.parent = listCard3Transform;
                    cardGO.transform.localPosition = pos;
                    pos.x += 160;
                }
            }else
            {
                int maxCardGet = listGodOrder.Count;
                if (maxCardGet > pageCard * 5 + 10)
                {
                    maxCardGet = pageCard * 5 + 10;
                }
                for (int i = pageCard * 5 + 5; i < maxCardGet; i++)
                {
                    GodSever god = listGodOrder[i];
                    GameObject godGO = GameObject.Instantiate(godPrefab) as GameObject;
                    godGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    DragGodPage dragGodPage = godGO.AddComponent<DragGodPage>();

                    GodGame godGame = godGO.GetComponent<GodGame>();
                    godGame.SetDeckGod(god);
                    godGO.name = god.id + "";
                    for (int j = 0; j < listGodGameInCurrentDeckPart1.Length; j++)
                    {
                        GodGame current = listGodGameInCurrentDeckPart1[j];
                        if (current != null && godGame.deckGod.id == current.deckGod.id)
                        {
                            godGame.SetColorGray();
                        }
                    }
                    dragGodPage.AddRadioButton(radio, isDestroying);

                    if (listCardCanDestroy.Contains(god.id)) dragGodPage.radio.IsOn = true;

                    godGO.transform.parent = listCard3Transform;
                    godGO.transform.localPosition = pos;
                    pos.x += 160;
                }
            }
        }


        // On the last page the container just refilled is empty, so it is hidden.
        if (editCard == 1)
        {
            if (pageCard == (listCardOrder.Count - 1) / 5)
            {
                if (pageCard % 3 == 2)
                {
                    listCard1Transform.gameObject.SetActive(false);
                }
                else if (pageCard % 3 == 0)
                {
                    listCard2Transform.gameObject.SetActive(false);
                }
                else if (pageCard % 3 == 1)
                {
                    listCard3Transform.gameObject.SetActive(false);
                }
            }
        }
        else if (editCard == 2)
        {
            if (pageCard == (listGodOrder.Count - 1) / 5)
            {
                if (pageCard % 3 == 2)
                {
                    listCard1Transform.gameObject.SetActive(false);
                }
                else if (pageCard % 3 == 0)
                {
                    listCard2Transform.gameObject.SetActive(false);
                }
                else if (pageCard % 3 == 1)
                {
                    listCard3Transform.gameObject.SetActive(false);
                }
            }
        }

        // Releases the scroll flags so the next turn can start.
        DragCardPage.isScroll = false;
        DragGodPage.isScroll = false;


        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Turns back one page unless a scroll is running or page 0 is shown. Containers move 800 to
    /// the right.
    /// </summary>
    private void PrePageCard()
    {
        if (DragCardPage.isScroll || DragGodPage.isScroll || pageCard <= 0) return;

        StartCoroutine(PrePageCard(listCard1Transform.position.x + 800, listCard2Transform.position.x + 800, listCard3Transform.position.x + 800));
    }

    /// <summary>
    /// Backward counterpart of the forward turn: same flags, tween and wait, after which pageCard
    /// drops by one.
    /// </summary>
    public IEnumerator PrePageCard(float x1, float x2, float x3)
    {
        DragCardPage.isScroll = true;
        DragGodPage.isScroll = true;

        if (listCard1Transform.gameObject.activeSelf)
        {
            iTween.MoveTo(listCard1Transform.gameObject, iTween.Hash("x", x1, "time", 0.3f, "easeType", iTween.EaseType.linear));
        }
        else
        {
            listCard1Transform.localPosition = new Vector3(x1, 0, -100);
        }
        if (listCard2Transform.gameObject.activeSelf)
        {
            iTween.MoveTo(listCard2Transform.gameObject, iTween.Hash("x", x2, "time", 0.3f, "easeType", iTween.EaseType.linear));
        }
        else
        {
            listCard2Transform.localPosition = new Vector3(x2, 0, -100);
        }
        if (listCard3Transform.gameObject.activeSelf)
        {
            iTween.MoveTo(listCard3Transform.gameObject, iTween.Hash("x", x3, "time", 0.3f, "easeType", iTween.EaseType.linear));
        }
        else
        {
            listCard3Transform.localPosition = new Vector3(x3, 0, -100);
        }
        yield return new WaitForSeconds(0.35f);


        pageCard--;
        Debug.Log(pageCard);

        if (editCard == 1)
        {
            // Leaving the last page brings back the container hidden there. For the new page p,
            // that container is the one that held page p + 2.
            if (pageCard + 1 == (listCardOrder.Count - 1) / 5)
            {
                if (pageCard % 3 == 1)
                {
                    listCard1Transform.gameObject.SetActive(true);
                }
                else if (pageCard % 3 == 2)
                {
                    listCard2Transform.gameObject.SetActive(true);
                }
                else if (pageCard % 3 == 0)
                {
                    listCard3Transform.gameObject.SetActive(true);
                }
            }
        }else
        {
            if (pageCard + 1 == (listGodOrder.Count - 1) / 5)
            {
                if (pageCard % 3 == 1)
                {
                    listCard1Transform.gameObject.SetActive(true);
                }
                else if (pageCard % 3 == 2)
                {
                    listCard2Transform.gameObject.SetActive(true);
                }
                else if (pageCard % 3 == 0)
                {
                    listCard3Transform.gameObject.SetActive(true);
                }
            }
        }

        // The container two pages ahead moves back 2400 to hold the page before the new one: items
        // 5p-5 to 5p-1, starting no lower than 0. At p = 2, listCard2 is refilled with items 5-9.
        // At p = 0, listCard3 gets no items and is hidden below.
        if (pageCard % 3 == 1)
        {
            listCard1Transform.localPosition = new Vector3(listCard1Transform.localPosition.x - 2400, 0, -100);
            for (int i = 0; i < listCard1Transform.childCount; i++)
            {
                GameObject.Destroy(listCard1Transform.GetChild(i).gameObject);
            }
			Vector3 pos = new Vector3(-190, -164, 0);
			int minCardGet = 0;
			if (0 < pageCard * 5 - 5) minCardGet = pageCard * 5 - 5;
            if (editCard == 1)
            {
                for (int i = minCardGet; i < pageCard * 5; i++)
                {
                    Card card = listCardOrder[i];
                    GameObject cardGO = GameObject.Instantiate(cardPrefab) as GameObject;
                    cardGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    DragCardPage dragCardPage = cardGO.AddComponent<DragCardPage>();

                    CardGame cg = cardGO.GetComponent<CardGame>();
                    cg.SetCardGameShowInEditScene1(card, Game.ICards[card.baseId]);
                    cardGO.name = card.id + "";
                    for (int j = 0; j < listCardGameInCurrentDeckPart2.Length; j++)
                    {
                        CardGame current = listCardGameInCurrentDeckPart2[j];
                        if (current != null && cg.card.id == current.card.id)
                        {
                            cg.SetColorGray();
                        }
                    }
                    dragCardPage.AddRadioButton(radio, isDestroying);

                    if (listCardCanDestroy.Contains(card.id)) dragCardPage.radio.IsOn = true;

                    cardGO.transform.parent = listCard1Transform;
                    cardGO.transform.localPosition = pos;
                    pos.x += 160;
                }
            } else
            {
                for (int i = minCardGet; i < pageCard * 5; i++)
                {
                    GodSever god = listGodOrder[i];
                    GameObject godGO = GameObject.Instantiate(godPrefab) as GameObject;
                    godGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    DragGodPage dragGodPage = godGO.AddComponent<DragGodPage>();

                    GodGame godGame = godGO.GetComponent<GodGame>();
                    godGame.SetDeckGod(god);
                    godGO.name = god.id + "";
                    for (int j = 0; j < listGodGameInCurrentDeckPart1.Length; j++)
                    {
                        GodGame current = listGodGameInCurrentDeckPart1[j];
                        if (current != null && godGame.deckGod.id == current.deckGod.id)
                        {
                            godGame.SetColorGray();
                        }
                    }
                    dragGodPage.AddRadioButton(radio, isDestroying);

                    if (listCardCanDestroy.Contains(god.id)) dragGodPage.radio.IsOn = true;

                    godGO.transform.parent = listCard1Transform;
                    godGO.transform.localPosition = pos;
                    pos.x += 160;
                }
            }
        }
        else if (pageCard % 3 == 2)
        {
            listCard2Transform.localPosition = new Vector3(listCard2Transform.localPosition.x - 2400, 0, -100);
            for (int i = 0; i < listCard2Transform.childCount; i++)
            {
                GameObject.Destroy(listCard2Transform.GetChild(i).gameObject);
            }
            Vector3 pos = new Vector3(-190, -164, 0);
			int minCardGet = 0;
			if (0 < pageCard * 5 - 5) minCardGet = pageCard * 5 - 5;
            if (editCard == 1)
            {
                for (int i = minCardGet; i < pageCard * 5; i++)
                {
                    Card card = listCardOrder[i];
                    GameObject cardGO = GameObject.Instantiate(cardPrefab) as GameObject;
                    cardGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    DragCardPage dragCardPage = cardGO.AddComponent<DragCardPage>();

                    CardGame cg = cardGO.GetComponent<CardGame>();
                    cg.SetCardGameShowInEditScene1(card, Game.ICards[card.baseId]);
                    cardGO.name = card.id + "";
                    for (int j = 0; j < listCardGameInCurrentDeckPart2.Length; j++)
                    {
                        CardGame current = listCardGameInCurrentDeckPart2[j];
                        if (current != null && cg.card.id == current.card.id)
                        {
                            cg.SetColorGray();
                        }
                    }
                    dragCardPage.AddRadioButton(radio, isDestroying);

                    if (listCardCanDestroy.Contains(card.id)) dragCardPage.radio.IsOn = true;

                    cardGO.transform.parent = listCard2Transform;
                    cardGO.transform.localPosition = pos;
                    pos.x += 160;
                }
            } else
            {
                for (int i = minCardGet; i < pageCard * 5; i++)
                {
                    GodSever god = listGodOrder[i];
                    GameObject godGO = GameObject.Instantiate(godPrefab) as GameObject;
                    godGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    DragGodPage dragGodPage = godGO.AddComponent<DragGodPage>();

                    GodGame godGame = godGO.GetComponent<GodGame>();
                    godGame.SetDeckGod(god);
                    godGO.name = god.id + "";
                    for (int j = 0; j < listGodGameInCurrentDeckPart1.Length; j++)
                    {
                        GodGame current = listGodGameInCurrentDeckPart1[j];
                        if (current != null && godGame.deckGod.id == current.deckGod.id)
                        {
                            godGame.SetColorGray();
                        }
                    }
                    dragGodPage.AddRadioButton(radio, isDestroying);

                    if (listCardCanDestroy.Contains(god.id)) dragGodPage.radio.IsOn = true;

                    godGO.transform.parent = listCard2Transform;
                    godGO.transform.localPosition = pos;
                    pos.x += 160;
                }
            }
        }
        else if (pageCard % 3 == 0)
        {
            listCard3Transform.localPosition = new Vector3(listCard3Transform.localPosition.x - 2400, 0, -100);
            for (int i = 0; i < listCard3Transform.childCount; i++)
            {
                GameObject.Destroy(listCard3Transform.GetChild(i).gameObject);
            }
            Vector3 pos = new Vector3(-190, -164, 0);
			int minCardGet = 0;
			if (0 < pageCard * 5 - 5) minCardGet = pageCard * 5 - 5;
            if (editCard == 1)
            {
                for (int i = minCardGet; i < pageCard * 5; i++)
                {
                    Card card = listCardOrder[i];
                    GameObject cardGO = GameObject.Instantiate(cardPrefab) as GameObject;
                    cardGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    DragCardPage dragCardPage = cardGO.AddComponent<DragCardPage>();

                    CardGame cg = cardGO.GetComponent<CardGame>();
                    cg.SetCardGameShowInEditScene1(card, Game.ICards[card.baseId]);
                    cardGO.name = card.id + "";
                    for (int j = 0; j < listCardGameInCurrentDeckPart2.Length; j++)
                    {
                        CardGame current = listCardGameInCurrentDeckPart2[j];
                        if (current != null && cg.card.id == current.card.id)
                        {
                            cg.SetColorGray();
                        }
                    }
                    dragCardPage.AddRadioButton(radio, isDestroying);

                    if (listCardCanDestroy.Contains(card.id)) dragCardPage.radio.IsOn = true;

                    cardGO.transform.parent = listCard3Transform;
                    cardGO.transform.localPosition = pos;
                    pos.x += 160;
                }
            }else
            {
                for (int i = minCardGet; i < pageCard * 5; i++)
                {
                    GodSever god = listGodOrder[i];
                    GameObject godGO = GameObject.Instantiate(godPrefab) as GameObject;
                    godGO.transform.localScale = new Vector3(1.15f, 1.15f, 1.0f);
                    DragGodPage dragGodPage = godGO.AddComponent<DragGodPage>();

                    GodGame godGame = godGO.GetComponent<GodGame>();
                    godGame.SetDeckGod(god);
                    godGO.name = god.id + "";
                    for (int j = 0; j < listGodGameInCurrentDeckPart1.Length; j++)
                    {
                        GodGame current = listGodGameInCurrentDeckPart1[j];
                        if (current != null && godGame.deckGod.id == current.deckGod.id)
                        {
                            godGame.SetColorGray();
                        }
                    }
                    dragGodPage.AddRadioButton(radio, isDestroying);

                    if (listCardCanDestroy.Contains(god.id)) dragGodPage.radio.IsOn = true;

                    godGO.transform.parent = listCard3Transform;
                    godGO.transform.localPosition = pos;
                    pos.x += 160;
                }
            }
        }

        if (pageCard == 0)
        {
            listCard3Transform.gameObject.SetActive(false);
        }

        DragCardPage.isScroll = false;
        DragGodPage.isScroll = false;
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Moves the containers to the given x values over 0.2 seconds without changing pageCard,
    /// holding the scroll flags for 0.25 seconds.
    /// </summary>
    public IEnumerator HoldPageCard(float x1, float x2, float x3)
    {
        DragCardPage.isScroll = true;
        DragGodPage.isScroll = true;
        if (listCard1Transform.gameObject.activeSelf)
        {
            iTween.MoveTo(listCard1Transform.gameObject, iTween.Hash("x", x1, "time", 0.2f, "easeType", iTween.EaseType.linear));
        }
        else
        {
            listCard1Transform.localPosition = new Vector3(x1, 0, -100);
        }
        if (listCard2Transform.gameObject.activeSelf)
        {
            iTween.MoveTo(listCard2Transform.gameObject, iTween.Hash("x", x2, "time", 0.2f, "easeType", iTween.EaseType.linear));
        }
        else
        {
            listCard2Transform.localPosition = new Vector3(x2, 0, -100);
        }
        if (listCard3Transform.gameObject.activeSelf)
        {
            iTween.MoveTo(listCard3Transform.gameObject, iTween.Hash("x", x3, "time", 0.2f, "easeType", iTween.EaseType.linear));
        }
        else
        {
            listCard3Transform.localPosition = new Vector3(x3, 0, -100);
        }

        yield return new WaitForSeconds(0.25f);
        DragCardPage.isScroll = false;
        DragGodPage.isScroll = false;
    }

    /// <summary>
    /// Discard button, with three outcomes. Outside discard mode it first asks to save unsaved card
    /// or god slot changes, remembering to come back here; if there are none, it enters discard
    /// mode, moves the button rows, and rebuilds the list without items that sit in any deck and,
    /// for cards, without type 1 cards. In discard mode with picks it goes on to the rarity check,
    /// and with no picks it leaves discard mode and rebuilds the full list.
    /// </summary>
    private void DesTroyCard()
    {
        if (!isDestroying)
        {

            // Both checks run whatever the mode, so a change in either kind of slot leads to the
            // save prompt.
            if (CheckEditCard() || CheckEditGod())
            {
                ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel64"),
                    LanguageManager.GetText("EditDeckScreenLabel23"), LanguageManager.GetText("EditDeckScreenLabel55"), this.gameObject, "EditCard", "Cancel");
                saveBeforeDestroy = true;
                return;
            }

            isDestroying = true;
            labelDestroy.text = LanguageManager.GetText("EditDeckScreenLabel37");
            iTween.MoveTo(groupButtonPart1, iTween.Hash("y", -316, "time", .25f, "easeType", iTween.EaseType.linear));
            iTween.MoveTo(groupButtonPart2, iTween.Hash("y", -404, "time", .25f, "easeType", iTween.EaseType.linear));

            if (editCard == 1)
            {
                for (int i = 0; i < Game.listDecks.Count; i++)
                {
                    for (int j = 0; j < Game.listDecks[i].listCard.Count; j++)
                    {
                        // Find gives null for cards already gone from the list, and List.Remove
                        // with null simply returns false.
                        Card c = listCardOrder.Find(x => x.id == Game.listDecks[i].listCard[j].id);
                        listCardOrder.Remove(c);
                    }
                }
                for (int i = listCardOrder.Count - 1; i >= 0; i--)
                {
                    if (listCardOrder[i].type == 1)
                    {
                        listCardOrder.RemoveAt(i);
                    }
                }
                ShowAllCard();
            }else if(editCard == 2)
            {
                for (int i = 0; i < Game.listDecks.Count; i++)
                {
                    for (int j = 0; j < Game.listDecks[i].listGod.Count; j++)
                    {
                        GodSever c = listGodOrder.Find(x => x.id == Game.listDecks[i].listGod[j].id);
                        listGodOrder.Remove(c);
                    }
                }
                ShowAllGod();
            }
        }
        else if (listCardCanDestroy.Count > 0)
        {
            // Picks go through the rarity check before anything is sent.
            WaitToCheckDelete();
        }
        else
        {
                isDestroying = false;
                labelDestroy.text = LanguageManager.GetText(editCard == 2 ? "EditDeckScreenLabel39" : "EditDeckScreenLabel27");
                iTween.MoveTo(groupButtonPart1, iTween.Hash("y", -404, "time", .25f, "easeType", iTween.EaseType.linear));
                iTween.MoveTo(groupButtonPart2, iTween.Hash("y", -316, "time", .25f, "easeType", iTween.EaseType.linear));
                if (editCard == 1)
                {
                    // The card list is rebuilt with the current sort and filters, while the god
                    // list is copied back whole.
                    OderListCardByOder(OderListCard.tangGiamIndex);
                }
                if (editCard == 2)
                {
                    listGodOrder = new List<GodSever>(listGod);
                    ShowAllGod();
                }
        }
    }

    /// <summary>
    /// Second button of the save-first prompt. It drops the pending discard and closes the prompt.
    /// </summary>
    private void Cancel()
    {
        saveBeforeDestroy = false;
        ThongBao.Instance.gameObject.SetActive(false);
    }

    /// <summary>
    /// Checks the picks for rare items before sending. A card counts as rare with star above 4 or
    /// base star above 3, and a god with star above 4 or base lv above 3. Any rare pick brings up a
    /// confirmation that names TeCard or TeGod; otherwise cards go to TeCardProcess and gods are
    /// sent in one request under the lock.
    /// </summary>
    private void WaitToCheckDelete()
    {

        if (editCard == 1)
        {
            bool hasRare = false;
            Dictionary<int, CardBase> listCardBase = Game.ICards;
            for (int i = 0; i < listCard.Count; i++)
            {
                for (int j = 0; j < listCardCanDestroy.Count; j++)
                {
                    if (listCard[i].id == listCardCanDestroy[j])
                    {
                        if (listCard[i].star > 4 || listCardBase[listCard[i].baseId].star > 3)
                        {
                            hasRare = true;
                            break;
                        }
                    }
                }
            }
            if (hasRare)
            {

                ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel63"),
                    LanguageManager.GetText("EditDeckScreenLabel37"), LanguageManager.GetText("EditDeckScreenLabel55"), this.gameObject, "TeCard");
            }
            else
            {
                TeCardProcess();
            }
        }else
        {
            bool hasRare = false;
            Dictionary<int, GodBase> listGodBase = Game.IGods;
            for (int i = 0; i < listGod.Count; i++)
            {
                for (int j = 0; j < listCardCanDestroy.Count; j++)
                {
                    if (listGod[i].id == listCardCanDestroy[j])
                    {
                        if (listGod[i].star > 4 || listGodBase[listGod[i].baseId].lv > 3)
                        {
                            hasRare = true;
                            break;
                        }
                    }
                }
            }
            if (hasRare)
            {

                ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel63"),
                    LanguageManager.GetText("EditDeckScreenLabel37"), LanguageManager.GetText("EditDeckScreenLabel55"), this.gameObject, "TeGod");
            }
            else
            {
                Protocol.HeroDeleteGod(listCardCanDestroy.ToArray());
                LockScene.Instance.gameObject.SetActive(true);
            }
        }

    }
    /// <summary>
    /// Confirm handler for the rare-card prompt.
    /// </summary>
    private void TeCard()
    {
        
        ThongBao.Instance.gameObject.SetActive(false);
        TeCardProcess();
    }
    /// <summary>
    /// Confirm handler for the rare-god prompt. ShowDestroyGodSuccess handles the reply.
    /// </summary>
    private void TeGod()
    {

        ThongBao.Instance.gameObject.SetActive(false);
        Protocol.HeroDeleteGod(listCardCanDestroy.ToArray());
        LockScene.Instance.gameObject.SetActive(true);
    }

    /// <summary>
    /// Server reply to god discard. The amount received is shown, the discarded gods are removed
    /// from listGod and the hero's gods, and the pages are rebuilt.
    /// </summary>
    public void ShowDestroyGodSuccess(int _nguyenThach)
    {
        ThreadControl.QueueOnMainThread(() =>
        {
            ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel47") + _nguyenThach + LanguageManager.GetText("EditDeckScreenLabel44"));

            // Leaves discard mode the same way as the no-pick branch of DesTroyCard.
            isDestroying = false;
            labelDestroy.text = LanguageManager.GetText("EditDeckScreenLabel39");
            iTween.MoveTo(groupButtonPart1, iTween.Hash("y", -404, "time", .25f, "easeType", iTween.EaseType.linear));
            iTween.MoveTo(groupButtonPart2, iTween.Hash("y", -316, "time", .25f, "easeType", iTween.EaseType.linear));

            GodSever god;
            for (int i = 0; i < listCardCanDestroy.Count; i++)
            {
                god = listGod.Find(g => g.id == listCardCanDestroy[i]);
                listGod.Remove(god);
                DataDeck.instance.RemoveGod(listCardCanDestroy[i]);

                // Copied after each removal, so the last copy holds listGod without any discarded
                // god.
                listGodOrder = new List<GodSever>(listGod);
            }
            // ShowAllGod clears listCardCanDestroy, so it has to run after the loop that reads the
            // picks.
            ShowAllGod();

            LockScene.Instance.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Adds or removes one id in the pick list. Add does not check whether the id is already there,
    /// and Remove takes out only the first match.
    /// </summary>
    public void ChoiceCardOrGodToDestroy(int cardId, bool isOn)
    {
        if (isOn)
        {
            listCardCanDestroy.Add(cardId);
        }
        else
        {
            listCardCanDestroy.Remove(cardId);
        }
    }


    /// <summary>
    /// Rebuilds listCardOrder from the sort popup's statics and shows it. oderIndex 0 collects the
    /// cards of every deck, each id once; any other value starts from all of listCard. A non-zero
    /// starIndex or raceIndex keeps only cards whose base star or race matches. The direction
    /// argument flips each comparison: 1 sorts high to low, and 0 is treated as -1, which sorts low
    /// to high.
    /// </summary>
    public void OderListCardByOder(int tangGiamSelectedIndex)
    {

        listCardOrder.Clear();

        switch(OderListCard.oderIndex)
        {
            case 0: //Inventory chua card
                bool check = false;
                for (int i = 0; i < Game.listDecks.Count; i++)
                {
                    for (int j = 0; j < Game.listDecks[i].listCard.Count; j++)
                    {
                        // The inner scan skips ids already collected from an earlier deck.
                        for (int k = 0; k < listCardOrder.Count; k++)
                        {
                            if (Game.listDecks[i].listCard[j].id == listCardOrder[k].id)
                            {
                                check = true;
                                break;
                            }
                        }
                        if (!check)
                        {
                            listCardOrder.Add(Game.listDecks[i].listCard[j]);

                        }
                        check = false;
                    }
                }
                break;
            default:
                listCardOrder = new List<Card>(listCard);
                break;
        }

        Dictionary<int, CardBase> listCardBase = Game.ICards;

        if(OderListCard.starIndex != 0)
        {
            for (int i = listCardOrder.Count - 1; i >= 0; i--)
            {
                if (listCardBase[listCardOrder[i].baseId].star != OderListCard.starIndex)
                {
                    listCardOrder.RemoveAt(i);
                }
            }
        }
        if (OderListCard.raceIndex != 0)
        {
            for (int i = listCardOrder.Count - 1; i >= 0; i--)
            {
                if (listCardBase[listCardOrder[i].baseId].race != OderListCard.raceIndex)
                {
                    listCardOrder.RemoveAt(i);
                }
            }
        }
        // With direction 1, attack 5 against 3 gives -(5 - 3) = -2, which puts the stronger card
        // first. Ties fall back to the base name in the same direction.
        if (tangGiamSelectedIndex == 0) tangGiamSelectedIndex = -1;

        switch (OderListCard.oderIndex)
        {

            case 1: // CONG KICH.
                listCardOrder.Sort((c1, c2) =>
                    {
                        int result = -tangGiamSelectedIndex * (c1.att - c2.att);
                        if (result == 0)
                            return -tangGiamSelectedIndex * String.Compare(listCardBase[c1.baseId].name, listCardBase[c2.baseId].name);

                        return result;
                    });
                break;
            case 2: // HP.
                listCardOrder.Sort((c1, c2) =>
                    {
                        int result = -tangGiamSelectedIndex * (c1.hpMax - c2.hpMax);
                        if (result == 0)
                            return -tangGiamSelectedIndex * String.Compare(listCardBase[c1.baseId].name, listCardBase[c2.baseId].name);

                        return result;
                    });
                break;
            // Mana uses the same cost rule as the deck total: unCost for type 1 cards and the base
            // cost otherwise.
            case 3: // MANA.
                listCardOrder.Sort((c1, c2) =>
                    {
                        int c1Cost = listCardBase[c1.baseId].cost;
                        if (c1.type == 1) c1Cost = c1.unCost;
                        int c2Cost = listCardBase[c2.baseId].cost;
                        if (c2.type == 1) c2Cost = c2.unCost;

                        int result = -tangGiamSelectedIndex * (c1Cost - c2Cost);
                        if (result == 0)
                            return -tangGiamSelectedIndex * String.Compare(listCardBase[c1.baseId].name, listCardBase[c2.baseId].name);

                        return result;
                    });
                break;
            case 4: // STAR.
                listCardOrder.Sort((c1, c2) =>
                    {
                        int result = -tangGiamSelectedIndex * (c1.star - c2.star);
                        if (result == 0)
                            return -tangGiamSelectedIndex * String.Compare(listCardBase[c1.baseId].name, listCardBase[c2.baseId].name);

                        return result;
                    });
                break;
            // oderIndex 0, -1 and any value above 4 sort by base name only.
            default:
                listCardOrder.Sort((c1, c2) => -tangGiamSelectedIndex * String.Compare(listCardBase[c1.baseId].name, listCardBase[c2.baseId].name));
                break;
        }

        // In discard mode, the same exclusions as in DesTroyCard are applied after sorting.
        if (isDestroying)
        {
            for (int i = 0; i < Game.listDecks.Count; i++)
            {
                for (int j = 0; j < Game.listDecks[i].listCard.Count; j++)
                {
                    Card c = listCardOrder.Find(x => x.id == Game.listDecks[i].listCard[j].id);
                    listCardOrder.Remove(c);
                }
            }
            for (int i = listCardOrder.Count - 1; i >= 0; i--)
            {
                if(listCardOrder[i].type == 1)
                {
                    listCardOrder.RemoveAt(i);
                }
            }
        }

        ShowAllCard();
        
        

    }

    /// <summary>
    /// Moves the tutorial from steps 12, 19, 21 and 36 to 13, 22, 22 and 37 respectively. In each
    /// case it creates the overlay if needed and places it with the same setLock values.
    /// </summary>
    public void TutorialClickChinhsua()
    {

        if (Game.hasTutorial)
        {
            if (Game.currentHero.TutOrder == 12)
            {
                Game.currentHero.TutOrder = 13;
                if(lockTutorial == null)
                {
                    lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                }
                lockTutorial.setLock(369, -315, 158, 62);
            }
            else if (Game.currentHero.TutOrder == 19)
            {
                Game.currentHero.TutOrder = 22;
                if (lockTutorial == null)
                {
                    lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                }
                lockTutorial.setLock(369, -315, 158, 62);
            }
            else if (Game.currentHero.TutOrder == 21)
            {
                Game.currentHero.TutOrder = 22;
                if (lockTutorial == null)
                {
                    lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                }
                lockTutorial.setLock(369, -315, 158, 62);
            }
            else if (Game.currentHero.TutOrder == 36)
            {
                Game.currentHero.TutOrder = 37;
                if (lockTutorial == null)
                {
                    lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                }
                lockTutorial.setLock(369, -315, 158, 62);
            }
        }
    }

    /// <summary>
    /// Places the overlay at steps 14, 23 and 38 without changing the step. Its position matches
    /// the first inventory card, (-190, -164).
    /// </summary>
    public void TutorialClickAddCard()
    {

        if (Game.hasTutorial)
        {
            if (Game.currentHero.TutOrder == 14)
            {
                if (lockTutorial == null)
                {
                    lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                }
                lockTutorial.setLock(-190, -164, 130, 190);
            }
            else if (Game.currentHero.TutOrder == 23)
            {
                if (lockTutorial == null)
                {
                    lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                }
                lockTutorial.setLock(-190, -164, 130, 190);
            }
            else if (Game.currentHero.TutOrder == 38)
            {
                if (lockTutorial == null)
                {
                    lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                }
                lockTutorial.setLock(-190, -164, 130, 190);
            }
        }
    }

    /// <summary>
    /// Moves steps 15, 24, 39 and 42 to 16, 25, 40 and 43, placing the overlay with the same
    /// setLock values each time.
    /// </summary>
    public void TutorialSaveEditCard()
    {

        if (Game.hasTutorial)
        {
            if (Game.currentHero.TutOrder == 15)
            {
                Game.currentHero.TutOrder = 16;
                if (lockTutorial == null)
                {
                    lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                }
                lockTutorial.setLock(368, -315, 158, 62);
            }
            else if (Game.currentHero.TutOrder == 24)
            {
                Game.currentHero.TutOrder = 25;
                if (lockTutorial == null)
                {
                    lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                }
                lockTutorial.setLock(368, -315, 158, 62);

            }
            else if (Game.currentHero.TutOrder == 39)
            {
                Game.currentHero.TutOrder = 40;
                if (lockTutorial == null)
                {
                    lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                }
                lockTutorial.setLock(368, -315, 158, 62);
            }
            else if (Game.currentHero.TutOrder == 42)
            {
                Game.currentHero.TutOrder = 43;
                if (lockTutorial == null)
                {
                    lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                }
                lockTutorial.setLock(368, -315, 158, 62);
            }
        }
    }

    /// <summary>
    /// Called right after a card save is sent. Steps 16, 25 and 43 move to 17, 26 and 44, and the
    /// numbers 3, 5 and 8 are sent with HeroUpdateTut and stored in TutOrderDone.
    /// </summary>
    public void TutorialSaveEditCard_Success()
    {

        if (Game.hasTutorial)
        {
            if (Game.currentHero.TutOrder == 16)
            {
                Game.currentHero.TutOrder = 17;
                if (lockTutorial == null)
                {
                    lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                }
                lockTutorial.setLock(527, -315, 158, 62);
                Protocol.HeroUpdateTut(3);
                Game.currentHero.TutOrderDone = 3;

            }
            else if (Game.currentHero.TutOrder == 25)
            {
                Game.currentHero.TutOrder = 26;
                if (lockTutorial == null)
                {
                    lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                }
                lockTutorial.setLock(527, -315, 158, 62);
                Protocol.HeroUpdateTut(5);
                Game.currentHero.TutOrderDone = 5;

            }
            else if (Game.currentHero.TutOrder == 43)
            {
                Game.currentHero.TutOrder = 44;
                if (lockTutorial == null)
                {
                    lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
                }
                lockTutorial.setLock(527, -315, 158, 62);
                Protocol.HeroUpdateTut(8);
                Game.currentHero.TutOrderDone = 8;

            }
        }
    }

    /// <summary>
    /// Handler of the over-cost prompt at tutorial step 40. It closes the prompt, places the
    /// overlay at the first card slot's position (-246, 252), and sets step 41, which
    /// RemoveCardInEdit waits for.
    /// </summary>
    public void Tutorial_thongbao()
    {
        ThongBao.Instance.gameObject.SetActive(false);
        if(lockTutorial == null)
        {
            lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
        }
        lockTutorial.setLock(-246, 252, 130, 130);
        Game.currentHero.TutOrder = 41;
    }
    /// <summary>
    /// The overlay is a separate object, so it is destroyed along with the screen. Instance is
    /// cleared only if it still names this screen, so a newer screen stays registered.
    /// </summary>
    private void OnDestroy()
    {
        if (lockTutorial != null)
        {
            Destroy(lockTutorial.gameObject);
        }
        if (_instance == this) _instance = null;
    }

    /// <summary>
    /// Callback that rebuilds the info text after hero data changes, summing att and hpMax over the
    /// active deck's cards. A deck with deckId has to exist in Game.listDecks, because Find returns
    /// null otherwise.
    /// </summary>
    public void UpdateHero()
    {
        ThreadControl.QueueOnMainThread(() => {
            int totalAtt = 0;
            int totalHp = 0;

            DeckSever d = Game.listDecks.Find(x => x.id == deckId);
            for (int j = 0; j < d.listCard.Count; j++)
            {
                Card c = d.listCard[j];
                totalAtt += c.att;
                totalHp += c.hpMax;

            }
            infoLabel.text = LanguageManager.GetText("EditDeckScreenLabel1") + ": " + Game.currentHero.level + "\n" +
                LanguageManager.GetText("EditDeckScreenLabel21") + ": " + LanguageManager.GetText("EditDeckScreenLabel" + (14 + Game.currentHero.att)) + "\n" +
                LanguageManager.GetText("EditDeckScreenLabel49") + ": " + (Game.currentHero.hp + hpHeroAdd) + "\n" +
                LanguageManager.GetText("EditDeckScreenLabel58") + ": " + totalAtt + "\n" +
                LanguageManager.GetText("EditDeckScreenLabel57") + ": " + totalHp + "\n" +
                LanguageManager.GetText("EditDeckScreenLabel51") + ": " + limitCost;

            currentCostLabel.text = currentCost + "/" + limitCost;
        });
    }



    /// <summary>
    /// Ends the tutorial. It reports 11 to the server, turns Game.hasTutorial off so no tutorial
    /// branch runs again, and removes the overlay.
    /// </summary>
    public void setTutFinished()
    {
        Protocol.HeroUpdateTut(11);
        Game.hasTutorial = false;
        Game.currentHero.TutOrderDone = 11;

        if (lockTutorial != null)
        {
            Destroy(lockTutorial.gameObject);
        }
    }

    /// <summary>
    /// Starts sending a card discard, stopping any earlier timeout first. With more than
    /// lengthProcess picks, the first batch goes out with the progress bar at 0/total and
    /// WaitConnect running; the coroutine is started by name so that StopCoroutine with that name
    /// can stop it. Otherwise all ids go in one request under the lock. Both paths set
    /// numberProcess to 1 and countProcess to 0 for TeCardProcessContinues.
    /// </summary>
    public void TeCardProcess()
    {
        
        StopCoroutine("WaitConnect");

        if (listCardCanDestroy.Count > lengthProcess)
        {

            int[] listId = new int[lengthProcess];
            for (int i = 0; i < lengthProcess; i++)
            {
                listId[i] = listCardCanDestroy[i];
            }

            processGroup.SetActive(true);
            processText.text = "0/" + listCardCanDestroy.Count;
            processSlide.ClipRect = new Rect(0, 0, 0, 1);

            numberProcess = 1;
			countProcess = 0;
            Protocol.HeroDeleteCard(listId);
            StartCoroutine("WaitConnect");
        }
        else
        {
			numberProcess = 1;
			countProcess = 0;
            Protocol.HeroDeleteCard(listCardCanDestroy.ToArray());
            LockScene.Instance.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Reply to each card discard request; it adds _value to countProcess. While numberProcess *
    /// lengthProcess is below the pick count, the next slice is sent. With 2500 picks, the first
    /// reply sends ids 1000-1999 at progress 1000/2500, the second sends 2000-2499 at 2000/2500,
    /// and the third finishes. A single-request discard finishes on its first reply, because 1000
    /// is not below its count.
    /// </summary>
    public void TeCardProcessContinues(int _value)
    {
        ThreadControl.QueueOnMainThread(() =>
        {
            StopCoroutine("WaitConnect");
            if (numberProcess * lengthProcess < listCardCanDestroy.Count)
            {
				countProcess += _value;
                int c = lengthProcess * (numberProcess + 1);

                if (c > listCardCanDestroy.Count) c = listCardCanDestroy.Count;

                int[] listId = new int[c - numberProcess * lengthProcess];
                int count = 0;
                
                for (int i = numberProcess * lengthProcess; i < c; i++)
                {
                    listId[count] = listCardCanDestroy[i];
                    count++;
                }
                processText.text = (numberProcess * lengthProcess) + "/" + listCardCanDestroy.Count;
                processSlide.ClipRect = new Rect(0, 0, numberProcess * lengthProcess / (float)listCardCanDestroy.Count, 1);
                numberProcess++;
                Protocol.HeroDeleteCard(listId);
                StartCoroutine("WaitConnect");
            }
            else
            {
                // Finishing hides the progress bar and the lock, shows the total, leaves discard
                // mode, removes the discarded cards from listCard, and rebuilds the sorted list.
                // That rebuild goes through ShowAllCard, which also clears the picks.
                processGroup.SetActive(false);
                LockScene.Instance.gameObject.SetActive(false);
				countProcess += _value;
                ThongBao.Instance.ShowInfo(LanguageManager.GetText("EditDeckScreenLabel43") + countProcess + LanguageManager.GetText("EditDeckScreenLabel44"));

                isDestroying = false;
                labelDestroy.text = LanguageManager.GetText("EditDeckScreenLabel27");
                iTween.MoveTo(groupButtonPart1, iTween.Hash("y", -404, "time", .25f, "easeType", iTween.EaseType.linear));
                iTween.MoveTo(groupButtonPart2, iTween.Hash("y", -316, "time", .25f, "easeType", iTween.EaseType.linear));
                Card card;
                for (int i = 0; i < listCardCanDestroy.Count; i++)
                {
                    card = listCard.Find(x => x.id == listCardCanDestroy[i]);
                    listCard.Remove(card);
                    listCardOrder = new List<Card>(listCard);
                }
                OderListCardByOder(OderListCard.tangGiamIndex);
            }
        });
    }


    /// <summary>
    /// Timeout for a discard batch. WaitForSeconds counts scaled time, so multiplying by
    /// Time.timeScale makes the wait about timeWait real seconds for any non-zero scale. If no
    /// reply stops it first, the progress bar hides and the reconnect prompt appears.
    /// </summary>
    IEnumerator WaitConnect()
    {
        yield return new WaitForSeconds(timeWait * Time.timeScale);
        processGroup.SetActive(false);
        ThongBao.Instance.ShowInfoReconnect(LanguageManager.GetText("disconnectionLog")
            , LanguageManager.GetText("tryAgain")
            , LanguageManager.GetText("textExit"));
    }
}
