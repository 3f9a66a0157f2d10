/*
 * Runs a four-tab upgrade screen: equipment items (tab 0), card level-up (tab 1), merging two
 * cards (tab 2) and merging three DeckGod entries (tab 3). ChoiceTab swaps panels, tears down the
 * other tabs' selections and asks RequestHelper for the tab's data. Server answers reach the
 * public callback methods, which queue their UI work onto the main thread through ThreadControl
 * and usually lower the LockScene overlay that request senders raise. Selecting a tile clones it
 * into a fixed slot, grays the original and requests requirements; confirming sends the upgrade or
 * merge and the matching *Success callback updates local lists and plays effects. listCard and
 * listGod hold the owned data, while listCardOrder and listGodOrder are the filtered, sorted views
 * that ShowListAllCard and ShowListAllGod lay out in 541-unit pages that Next and Pre slide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class UpgradeItemScreen : MonoBehaviour, HoiThoaiInterface
{
    /// <summary>
    /// Single live screen: Awake replaces it and OnDestroy clears it only when it still points at
    /// this object.
    /// </summary>
    private static UpgradeItemScreen instance;
    public GameObject upgradeItemPart1;
    public GameObject upgradeItemPart2;
    public GameObject upgradeItemPart3;
    /// <summary>
    /// listCard is the full owned collection; listCardOrder is the view currently shown, rebuilt by
    /// each tab, selection and sort, so filtering it never removes cards from listCard.
    /// </summary>
    public List<Card> listCard;
    public List<Card> listCardOrder;
    public List<DeckGod> listGod;
    public List<DeckGod> listGodOrder;
    public List<HeroItem> listItem;
    public Transform listItem1Transform;
    public Transform listItem2Transform;
    public Transform listItem3Transform;
    public Transform listCard1Transform;
    public Transform listCard2Transform;
    public Transform listCard3Transform;
    public tk2dUIToggleButtonGroup tabGroup;
    public GameObject cardPrefab;
    public GameObject godPrefab;
    public ItemUpgrade itemPrefab;
    /// <summary>
    /// Zero-based page indexes, reset to 0 whenever a list is redrawn; pageCard is shared by the
    /// card tabs and the god tab because they use the same list transforms.
    /// </summary>
    public int pageItem;
    public int pageCard;
    public tk2dTextMesh pageLabel;
    public tk2dTextMesh[] nguyenLieuLabel;
    public tk2dTextMesh[] nguyenLieu1Label;
    public tk2dSprite[] nguyenLieuBg;
    public tk2dTextMesh costLabel;
    public tk2dSprite nguyenThachIcon;
    public tk2dTextMesh nguyenThachLabel;
    public tk2dTextMesh dungHopKhoangLabel;
    public tk2dTextMesh[] listLevelItemLabel;
    public tk2dSprite[] listLevelItemBG;
    public tk2dUIToggleButton useBua;
    public GameObject effectPrefab;
    public tk2dSpriteAnimator success;
    public tk2dSpriteAnimator success1;
    public tk2dSpriteAnimator success2;
    public GameObject[] listBtCuongHoa;
    public StatusUpgrade statusUpgradePrefab;
    public tk2dSlicedSprite bgLeft;
    public GameObject oderGroup;
    public PopupInfoItemHeroScript popupInfoItemHeroScript;
    public GameObject popupAmount;
    public tk2dTextMesh warningLabel;
    /// <summary>
    /// Material counts keyed 0, 1 and 2; the relayout loops walk keys 0..Count-1, so the keys must
    /// stay contiguous from 0. Key 2 is the count raised by BuyBuaSuccess and spent when useBua is
    /// on.
    /// </summary>
    private Dictionary<int, int> dicNguyenLieu;
    public tk2dTextMesh missLabel;
    /// <summary>
    /// Counter shown as "n/4": UpgradeItemSuccess resets it to 0 on result 1 and raises it on any
    /// other result.
    /// </summary>
    private int maxMiss;
    /// <summary>
    /// Tab 1 slots: cardHide1 is the clone on the left, cardHide2 the clone on the right showing
    /// LevelUpFake, and cardHide3 the original list tile, which is only grayed and so is restored
    /// rather than destroyed.
    /// </summary>
    private CardGame cardHide1;
    private CardGame cardHide2;
    private CardGame cardHide3;
    /// <summary>
    /// Tab that ChoiceTab last set up fully; starting at -1 makes the first call always do the full
    /// setup.
    /// </summary>
    private int nguyenThachSelect = -1;
    /// <summary>
    /// Cost received by ShowNguyenThachToUpgrade, subtracted from the slot 0 count when a level-up
    /// succeeds.
    /// </summary>
    private int nguyenThachSelectShow;

    /// <summary>
    /// For each slot the Choice field is the clone shown in the slot and the Current field is the
    /// list tile grayed while chosen; undo and tab changes destroy the first and restore the
    /// second.
    /// </summary>
    public GodGame godChoice1;
    public GodGame godCurrent1;
    public CardGame cardChoice1;
    public CardGame cardCurrent1;
    /// <summary>
    /// Cost received by ShowDungHopKhoangToUpgrade, subtracted from the slot 0 count when a merge
    /// succeeds.
    /// </summary>
    private int nguyenThachSelectShow2;
    public GodGame godChoice2;
    public GodGame godCurrent2;
    public GodGame godChoice3;
    public GodGame godCurrent3;
    public CardGame cardChoice2;
    public CardGame cardCurrent2;
    public ItemUpgrade itemChoice;
    public ItemUpgrade itemCurrent;
    /// <summary>
    /// Result card shown after a merge; it is destroyed on tab changes and on a new card selection.
    /// </summary>
    private CardGame newCard;
    public tk2dTextMesh textGold;
    public tk2dTextMesh textSilver;
    private OderListCard oderListCard;
    /// <summary>
    /// Static so it can be set before this scene loads; -1 means no preselected item. Start opens
    /// tab 0 when it is set, and ShowListAllItem selects that item and resets it to -1.
    /// </summary>
    public static int itemInventorId = -1;
    /// <summary>
    /// Non-null while an item info request is pending, which blocks further requests until
    /// Inventory_Equipment_Info clears it.
    /// </summary>
    public HeroItem showCurrHeroItem;
    private GameObject handTouch;
    public GameObject handTouchPrefab;
    /// <summary>
    /// Its text must always hold a plain integer: Up1, Up2, Down1, Down2, BuyBua and BuyBuaSuccess
    /// all parse it.
    /// </summary>
    public tk2dTextMesh amuontBua;
    public tk2dTextMesh goldBua;

    public static UpgradeItemScreen Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        // Destroys the whole GameObject of any earlier instance so only one screen reacts to
        // callbacks.
        if (instance != null) Destroy(instance.gameObject);
        instance = this;
    }

    private void Start()
    {
        // Balance texts come from the shared balance object; setBalance repeats this when it
        // changes.
        textGold.text = FBInstantConnectScript.instance.balance.gold.ToString();
        textSilver.text = FBInstantConnectScript.instance.balance.silver.ToString();
        listItem = new List<HeroItem>();
        // Null results are replaced by empty lists so later Count, Find and copy calls work; the
        // order lists are separate List objects from the source lists.
        listCard = DataDeck.instance.DeckCard();
        if (listCard != null) listCardOrder = new List<Card>(listCard);
        else
        {
            listCard = new List<Card>();
            listCardOrder = new List<Card>();
        }
        listGod = DataDeck.instance.DeckGod();
        if (listGod != null) listGodOrder = new List<DeckGod>(listGod);
        else
        {
            listGod = new List<DeckGod>();
            listGodOrder = new List<DeckGod>();
        }
        // The overlay stays up until a callback such as ShowListAllItem, ShowNguyenThach or
        // ShowDungHopKhoang lowers it.
        LockScene.Instance.gameObject.SetActive(true);
        // Without a preselected item the screen opens on the card level-up tab.
        if (itemInventorId == -1)
        {
            tabGroup.SelectedIndex = 1;
            ChoiceTab();
            // When tutorial step 0 is still 0 the step is recorded as 1 on the server and the
            // "nangcap_1" dialog opens with this screen as listener, so HoiThoai_Finish runs when
            // it closes.
            if (DataMaster.instance.tutorialSteps[0] == 0)
            {
                RequestHelper.instance.Tutorial_Update(1);
                var hieuChinhDialog =
                    (DialogController) Instantiate(Resources.Load("HoiThoai", typeof(DialogController)));
                hieuChinhDialog.Hoithoai("nangcap_1");
                hieuChinhDialog.setListener(this);
            }
        }
        else
        {
            // A preselected item opens the equipment tab; the item itself is selected once the
            // item list arrives in ShowListAllItem.
            tabGroup.SelectedIndex = 0;
            ChoiceTab();
        }
    }

    private void Update()
    {
    }
    // 4 tab

    // tab nang cap trang bi

    // tab nang cap the bai

    // tab chuyen the bai

    // tab Te Than

    public void ChoiceTab()
    {
        // tab nang cap trang bi
        if (tabGroup.SelectedIndex == 0)
        {
            // Every branch first does the per-call work (cost label, dropping newCard) and then
            // returns early when nguyenThachSelect already equals its tab, so reselecting the
            // current tab keeps the selections and skips the info request at the end of the
            // method.
            costLabel.gameObject.SetActive(true);
            if (newCard != null) Destroy(newCard.gameObject);
            nguyenThachIcon.gameObject.SetActive(false);
            if (nguyenThachSelect == 0) return;
            LockScene.Instance.gameObject.SetActive(true);
            upgradeItemPart1.SetActive(true);
            listBtCuongHoa[0].SetActive(false);
            upgradeItemPart2.SetActive(false);
            upgradeItemPart3.SetActive(false);
            // The item tab uses its own item transforms, so the card list transforms are hidden;
            // ShowListAllCard shows them again.
            listCard1Transform.gameObject.SetActive(false);
            listCard2Transform.gameObject.SetActive(false);
            listCard3Transform.gameObject.SetActive(false);
            if (cardChoice1 != null) Destroy(cardChoice1.gameObject);
            if (cardCurrent1 != null) cardCurrent1.SetColorNormal();
            if (cardChoice2 != null) Destroy(cardChoice2.gameObject);
            if (cardCurrent2 != null) cardCurrent2.SetColorNormal();
            if (cardHide1 != null) Destroy(cardHide1.gameObject);
            if (cardHide2 != null) Destroy(cardHide2.gameObject);
            // cardHide3 is the original tile in the card list, so it is recolored instead of
            // destroyed.
            if (cardHide3 != null) cardHide3.SetColorNormal();
            if (godChoice1 != null) Destroy(godChoice1.gameObject);
            if (godChoice2 != null) Destroy(godChoice2.gameObject);
            if (godChoice3 != null) Destroy(godChoice3.gameObject);
            foreach (var label in nguyenLieu1Label) label.text = string.Empty;
            nguyenThachLabel.text = string.Empty;
            dungHopKhoangLabel.text = string.Empty;
            costLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel1");
            // The item tab uses a shorter left background (404 high, centred at y -161) than the
            // card tabs (747 high, centred at y -24).
            bgLeft.transform.localPosition = new Vector3(-291, -161, 94);
            bgLeft.dimensions = new Vector2(720, 404);
            oderGroup.SetActive(false);
            warningLabel.text = string.Empty;
            nguyenThachSelect = 0;
        }
        // tab nang cap the bai
        else if (tabGroup.SelectedIndex == 1)
        {
            costLabel.gameObject.SetActive(true);
            if (newCard != null) Destroy(newCard.gameObject);
            if (nguyenThachSelect == 1) return;
            // Resets the sort popup's static state: direction 1, no sort key (-1), and star and
            // race 0, which OderListCardByOder treats as no filter.
            OderListCard.tangGiamIndex = 1;
            OderListCard.oderIndex = -1;
            OderListCard.starIndex = 0;
            OderListCard.raceIndex = 0;
            LockScene.Instance.gameObject.SetActive(true);
            upgradeItemPart2.SetActive(true);
            listBtCuongHoa[1].SetActive(false);
            upgradeItemPart1.SetActive(false);
            upgradeItemPart3.SetActive(false);
            // A fresh copy of every owned card, so tab 1 lists everything.
            listCardOrder = new List<Card>(listCard);
            ShowListAllCard();
            if (itemChoice != null) Destroy(itemChoice.gameObject);
            if (cardChoice1 != null) Destroy(cardChoice1.gameObject);
            if (cardCurrent1 != null) cardCurrent1.SetColorNormal();
            if (cardChoice2 != null) Destroy(cardChoice2.gameObject);
            if (cardCurrent2 != null) cardCurrent2.SetColorNormal();
            if (godChoice1 != null) Destroy(godChoice1.gameObject);
            if (godChoice2 != null) Destroy(godChoice2.gameObject);
            if (godChoice3 != null) Destroy(godChoice3.gameObject);
            // Clears the six equipment level slots left from tab 0.
            for (var i = 0; i < 6; i++)
            {
                listLevelItemLabel[i].text = (string.Empty);
                listLevelItemBG[i].SetSprite("1");
            }
            foreach (var label in nguyenLieu1Label) label.text = string.Empty;
            nguyenThachLabel.text = string.Empty;
            dungHopKhoangLabel.text = string.Empty;
            costLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel1");
            bgLeft.transform.localPosition = new Vector3(-291, -24, 94);
            bgLeft.dimensions = new Vector2(720, 747);
            oderGroup.SetActive(true);
            warningLabel.text = string.Empty;
            nguyenThachSelect = 1;
        }
        else if (tabGroup.SelectedIndex == 2)
        {
            costLabel.gameObject.SetActive(true);
            if (nguyenThachSelect == 2) return;
            OderListCard.tangGiamIndex = 1;
            OderListCard.oderIndex = -1;
            OderListCard.starIndex = 0;
            OderListCard.raceIndex = 0;
            LockScene.Instance.gameObject.SetActive(true);
            upgradeItemPart3.SetActive(true);
            listBtCuongHoa[2].SetActive(false);
            upgradeItemPart1.SetActive(false);
            upgradeItemPart2.SetActive(false);
            // Merge candidates are cards at level 10 or above or already merged (isCreate == 1); a
            // level 9 card with isCreate 0 is left out.
            listCardOrder = new List<Card>();
            for (var i = 0; i < listCard.Count; i++)
            {
                if (listCard[i].level >= 10 || listCard[i].isCreate == 1)
                {
                    listCardOrder.Add(listCard[i]);
                }
            }

            //Check remove card is in deck
            for (var i = 0; i < DataDeck.instance.listDeck.Count; i++)
            {
                for (var j = 0; j < DataDeck.instance.listDeck[i].listCard.Count; j++)
                {
                    var cardTemp =
                        listCardOrder.Find(c => c.code == DataDeck.instance.listDeck[i].listCard[j].code);
                    // Find returns null when the deck card was already filtered out (for example
                    // below level 10), so only listed cards are removed and a code found in two
                    // decks is removed once.
                    if (cardTemp != null) listCardOrder.Remove(cardTemp);
                }
            }

            ShowListAllCard();
            if (itemChoice != null) Destroy(itemChoice.gameObject);
            if (cardHide1 != null) Destroy(cardHide1.gameObject);
            if (cardHide2 != null) Destroy(cardHide2.gameObject);
            if (cardHide3 != null) cardHide3.SetColorNormal();
            if (godChoice1 != null) Destroy(godChoice1.gameObject);
            if (godChoice2 != null) Destroy(godChoice2.gameObject);
            if (godChoice3 != null) Destroy(godChoice3.gameObject);
            for (var i = 0; i < 6; i++)
            {
                listLevelItemLabel[i].text = (string.Empty);
                listLevelItemBG[i].SetSprite("1");
            }

            foreach (var label in nguyenLieu1Label) label.text = string.Empty;
            nguyenThachLabel.text = string.Empty;
            dungHopKhoangLabel.text = string.Empty;
            // The merge cost label is visible only on this tab; tab 3 hides it.
            dungHopKhoangLabel.gameObject.SetActive(true);
            costLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel1");
            bgLeft.transform.localPosition = new Vector3(-291, -24, 94);
            bgLeft.dimensions = new Vector2(720, 747);
            oderGroup.SetActive(true);
            // Warning 27 is the idle text of the merge tab; UndoChoice1 and ShowCreateSuccess put
            // it back.
            warningLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel27");
            nguyenThachSelect = 2;
        }
        else if (tabGroup.SelectedIndex == 3)
        {
            // The god tab has no cost label and, unlike the other tabs, raises no overlay here.
            costLabel.gameObject.SetActive(false);
            if (newCard != null) Destroy(newCard.gameObject);
            if (nguyenThachSelect == 3) return;
            // The god tab reuses the merge panel, its button listBtCuongHoa[2] and the card list
            // transforms.
            upgradeItemPart3.SetActive(true);
            listBtCuongHoa[2].SetActive(false);
            upgradeItemPart1.SetActive(false);
            upgradeItemPart2.SetActive(false);
            listCard1Transform.gameObject.SetActive(true);
            listCard2Transform.gameObject.SetActive(true);
            listCard3Transform.gameObject.SetActive(true);
            // listGodOrder is drawn as it stands; it is rebuilt only by UndoChoiceGod1 and
            // UpgradeGodSuccess.
            ShowListAllGod();
            if (itemChoice != null) Destroy(itemChoice.gameObject);
            if (cardHide1 != null) Destroy(cardHide1.gameObject);
            if (cardHide2 != null) Destroy(cardHide2.gameObject);
            if (itemChoice != null) Destroy(itemChoice.gameObject);
            if (cardChoice1 != null) Destroy(cardChoice1.gameObject);
            if (cardChoice2 != null) Destroy(cardChoice2.gameObject);
            for (var i = 0; i < 6; i++)
            {
                listLevelItemLabel[i].text = (string.Empty);
                listLevelItemBG[i].SetSprite("1");
            }

            foreach (var label in nguyenLieu1Label) label.text = string.Empty;
            nguyenThachLabel.text = string.Empty;
            dungHopKhoangLabel.gameObject.SetActive(false);
            costLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel1");
            // Resets every material slot to the gray empty sprite.
            for (var i = 0; i < nguyenLieuBg.Length; i++)
            {
                nguyenLieuBg[i].SetSprite("k-xam");
                nguyenLieuLabel[i].text = string.Empty;
            }
            nguyenThachIcon.gameObject.SetActive(false);
            bgLeft.transform.localPosition = new Vector3(-291, -24, 94);
            bgLeft.dimensions = new Vector2(720, 747);
            oderGroup.SetActive(false);
            warningLabel.text = string.Empty;
            nguyenThachSelect = 3;
        }
        // The server expects a 1-based tab number, so tab 0 sends 1 and tab 3 sends 4.
        RequestHelper.instance.Upgrade_Get_Info(tabGroup.SelectedIndex + 1);
    }

    public void RemoveCardInEdit(CardGame card)
    {
    }

    public void ShowListAllItem(List<HeroItem> _listItem, Dictionary<int, int> _listNguyenLieu, int _currentMiss)
    {
        // The list, material counts and miss count are stored on the main thread before any UI
        // reads them.
        ThreadControl.QueueOnMainThread(delegate
        {
            listItem = _listItem;
            dicNguyenLieu = _listNguyenLieu;
            maxMiss = _currentMiss;
            missLabel.text = maxMiss + "/4";
            if (itemInventorId != -1)
            {
                var itemSelect = listItem.Find(c => c.inventoryId == itemInventorId);
                // Same three level bands as ChoiItemToUpgrade: below 6, 6 to 11, and 12 or above,
                // where the message with key 20 is shown and the item is not selected.
                if (itemSelect.level < 6)
                    for (var i = 0; i < 6; i++)
                    {
                        listLevelItemLabel[i].text = (i + 1 + string.Empty);
                        if (i < itemSelect.level) listLevelItemBG[i].SetSprite("2");
                        else listLevelItemBG[i].SetSprite("1");
                    }
                else if (itemSelect.level < 12)
                {
                    var levelOffset = -4;
                    for (var i = 0; i < 6; i++)
                    {
                        listLevelItemLabel[i].text = (itemSelect.level + levelOffset + string.Empty);
                        if (levelOffset <= 0) listLevelItemBG[i].SetSprite("2");
                        else listLevelItemBG[i].SetSprite("1");
                        levelOffset++;
                    }
                }
                else
                {
                    ThongBao.Instance.ShowInfo(LanguageManager.GetText("UpgradeItemScreenLabel20"));
                    for (var i = 0; i < 6; i++)
                    {
                        listLevelItemLabel[i].text = string.Empty;
                        listLevelItemBG[i].SetSprite("1");
                    }
                    ShowListAllItem();
                    itemInventorId = -1;
                    return;
                }
                // The clone sits at the fixed item slot; its khung object is destroyed and its
                // level label cleared, since the level slots show the level.
                itemChoice = Instantiate(itemPrefab,
                    new Vector3(-292, 192, 550), Quaternion.identity) as ItemUpgrade;
                itemChoice.transform.parent = transform;
                itemChoice.SetItem(itemSelect);
                itemChoice.UnsubscribeEvent();
                Destroy(itemChoice.khung.gameObject);
                itemChoice.levelLabel.text = string.Empty;
                // Asks for this item's upgrade price, which ShowPriceUpdateItem puts on the
                // material labels.
                RequestHelper.instance.Upgrade_Equipment_Get_Price(itemChoice.item.inventoryId);
                listBtCuongHoa[0].SetActive(true);
                // The useBua toggle is offered only from level 4; below that it is forced off so
                // UpgradeItem sends 0.
                if (itemChoice.item.level < 4)
                {
                    useBua.gameObject.SetActive(false);
                    useBua.IsOn = false;
                }
                else useBua.gameObject.SetActive(true);
                // Cleared so a later call of this callback does not select the item again.
                itemInventorId = -1;
            }
            // Also lowers the overlay at the end of ShowListAllItem.
            ShowListAllItem();
        });
    }

    public void ShowNguyenThach(int nguyenThach)
    {
        // Resets all material slots to empty gray and then shows one count in slot 0;
        // ShowNguyenThachToUpgrade reads that label and UpgradeCardSuccess parses it, so it must
        // stay a plain integer.
        ThreadControl.QueueOnMainThread(delegate
        {
            for (var i = 0; i < nguyenLieuBg.Length; i++)
            {
                nguyenLieuBg[i].SetSprite("k-xam");
                nguyenLieuLabel[i].text = string.Empty;
            }
            nguyenThachIcon.gameObject.SetActive(true);
            nguyenThachIcon.SetSprite("dungHopKhoang");
            nguyenLieuLabel[0].text = (string.Empty + nguyenThach);
            LockScene.Instance.gameObject.SetActive(false);
        });
    }

    public void ShowDungHopKhoang(int dungHopKhoang)
    {
        // Same layout as ShowNguyenThach with sprite "38"; ShowDungHopKhoangToUpgrade and
        // CreateCardSuccess read the slot 0 text.
        ThreadControl.QueueOnMainThread(delegate
        {
            for (var i = 0; i < nguyenLieuBg.Length; i++)
            {
                nguyenLieuBg[i].SetSprite("k-xam");
                nguyenLieuLabel[i].text = string.Empty;
            }
            nguyenThachIcon.gameObject.SetActive(true);
            nguyenThachIcon.SetSprite("38");
            nguyenLieuLabel[0].text = (string.Empty + dungHopKhoang);
            LockScene.Instance.gameObject.SetActive(false);
        });
    }

    private void Next()
    {
        // Ignored while any page slide is running, so page counters and positions cannot drift
        // apart.
        if (ItemUpgrade.isScroll) return;
        if (DragCardPage.isScroll || DragGodPage.isScroll) return;
        // The last item page is (Count - 1) / 10 with 10 items a page: 23 items give pages 0 to 2,
        // and an empty list gives -1 / 10 = 0 in C#, so no page turn is possible.
        if (tabGroup.SelectedIndex == 0)
            if (pageItem >= (listItem.Count - 1) / 10)
                return;
        // Cards and gods show 4 a page, so 9 cards give a last page of 8 / 4 = 2.
        if (tabGroup.SelectedIndex == 1 || tabGroup.SelectedIndex == 2)
            if (pageCard >= (listCardOrder.Count - 1) / 4)
                return;
        if (tabGroup.SelectedIndex == 3)
            if (pageCard >= (listGodOrder.Count - 1) / 4)
                return;
        // Targets are one page width (541) to the left, matching the i / 10 * 541 and i / 4 * 541
        // offsets used in the list layouts.
        if (tabGroup.SelectedIndex == 0)
            StartCoroutine(NextPage(listItem1Transform.position.x - 541, listItem2Transform.position.x - 541,
                listItem3Transform.position.x - 541));
        else if (tabGroup.SelectedIndex == 1 || tabGroup.SelectedIndex == 2)
            StartCoroutine(NextPageCard(listCard1Transform.position.x - 541, listCard2Transform.position.x - 541,
                listCard3Transform.position.x - 541));
        else if (tabGroup.SelectedIndex == 3)
            StartCoroutine(NextPageGod(listCard1Transform.position.x - 541, listCard2Transform.position.x - 541,
                listCard3Transform.position.x - 541));
    }

    /// <summary>
    /// Mirror of Next: the lists move 541 to the right and page 0 is the lower bound.
    /// </summary>
    private void Pre()
    {
        if (ItemUpgrade.isScroll) return;
        if (DragCardPage.isScroll || DragGodPage.isScroll) return;
        if (tabGroup.SelectedIndex == 0)
            if (pageItem <= 0)
                return;
        if (tabGroup.SelectedIndex == 1 || tabGroup.SelectedIndex == 2)
            if (pageCard <= 0)
                return;
        if (tabGroup.SelectedIndex == 3)
            if (pageCard <= 0)
                return;
        if (tabGroup.SelectedIndex == 0)
            StartCoroutine(PrePage(listItem1Transform.position.x + 541, listItem2Transform.position.x + 541,
                listItem3Transform.position.x + 541));
        else if (tabGroup.SelectedIndex == 1 || tabGroup.SelectedIndex == 2)
            StartCoroutine(PrePageCard(listCard1Transform.position.x + 541, listCard2Transform.position.x + 541,
                listCard3Transform.position.x + 541));
        else if (tabGroup.SelectedIndex == 3)
            StartCoroutine(PrePageGod(listCard1Transform.position.x + 541, listCard2Transform.position.x + 541,
                listCard3Transform.position.x + 541));
    }

    /// <summary>
    /// Holds ItemUpgrade.isScroll for 0.25 s, longer than the 0.2 s tween, so Next and Pre ignore
    /// input until the move is done; inactive lists are placed at once so all three stay aligned.
    /// </summary>
    public IEnumerator NextPage(float x1, float x2, float x3)
    {
        ItemUpgrade.isScroll = true;
        pageItem++;
        if (listItem1Transform.gameObject.activeSelf)
            iTween.MoveTo(listItem1Transform.gameObject,
                iTween.Hash("x", x1, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listItem1Transform.localPosition = new Vector3(x1, 0, -100);

        if (listItem2Transform.gameObject.activeSelf)
            iTween.MoveTo(listItem2Transform.gameObject,
                iTween.Hash("x", x2, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listItem2Transform.localPosition = new Vector3(x2, 0, -100);

        if (listItem3Transform.gameObject.activeSelf)
            iTween.MoveTo(listItem3Transform.gameObject,
                iTween.Hash("x", x3, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listItem3Transform.localPosition = new Vector3(x3, 0, -100);
        yield return new WaitForSeconds(0.25f);
        ItemUpgrade.isScroll = false;
    }

    /// <summary>
    /// Same as NextPage but turns back one page.
    /// </summary>
    public IEnumerator PrePage(float x1, float x2, float x3)
    {
        ItemUpgrade.isScroll = true;
        pageItem--;
        if (listItem1Transform.gameObject.activeSelf)
            iTween.MoveTo(listItem1Transform.gameObject,
                iTween.Hash("x", x1, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listItem1Transform.localPosition = new Vector3(x1, 0, -100);

        if (listItem2Transform.gameObject.activeSelf)
            iTween.MoveTo(listItem2Transform.gameObject,
                iTween.Hash("x", x2, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listItem2Transform.localPosition = new Vector3(x2, 0, -100);

        if (listItem3Transform.gameObject.activeSelf)
            iTween.MoveTo(listItem3Transform.gameObject,
                iTween.Hash("x", x3, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listItem3Transform.localPosition = new Vector3(x3, 0, -100);
        yield return new WaitForSeconds(0.25f);
        ItemUpgrade.isScroll = false;
    }

    /// <summary>
    /// Moves the item lists to the given x without changing pageItem.
    /// </summary>
    public IEnumerator HoldPage(float x1, float x2, float x3)
    {
        ItemUpgrade.isScroll = true;
        if (listItem1Transform.gameObject.activeSelf)
            iTween.MoveTo(listItem1Transform.gameObject,
                iTween.Hash("x", x1, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listItem1Transform.localPosition = new Vector3(x1, 0, -100);

        if (listItem2Transform.gameObject.activeSelf)
            iTween.MoveTo(listItem2Transform.gameObject,
                iTween.Hash("x", x2, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listItem2Transform.localPosition = new Vector3(x2, 0, -100);

        if (listItem3Transform.gameObject.activeSelf)
            iTween.MoveTo(listItem3Transform.gameObject,
                iTween.Hash("x", x3, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listItem3Transform.localPosition = new Vector3(x3, 0, -100);
        yield return new WaitForSeconds(0.25f);
        ItemUpgrade.isScroll = false;
    }

    /// <summary>
    /// Card version of NextPage, guarded by DragCardPage.isScroll; lists that are not active are
    /// placed at z -300, the depth ClearList uses.
    /// </summary>
    public IEnumerator NextPageCard(float x1, float x2, float x3)
    {
        DragCardPage.isScroll = true;
        pageCard++;
        if (listCard1Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard1Transform.gameObject,
                iTween.Hash("x", x1, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard1Transform.localPosition = new Vector3(x1, 0, -300);

        if (listCard2Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard2Transform.gameObject,
                iTween.Hash("x", x2, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard2Transform.localPosition = new Vector3(x2, 0, -300);

        if (listCard3Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard3Transform.gameObject,
                iTween.Hash("x", x3, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard3Transform.localPosition = new Vector3(x3, 0, -300);
        yield return new WaitForSeconds(0.25f);
        DragCardPage.isScroll = false;
    }

    /// <summary>
    /// Card version of PrePage.
    /// </summary>
    public IEnumerator PrePageCard(float x1, float x2, float x3)
    {
        DragCardPage.isScroll = true;
        pageCard--;
        if (listCard1Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard1Transform.gameObject,
                iTween.Hash("x", x1, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard1Transform.localPosition = new Vector3(x1, 0, -300);

        if (listCard2Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard2Transform.gameObject,
                iTween.Hash("x", x2, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard2Transform.localPosition = new Vector3(x2, 0, -300);

        if (listCard3Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard3Transform.gameObject,
                iTween.Hash("x", x3, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard3Transform.localPosition = new Vector3(x3, 0, -300);
        yield return new WaitForSeconds(0.25f);
        DragCardPage.isScroll = false;
    }

    /// <summary>
    /// Moves the card lists without changing pageCard.
    /// </summary>
    public IEnumerator HoldPageCard(float x1, float x2, float x3)
    {
        DragCardPage.isScroll = true;
        if (listCard1Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard1Transform.gameObject,
                iTween.Hash("x", x1, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard1Transform.localPosition = new Vector3(x1, 0, -300);

        if (listCard2Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard2Transform.gameObject,
                iTween.Hash("x", x2, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard2Transform.localPosition = new Vector3(x2, 0, -300);

        if (listCard3Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard3Transform.gameObject,
                iTween.Hash("x", x3, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard3Transform.localPosition = new Vector3(x3, 0, -300);
        yield return new WaitForSeconds(0.25f);
        DragCardPage.isScroll = false;
    }

    /// <summary>
    /// God pages move the same card transforms and pageCard but hold DragGodPage.isScroll instead.
    /// </summary>
    public IEnumerator NextPageGod(float x1, float x2, float x3)
    {
        DragGodPage.isScroll = true;
        pageCard++;
        if (listCard1Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard1Transform.gameObject,
                iTween.Hash("x", x1, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard1Transform.localPosition = new Vector3(x1, 0, -300);

        if (listCard2Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard2Transform.gameObject,
                iTween.Hash("x", x2, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard2Transform.localPosition = new Vector3(x2, 0, -300);

        if (listCard3Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard3Transform.gameObject,
                iTween.Hash("x", x3, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard3Transform.localPosition = new Vector3(x3, 0, -300);
        yield return new WaitForSeconds(0.25f);
        DragGodPage.isScroll = false;
    }

    /// <summary>
    /// God version of PrePageCard.
    /// </summary>
    public IEnumerator PrePageGod(float x1, float x2, float x3)
    {
        DragGodPage.isScroll = true;
        pageCard--;
        if (listCard1Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard1Transform.gameObject,
                iTween.Hash("x", x1, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard1Transform.localPosition = new Vector3(x1, 0, -300);

        if (listCard2Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard2Transform.gameObject,
                iTween.Hash("x", x2, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard2Transform.localPosition = new Vector3(x2, 0, -300);

        if (listCard3Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard3Transform.gameObject,
                iTween.Hash("x", x3, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard3Transform.localPosition = new Vector3(x3, 0, -300);
        yield return new WaitForSeconds(0.25f);
        DragGodPage.isScroll = false;
    }

    /// <summary>
    /// Moves the god lists without changing pageCard.
    /// </summary>
    public IEnumerator HoldPageGod(float x1, float x2, float x3)
    {
        DragGodPage.isScroll = true;
        if (listCard1Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard1Transform.gameObject,
                iTween.Hash("x", x1, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard1Transform.localPosition = new Vector3(x1, 0, -300);

        if (listCard2Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard2Transform.gameObject,
                iTween.Hash("x", x2, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard2Transform.localPosition = new Vector3(x2, 0, -300);

        if (listCard3Transform.gameObject.activeSelf)
            iTween.MoveTo(listCard3Transform.gameObject,
                iTween.Hash("x", x3, "time", 0.2f, "easeType", iTween.EaseType.linear));
        else listCard3Transform.localPosition = new Vector3(x3, 0, -300);
        yield return new WaitForSeconds(0.25f);
        DragGodPage.isScroll = false;
    }

    public void ChoiceCardToUpgrade(CardGame _cardCurrent)
    {
        // Removes the tutorial hand as soon as a card is picked.
        if (handTouch != null) Destroy(handTouch.gameObject);
        // Level 15 is the cap: such cards are refused before any slot changes.
        if (_cardCurrent.card.level >= 15)
        {
            ThongBao.Instance.ShowInfo("Bài quá giới hạn nâng cấp");
            return;
        }
        if (cardHide1 != null) Destroy(cardHide1.gameObject);
        if (cardHide2 != null) Destroy(cardHide2.gameObject);
        if (cardHide3 != null) cardHide3.SetColorNormal();
        // The left slot is a scaled clone of the tapped tile without drag handling, so it cannot
        // be paged like list tiles.
        var cardchoice1obj =
            Instantiate(_cardCurrent.gameObject, new Vector3(-481, 27, 550), Quaternion.identity) as GameObject;
        cardchoice1obj.transform.parent = transform;
        cardchoice1obj.transform.localScale = new Vector3(1.15f, 1.15f, 1);
        cardHide1 = cardchoice1obj.GetComponent<CardGame>();
        cardHide1.SetCardGame(_cardCurrent);
        Destroy(cardHide1.GetComponent<DragCardPage>());
        // The tapped tile itself stays in the list, grayed, until another card or tab is chosen.
        cardHide3 = _cardCurrent;
        cardHide3.SetColorGray();
        listBtCuongHoa[1].SetActive(true);
        // Requests the cost of the next level; ShowNguyenThachToUpgrade shows it and lowers the
        // overlay raised below.
        RequestHelper.instance.Cards_levelup_require(cardHide1.card.code);

        // The right slot is a second clone set to the same card with LevelUpFake applied, as a
        // preview of the next level.
        var cardchoice2obj =
            Instantiate(cardchoice1obj, new Vector3(-99, 27, 550), Quaternion.identity) as GameObject;
        cardchoice2obj.transform.parent = transform;
        cardchoice2obj.transform.localScale = new Vector3(1.15f, 1.15f, 1);
        cardHide2 = cardchoice2obj.GetComponent<CardGame>();
        cardHide2.SetCardGame(_cardCurrent);
        cardHide2.LevelUpFake();
        LockScene.Instance.gameObject.SetActive(true);
    }

    public void ShowNguyenThachToUpgrade(int _nguyenThach, int _bac)
    {
        ThreadControl.QueueOnMainThread(delegate
        {
            // The cost is kept for UpgradeCardSuccess, and the label reads owned/required from the
            // slot 0 count: a slot showing 120 with cost 30 reads "120/30".
            nguyenThachSelectShow = _nguyenThach;
            costLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel1") + _bac;
            nguyenThachLabel.text = nguyenLieuLabel[0].text + "/" + _nguyenThach;
            LockScene.Instance.gameObject.SetActive(false);
        });
    }

    public void ChoiGodToCreate1(GodGame _godCurrent)
    {
        // Replacing the first god restores the previous tile's color and destroys its clone.
        if (godChoice1 != null) Destroy(godChoice1.gameObject);
        if (godCurrent1 != null) godCurrent1.SetColorNormal();
        
        godChoice1 = Instantiate(_godCurrent, new Vector3(-294, 76, 550), Quaternion.identity) as GodGame;
        godChoice1.transform.parent = transform;
        godChoice1.transform.localScale = new Vector3(1.15f, 1.15f, 1);
        godChoice1.SetDeckGod(_godCurrent.deckGod);
        Destroy(godChoice1.GetComponent<DragGodPage>());
        godCurrent1 = _godCurrent;
        godCurrent1.SetColorGray();
        // The merge button appears only when all three god slots are filled.
        if (godChoice1 != null)
            if (godChoice2 != null)
                if (godChoice3 != null)
                {
                    listBtCuongHoa[2].SetActive(true);
                }
        // Gods that sit in any deck are removed from the list, except the god just chosen. The
        // list is not rebuilt from listGod first, so repeated picks only remove more;
        // UndoChoiceGod1 restores the full list.
        for (var i = 0; i < DataDeck.instance.listDeck.Count; i++)
        {
            for (var j = 0; j < DataDeck.instance.listDeck[i].listGod.Count; j++)
            {
                var godTemp =
                    listGodOrder.Find(c => c.idTeThan == DataDeck.instance.listDeck[i].listGod[j].idTeThan);
                if (godTemp != null && godTemp.idTeThan != godChoice1.deckGod.idTeThan) listGodOrder.Remove(godTemp);
            }
        }
        ShowListAllGod();
        warningLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel26");
    }

    public void ChoiCardToCreate1(CardGame _cardCurrent)
    {
        // A new first card clears the previous clone, restores its tile and drops any merge result
        // still shown.
        if (cardChoice1 != null) Destroy(cardChoice1.gameObject);
        if (cardCurrent1 != null) cardCurrent1.SetColorNormal();
        if (newCard != null) Destroy(newCard.gameObject);
        var cardchoice1Go =
            Instantiate(_cardCurrent.gameObject, new Vector3(-483, -36, 550), Quaternion.identity) as GameObject;
        cardchoice1Go.transform.parent = transform;
        cardchoice1Go.transform.localScale = new Vector3(1.15f, 1.15f, 1);
        cardChoice1 = cardchoice1Go.GetComponent<CardGame>();
        cardChoice1.SetCardGame(_cardCurrent);
        // The clone is tagged CARD_CREATE_1 so it acts as the first merge slot.
        cardChoice1.STATUS = CardGame.CARD_CREATE_1;
        Destroy(cardChoice1.GetComponent<DragCardPage>());
        cardCurrent1 = _cardCurrent;
        cardCurrent1.SetColorGray();
        // Requests the merge cost; ShowDungHopKhoangToUpgrade shows it.
        RequestHelper.instance.Cards_cretead_require(cardChoice1.card.code);
        // The list now shows merge partners: cards with the same id but a different code, not in
        // any deck and with isUsed not 1, highest level first, with the chosen card at index 0.
        // With chosen code 7 (id 3) and cards 8 (id 3, level 5), 9 (id 3, level 12) and 10 (id 4),
        // the list becomes 7, 9, 8.
        listCardOrder = new List<Card>();
        Card cardTemp = null;
        foreach (var c in listCard)
        {
            if (c.id == cardChoice1.card.id && cardChoice1.card.code != c.code)
                listCardOrder.Add(c);
            if (cardChoice1.card.code == c.code)
                cardTemp = c;
        }
        for (var i = 0; i < DataDeck.instance.listDeck.Count; i++)
            for (var j = 0; j < DataDeck.instance.listDeck[i].listCard.Count; j++)
            {
                var cardTemp2 =
                    listCardOrder.Find(c => c.code == DataDeck.instance.listDeck[i].listCard[j].code);
                if (cardTemp2 != null && cardChoice1.card.code != cardTemp2.code) listCardOrder.Remove(cardTemp2);
            }
        // Walks backwards so RemoveAt does not skip the next entry.
        for(var i = listCardOrder.Count-1;i >=0 ; i--)
        {
            if (listCardOrder[i].isUsed==1)
            {
                if(cardChoice1.card.code != listCardOrder[i].code) listCardOrder.RemoveAt(i);
            }
        }
        listCardOrder.Sort(delegate (Card c1, Card c2)
        {
            return c2.level.CompareTo(c1.level);
        });
        // Put in after sorting so the chosen card stays first whatever its level.
        listCardOrder.Insert(0, cardTemp);
        ShowListAllCard();
        warningLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel25");
        // The sort group is hidden while partners are listed; UndoChoice1 and CreateCardSuccess
        // show it again.
        oderGroup.SetActive(false);
        LockScene.Instance.gameObject.SetActive(true);
    }

    public void ShowDungHopKhoangToUpgrade(int _dungHopKhoang, int _bac)
    {
        ThreadControl.QueueOnMainThread(delegate
        {
            // Kept for CreateCardSuccess; the label reads owned/required from the slot 0 count.
            nguyenThachSelectShow2 = _dungHopKhoang;
            costLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel1") + _bac;
            dungHopKhoangLabel.text = nguyenLieuLabel[0].text + "/" + _dungHopKhoang;
            LockScene.Instance.gameObject.SetActive(false);
        });
    }

    public void ChoiGodToCreate2(GodGame _godCurrent)
    {
        // Second god slot, same steps as the first but without list filtering.
        if (godChoice2 != null) Destroy(godChoice2.gameObject);
        if (godCurrent2 != null) godCurrent2.SetColorNormal();
        
        var godGO =
            Instantiate(_godCurrent.gameObject, new Vector3(-483, -36, 550), Quaternion.identity) as GameObject;
        godGO.transform.parent = transform;
        godGO.transform.localScale = new Vector3(1.15f, 1.15f, 1);
        godChoice2 = godGO.GetComponent<GodGame>();
        godChoice2.SetDeckGod(_godCurrent.deckGod);
        Destroy(godChoice2.GetComponent<DragGodPage>());
        godCurrent2 = _godCurrent;
        godCurrent2.SetColorGray();
        if (godChoice1 != null)
            if (godChoice2 != null)
                if (godChoice3 != null)
                {
                    listBtCuongHoa[2].SetActive(true);
                }
    }

    public void ChoiGodToCreate3(GodGame _godCurrent)
    {
        // Third god slot; the button again needs all three slots filled.
        if (godChoice3 != null) Destroy(godChoice3.gameObject);
        if (godCurrent3 != null) godCurrent3.SetColorNormal();
        var godGO =
            Instantiate(_godCurrent.gameObject, new Vector3(-101, -36, 550), Quaternion.identity) as GameObject;
        godGO.transform.parent = transform;
        godGO.transform.localScale = new Vector3(1.15f, 1.15f, 1);
        godChoice3 = godGO.GetComponent<GodGame>();
        godChoice3.SetDeckGod(_godCurrent.deckGod);
        Destroy(godChoice3.GetComponent<DragGodPage>());
        godCurrent3 = _godCurrent;
        godCurrent3.SetColorGray();
        if (godChoice1 != null)
            if (godChoice2 != null)
                if (godChoice3 != null)
                {
                    listBtCuongHoa[2].SetActive(true);
                }
    }

    public void ChoiCardToCreate2(CardGame _cardCurrent)
    {
        // Second merge slot, tagged CARD_CREATE_2; the merge button appears as soon as it is set.
        if (cardChoice2 != null) Destroy(cardChoice2.gameObject);
        if (cardCurrent2 != null) cardCurrent2.SetColorNormal();
        if (newCard != null) Destroy(newCard.gameObject);
        var cardGO =
            Instantiate(_cardCurrent.gameObject, new Vector3(-101, -36, 550), Quaternion.identity) as GameObject;
        cardGO.transform.parent = transform;
        cardGO.transform.localScale = new Vector3(1.15f, 1.15f, 1);
        cardChoice2 = cardGO.GetComponent<CardGame>();
        cardChoice2.SetCardGame(_cardCurrent);
        cardChoice2.STATUS = CardGame.CARD_CREATE_2;
        Destroy(cardChoice2.GetComponent<DragCardPage>());
        cardCurrent2 = _cardCurrent;
        cardCurrent2.SetColorGray();
        listBtCuongHoa[2].SetActive(true);
    }

    /// <summary>
    /// Expects both cardChoice1 and cardCurrent1 set, since neither is checked. The list is rebuilt
    /// as in ChoiceTab for tab 2; the second slot stays as it is.
    /// </summary>
    public void UndoChoice1()
    {
        Destroy(cardChoice1.gameObject);
        cardCurrent1.SetColorNormal();
        cardCurrent1 = null;
        cardChoice1 = null;
        listCardOrder = new List<Card>();
        for (var i = 0; i < listCard.Count; i++)
        {
            if (listCard[i].level >= 10 || listCard[i].isCreate == 1)
            {
                listCardOrder.Add(listCard[i]);
            }
        }
        for (var i = 0; i < DataDeck.instance.listDeck.Count; i++)
        {
            for (var j = 0; j < DataDeck.instance.listDeck[i].listCard.Count; j++)
            {
                var cardTemp =
                    listCardOrder.Find(c => c.code == DataDeck.instance.listDeck[i].listCard[j].code);
                if (cardTemp != null) listCardOrder.Remove(cardTemp);
            }
        }
        ShowListAllCard();
        warningLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel27");
        listBtCuongHoa[2].SetActive(false);
        dungHopKhoangLabel.text = string.Empty;
        costLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel1");
        oderGroup.SetActive(true);
    }

    /// <summary>
    /// Clears only the second slot; the partner list stays as it is.
    /// </summary>
    public void UndoChoice2()
    {
        Destroy(cardChoice2.gameObject);
        cardCurrent2.SetColorNormal();
        cardCurrent2 = null;
        cardChoice2 = null;
        listBtCuongHoa[2].SetActive(false);
        costLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel1");
    }

    /// <summary>
    /// Restores the full god list that ChoiGodToCreate1 narrowed.
    /// </summary>
    public void UndoChoiceGod1()
    {
        Destroy(godChoice1.gameObject);
        godCurrent1.SetColorNormal();
        godCurrent1 = null;
        godChoice1 = null;
        listBtCuongHoa[2].SetActive(false);
        listGodOrder.Clear();
        listGodOrder = new List<DeckGod>(listGod);
        ShowListAllGod();
        warningLabel.text = string.Empty;
    }

    /// <summary>
    /// Clears only the second god slot and hides the merge button.
    /// </summary>
    public void UndoChoiceGod2()
    {
        Destroy(godChoice2.gameObject);
        godCurrent2.SetColorNormal();
        godCurrent2 = null;
        godChoice2 = null;
        listBtCuongHoa[2].SetActive(false);
    }

    /// <summary>
    /// Clears only the third god slot and hides the merge button.
    /// </summary>
    public void UndoChoiceGod3()
    {
        Destroy(godChoice3.gameObject);
        godCurrent3.SetColorNormal();
        godCurrent3 = null;
        godChoice3 = null;
        listBtCuongHoa[2].SetActive(false);
    }

    public void ChoiItemToUpgrade(ItemUpgrade _item)
    {
        // A new item choice replaces the earlier clone and restores the earlier tile's color.
        if (itemChoice != null) Destroy(itemChoice.gameObject);
        if (itemCurrent != null) itemCurrent.SetColorNormal();
        Debug.Log("level" + _item.item.level);
        // Level display: below 6, slots 1 to 6 with the first "level" slots lit; 6 to 11 use the
        // sliding window described in UpgradeItemSuccess; 12 or above refuses the item.
        if (_item.item.level < 6)
            for (var i = 0; i < 6; i++)
            {
                listLevelItemLabel[i].text = (i + 1 + string.Empty);
                if (i < _item.item.level) listLevelItemBG[i].SetSprite("2");
                else listLevelItemBG[i].SetSprite("1");
            }
        else if (_item.item.level < 12)
        {
            var levelOffset = -4;
            for (var i = 0; i < 6; i++)
            {
                listLevelItemLabel[i].text = (_item.item.level + levelOffset + string.Empty);
                if (levelOffset <= 0) listLevelItemBG[i].SetSprite("2");
                else listLevelItemBG[i].SetSprite("1");
                levelOffset++;
            }
        }
        else
        {
            ThongBao.Instance.ShowInfo(LanguageManager.GetText("UpgradeItemScreenLabel20"));
            for (var i = 0; i < 6; i++)
            {
                listLevelItemLabel[i].text = string.Empty;
                listLevelItemBG[i].SetSprite("1");
            }
            ShowListAllItem();
            return;
        }
        // The clone shares the tapped item's HeroItem object, so level changes in
        // UpgradeItemSuccess show on both.
        var itemGO =
            Instantiate(_item.gameObject, new Vector3(-292, 192, 550), Quaternion.identity) as GameObject;
        itemGO.transform.parent = transform;
        itemChoice = itemGO.GetComponent<ItemUpgrade>();
        itemChoice.item = _item.item;
        itemChoice.UnsubscribeEvent();
        Destroy(itemChoice.khung.gameObject);
        itemChoice.levelLabel.text = string.Empty;
        // Unlike a preselected item, an item picked here has a list tile to gray and relabel.
        itemCurrent = _item;
        itemCurrent.SetColorGray();
        listBtCuongHoa[0].SetActive(true);
        RequestHelper.instance.Upgrade_Equipment_Get_Price(itemChoice.item.inventoryId);
        // The overlay stays up until the price arrives in ShowPriceUpdateItem.
        LockScene.Instance.gameObject.SetActive(true);
        if (itemChoice.item.level < 4)
        {
            useBua.gameObject.SetActive(false);
            useBua.IsOn = false;
        }
        else useBua.gameObject.SetActive(true);
    }

    /// <summary>
    /// Each label is written as owned/required: label 0 from key 0 and nguonSong, label 1 from key
    /// 1 and thep, label 2 from key 2 and bua. UpgradeItemSuccess and BuyBuaSuccess split these on
    /// '/', so the format must stay. Needs itemChoice and keys 0 to 2 present.
    /// </summary>
    public void ShowPriceUpdateItem(int thep, int nguonSong, int bua, int silver)
    {
        ThreadControl.QueueOnMainThread(delegate
        {
            var dungLuongKhoang = DataMaster.instance.GetShopItemsById(itemChoice.item.masterId);
            nguyenLieu1Label[0].text = dicNguyenLieu[0] + "/" + nguonSong;
            nguyenLieu1Label[1].text = dicNguyenLieu[1] + "/" + thep;
            nguyenLieu1Label[2].text = dicNguyenLieu[2] + "/" + bua;
            costLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel1") + silver;
            LockScene.Instance.gameObject.SetActive(false);
        });
    }

    public void UndoChoiceItem()
    {
        // Nothing to undo when no item was ever picked. itemCurrent is not cleared here, so
        // itemChoice can already have been destroyed; an item preselected from the inventory has
        // no itemCurrent.
        if (itemCurrent == null && itemChoice == null) return;
        for (var i = 0; i < 6; i++)
        {
            listLevelItemLabel[i].text = string.Empty;
            listLevelItemBG[i].SetSprite("1");
        }
        if (itemCurrent != null) itemCurrent.SetColorNormal();
        if (itemChoice != null) Destroy(itemChoice.gameObject);
        useBua.gameObject.SetActive(false);
        useBua.IsOn = false;
        listBtCuongHoa[0].SetActive(false);
    }

    /// <summary>
    /// The amount in amuontBua is sent to the server; BuyBuaSuccess adds it to the counts when the
    /// purchase succeeds.
    /// </summary>
    private void BuyBua()
    {
        LockScene.Instance.gameObject.SetActive(true);
        RequestHelper.instance.Buy_Bua(int.Parse(amuontBua.text));
        popupAmount.SetActive(false);
    }

    public void BuyBuaSuccess(int buyBuaResult)
    {
        // Only result 1 changes counts; the overlay is lowered for any result.
        if (buyBuaResult == 1)
        {
            // The required part after '/' is kept and only the owned count is rewritten.
            dicNguyenLieu[2] += int.Parse(amuontBua.text);
            if (itemChoice != null)
                nguyenLieu1Label[2].text = dicNguyenLieu[2] +
                                           "/" +
                                           nguyenLieu1Label[2].text.Split('/')[1];
            // Non-zero materials are packed to the front and empty ones are grayed from the end.
            // With counts 5, 0, 3: key 0 fills slot 0, key 1 grays slot 2, then key 2 fills slot 2
            // + 1 - 2 = 1, giving nl0, nl2, gray.
            var greyFromEnd = 1;
            for (var i = 0; i < dicNguyenLieu.Count; i++)
            {
                if (dicNguyenLieu[i] <= 0)
                {
                    nguyenLieuBg[dicNguyenLieu.Count - greyFromEnd].SetSprite("k-xam");
                    greyFromEnd++;
                }
                else
                {
                    nguyenLieuBg[i + 1 - greyFromEnd].SetSprite("nl" + i);
                    nguyenLieuLabel[i + 1 - greyFromEnd].text =  (string.Empty + dicNguyenLieu[i]);
                }
            }
            // The toggle is shown again only for a selected item at level 4 or above.
            if (itemChoice != null)
            {
                if (itemChoice.item.level < 4)
                {
                    useBua.gameObject.SetActive(false);
                    useBua.IsOn = false;
                }
                else useBua.gameObject.SetActive(true);
            }
            else useBua.gameObject.SetActive(false);
        }
        LockScene.Instance.gameObject.SetActive(false);
    }

    private void UpgradeItem()
    {
        // Nothing is sent without a selected item.
        if (itemChoice == null) return;
        // Level 12 is the cap: the slots are cleared, the clone removed and the list redrawn
        // instead of sending a request.
        if (itemChoice.item.level >= 12)
        {
            ThongBao.Instance.ShowInfo(LanguageManager.GetText("UpgradeItemScreenLabel20"));
            for (var i = 0; i < 6; i++)
            {
                listLevelItemLabel[i].text = string.Empty;
                listLevelItemBG[i].SetSprite("1");
            }
            Destroy(itemChoice.gameObject);
            ShowListAllItem();
            listBtCuongHoa[0].SetActive(false);
            return;
        }
        LockScene.Instance.gameObject.SetActive(true);
        // The second argument is 1 when the useBua toggle is on and 0 otherwise.
        if (useBua.IsOn)
            RequestHelper.instance.Upgrade_Equipment(itemChoice.item.inventoryId, 1);
        else RequestHelper.instance.Upgrade_Equipment(itemChoice.item.inventoryId, 0);
    }

    private IEnumerator ShowUpgradeSuccess()
    {
        // Plays the effect for 0.45 s before the slots change.
        success.gameObject.SetActive(true);
        success.PlayFromFrame(0);
        yield return new WaitForSeconds(0.45f);
        success.gameObject.SetActive(false);
        // Relies on UpgradeCardSuccess having already raised the level through LevelUp: at 15 the
        // preview is removed, otherwise the next cost is requested and the preview moves one level
        // further.
        if (cardHide1.card.level >= 15)
        {
            Destroy(cardHide2.gameObject);
        }
        else
        {
            RequestHelper.instance.Cards_levelup_require(cardHide1.card.code);
            cardHide2.LevelUpFake();
            LockScene.Instance.gameObject.SetActive(true);
        }
    }

    public void UpgradeItemSuccess(int result)
    {
        // Materials are taken away first, using the required amounts after '/': label "40/15" with
        // count 40 leaves 25. Key 2 is spent only when useBua was on.
        ThreadControl.QueueOnMainThread(delegate
        {
            Debug.Log(result);
            var dungLuong = DataMaster.instance.GetShopItemsById(itemChoice.item.masterId);
            for (var i = 0; i < 2; i++) dicNguyenLieu[i] = dicNguyenLieu[i] - int.Parse(nguyenLieu1Label[i].text.Split('/')[1]);
            if (useBua.IsOn) dicNguyenLieu[2] = dicNguyenLieu[2] - int.Parse(nguyenLieu1Label[2].text.Split('/')[1]);
            // Same packing of material slots as in BuyBuaSuccess, except grayed slots also lose
            // their label.
            var greyFromEnd = 1;
            for (var i = 0; i < dicNguyenLieu.Count; i++)
            {
                if (dicNguyenLieu[i] <= 0)
                {
                    nguyenLieuBg[dicNguyenLieu.Count - greyFromEnd].SetSprite("k-xam");
                    nguyenLieuLabel[dicNguyenLieu.Count - greyFromEnd].text = string.Empty;
                    greyFromEnd++;
                }
                else
                {
                    nguyenLieuBg[i + 1 - greyFromEnd].SetSprite("nl" + i);
                    nguyenLieuLabel[i + 1 - greyFromEnd].text = (string.Empty + dicNguyenLieu[i]);
                }
            }
            // Result 1 raises the level and resets the miss counter; -1 lowers the level and
            // counts a miss; any other value only counts a miss.
            if (result == 1)
            {
                itemChoice.item.level++;
                // itemCurrent is null for an item preselected from the inventory, so then only the
                // shared HeroItem level changes.
                if (itemCurrent != null) itemCurrent.levelLabel.text = "Lv." + itemChoice.item.level;
                var effect = Instantiate(effectPrefab, new Vector3(-315, 220, 500), Quaternion.identity) as GameObject;
                Destroy(effect, 2f);
                maxMiss = 0;
                missLabel.text = (maxMiss + "/4");
            }
            else if (result == -1)
            {
                itemChoice.item.level--;
                if (itemCurrent != null) itemCurrent.levelLabel.text = "Lv." + itemChoice.item.level;
                maxMiss++;
                missLabel.text = (maxMiss + "/4");
            }
            else
            {
                maxMiss++;
                missLabel.text = (maxMiss + "/4");
            }
            // Levels below 6 show slots 1..6 with the first "level" slots lit. From 6 to 11 the
            // window slides: for level 8 the labels read 4..9 and the first five slots are lit,
            // because levelOffset runs from -4 to 1 and only levelOffset <= 0 lights a slot.
            if (itemChoice.item.level < 6)
            {
                for (var i = 0; i < 6; i++)
                {
                    listLevelItemLabel[i].text = (i + 1 + string.Empty);
                    if (i < itemChoice.item.level) listLevelItemBG[i].SetSprite("2");
                    else listLevelItemBG[i].SetSprite("1");
                }
                // A new price is requested for the next attempt at the new level.
                RequestHelper.instance.Upgrade_Equipment_Get_Price(itemChoice.item.inventoryId);
                if (itemChoice.item.level < 4)
                {
                    useBua.gameObject.SetActive(false);
                    useBua.IsOn = false;
                }
                else useBua.gameObject.SetActive(true);
            }
            else if (itemChoice.item.level < 12)
            {
                var levelOffset = -4;
                for (var i = 0; i < 6; i++)
                {
                    listLevelItemLabel[i].text = (itemChoice.item.level + levelOffset + string.Empty);
                    if (levelOffset <= 0) listLevelItemBG[i].SetSprite("2");
                    else listLevelItemBG[i].SetSprite("1");
                    levelOffset++;
                }
                RequestHelper.instance.Upgrade_Equipment_Get_Price(itemChoice.item.inventoryId);
                if (itemChoice.item.level < 4)
                {
                    useBua.gameObject.SetActive(false);
                    useBua.IsOn = false;
                }
                else useBua.gameObject.SetActive(true);
            }
            else if (itemChoice.item.level >= 12)
            {
                // At 12 the slots read 7 to 12, all lit, the material and cost labels are cleared,
                // and the overlay is lowered here because no price request is sent.
                for (var i = 0; i < 6; i++)
                {
                    listLevelItemLabel[i].text = (i + 7 + string.Empty);
                    listLevelItemBG[i].SetSprite("2");
                }
                for (var i = 0; i < 3; i++)
                {
                    nguyenLieu1Label[i].text = string.Empty;
                }
                costLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel1");
                LockScene.Instance.gameObject.SetActive(false);
            }
            // The toggle is hidden when no key 2 material is left.
            if(dicNguyenLieu[2] <= 0)
            {
                useBua.gameObject.SetActive(false);
                useBua.IsOn = false;
            }
            var statusUpgrade = Instantiate(statusUpgradePrefab) as StatusUpgrade;
            statusUpgrade.SetStatus(result);
        });
    }

    private void UpgradeCard()
    {
        // The overlay stays up until UpgradeCardSuccess runs.
        LockScene.Instance.gameObject.SetActive(true);
        RequestHelper.instance.Cards_levelup(cardHide1.card.code);
    }

    public void UpgradeCardSuccess(int result)
    {
        ThreadControl.QueueOnMainThread(delegate
        {
            Debug.Log(result);
            // Only result 1 changes data; any other result just lowers the overlay.
            if (result == 1)
            {
                // The stored cost is taken off the slot 0 count, which must parse as an integer.
                nguyenLieuLabel[0].text = (int.Parse(nguyenLieuLabel[0].text) - nguyenThachSelectShow) + (string.Empty);
                var cardTemp = listCard.Find(c => c.code == cardHide1.card.code);
                cardTemp.level++;
                var cardTemp2 = listCardOrder.Find(c => c.code == cardHide1.card.code);
                if (cardTemp2 != null)
                {
                    // The shown copy gets the new level and recomputed stats: base 100, atkUpgrade
                    // 8 and level 3 give atk 124.
                    cardTemp2.level = cardTemp.level;
                    var unitStatus = DataMaster.instance.GetAtkDefByCardType(cardTemp2.id);
                    cardTemp2.atk = unitStatus.atk + cardTemp2.level * unitStatus.atkUpgrade;
                    cardTemp2.def = unitStatus.def + cardTemp2.level * unitStatus.defUpgrade;
                }
                cardHide1.LevelUp();
                cardHide3.LevelUp();
                // Deck copies matching the code get the same level so decks show it too.
                for (var i = 0; i < DataDeck.instance.listDeck.Count; i++)
                {
                    for (var j = 0; j < DataDeck.instance.listDeck[i].listCard.Count; j++)
                    {
                        if (DataDeck.instance.listDeck[i].listCard[j].code == cardHide1.card.code)
                        {
                            DataDeck.instance.listDeck[i].listCard[j].level = cardTemp.level;
                        }
                    }
                }

                // The overlay is lowered below at once, but ShowUpgradeSuccess raises it again
                // when another level is possible.
                StartCoroutine(ShowUpgradeSuccess());
            }
            LockScene.Instance.gameObject.SetActive(false);
        });
    }

    private void CreatCard()
    {
        // The overlay stays up until CreateCardSuccess or UpgradeGodSuccess runs.
        LockScene.Instance.gameObject.SetActive(true);
        if (tabGroup.SelectedIndex == 2)
        {
            Debug.Log(cardChoice1.card.code + " " + cardChoice2.card.code);
            RequestHelper.instance.Cards_cretead(cardChoice1.card.code, cardChoice2.card.code);
            // The partner leaves DataDeck before the answer arrives; CreateCardSuccess puts it
            // back with RestoreCard when the result is 0.
            DataDeck.instance.RemoveCard(cardChoice2.card.code);
        }
        else if(tabGroup.SelectedIndex == 3)
        {
            Debug.Log(godChoice1.deckGod.idTeThan + " " + godChoice2.deckGod.idTeThan + " " +
                      godChoice3.deckGod.idTeThan);
            RequestHelper.instance.GodUpgradeRequire(godChoice1.deckGod.idTeThan, godChoice2.deckGod.idTeThan,
                            godChoice3.deckGod.idTeThan);
            // The two consumed gods leave DataDeck before the answer arrives; god 1 is kept.
            DataDeck.instance.RemoveGod(godChoice2.deckGod.idTeThan);
            DataDeck.instance.RemoveGod(godChoice3.deckGod.idTeThan);
        }
    }

    private IEnumerator ShowCreateSuccess()
    {
        // Plays both effects for 0.95 s before showing the merged card.
        success1.gameObject.SetActive(true);
        success1.PlayFromFrame(0);
        success2.gameObject.SetActive(true);
        success2.PlayFromFrame(0);
        yield return new WaitForSeconds(0.95f);
        success1.gameObject.SetActive(false);
        success2.gameObject.SetActive(false);
        newCard = Instantiate(cardChoice1, new Vector3(-292, 76, 550), Quaternion.identity) as CardGame;
        newCard.transform.parent = transform;
        newCard.transform.localScale = new Vector3(1.15f, 1.15f, 1);
        // The Card is taken from listCardOrder, where CreateCardSuccess set isCreate and uncreate,
        // so newCard shows the merged state; it stays until the tab or selection changes.
        cardChoice1.card = listCardOrder.Find(c => c.code == cardChoice1.card.code);
        newCard.SetCardGame(cardChoice1);
        newCard.STATUS = CardGame.CARD_CREATE_SUCCESS;
        Destroy(cardChoice1.gameObject);
        cardChoice1 = null;
        Destroy(cardChoice2.gameObject);
        cardChoice2 = null;
        // Both slots are gone, so the candidate list is rebuilt as in ChoiceTab for tab 2.
        listCardOrder = new List<Card>();
        for (var i = 0; i < listCard.Count; i++)
        {
            if (listCard[i].level >= 10 || listCard[i].isCreate == 1)
            {
                listCardOrder.Add(listCard[i]);
            }
        }
        for (var i = 0; i < DataDeck.instance.listDeck.Count; i++)
        {
            for (var j = 0; j < DataDeck.instance.listDeck[i].listCard.Count; j++)
            {
                var cardTemp =
                    listCardOrder.Find(c => c.code == DataDeck.instance.listDeck[i].listCard[j].code);
                if (cardTemp != null) listCardOrder.Remove(cardTemp);
            }
        }
        ShowListAllCard();
        warningLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel27");
        newCard.ShowCard(true);
    }

    public void CreateCardSuccess(int result)
    {
        ThreadControl.QueueOnMainThread(delegate
        {
            Debug.Log(result);
            // Any non-zero result counts as success and is stored as uncreate, which the grade
            // sort uses in place of the grade for merged cards.
            if (result != 0)
            {
                // The partner card is removed from both lists and the chosen card is marked merged
                // in both.
                var cardTemp =
                    listCard.Find(c => c.code == cardChoice2.card.code);
                listCard.Remove(cardTemp);
                cardTemp =
                    listCardOrder.Find(c => c.code == cardChoice2.card.code);
                listCardOrder.Remove(cardTemp);
                cardTemp = listCard.Find(c => c.code == cardChoice1.card.code);
                cardTemp.isCreate = 1;
                cardTemp.uncreate = result;
                cardTemp = listCardOrder.Find(c => c.code == cardChoice1.card.code);
                cardTemp.isCreate = 1;
                cardTemp.uncreate = result;
                StartCoroutine(ShowCreateSuccess());
                listBtCuongHoa[2].SetActive(false);
                dungHopKhoangLabel.text = string.Empty;
                // The stored merge cost is taken off the slot 0 count.
                nguyenLieuLabel[0].text = (int.Parse(nguyenLieuLabel[0].text) - nguyenThachSelectShow2) + (string.Empty);
                costLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel1");
            }
            else
            {
                // A failed merge puts back the partner removed from DataDeck in CreatCard.
                DataDeck.instance.RestoreCard(cardChoice2.card.code);
            }
            LockScene.Instance.gameObject.SetActive(false);
            oderGroup.SetActive(true);
        });
    }

    public void UpgradeGodSuccess(int result)
    {
        ThreadControl.QueueOnMainThread(delegate
        {
            Debug.Log(result);
            // Gods 2 and 3 are removed from listGod for any result; only result 1 raises god 1's
            // level.
            listGod.Remove(listGod.Find(c => c.idTeThan == godChoice2.deckGod.idTeThan));
            listGod.Remove(listGod.Find(c => c.idTeThan == godChoice3.deckGod.idTeThan));
            if (result == 1)
            {
                listGod.Find(c => c.idTeThan == godChoice1.deckGod.idTeThan).level++;
                godChoice1.levelLabel.text = godChoice1.deckGod.level + (string.Empty);
            }
            // The god list is rebuilt without deck gods, still keeping god 1, so it stays
            // selectable for another merge.
            listGodOrder = new List<DeckGod>(listGod);
            for (var i = 0; i < DataDeck.instance.listDeck.Count; i++)
                for (var j = 0; j < DataDeck.instance.listDeck[i].listGod.Count; j++)
                {
                    var godTemp =
                        listGodOrder.Find(c => c.idTeThan == DataDeck.instance.listDeck[i].listGod[j].idTeThan);
                    if (godTemp != null && godTemp.idTeThan != godChoice1.deckGod.idTeThan)
                        listGodOrder.Remove(godTemp);
                }
            // The coroutine destroys slots 2 and 3 after 0.95 s, so those fields must still be set
            // then.
            StartCoroutine(ShowUpgradeGodSuccess(result));
            ShowListAllGod();
            warningLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel26");
            listBtCuongHoa[2].SetActive(false);
            costLabel.text = LanguageManager.GetText("UpgradeItemScreenLabel1");
            LockScene.Instance.gameObject.SetActive(false);
        });
    }

    private IEnumerator ShowUpgradeGodSuccess(int result)
    {
        success1.gameObject.SetActive(true);
        success1.PlayFromFrame(0);
        success2.gameObject.SetActive(true);
        success2.PlayFromFrame(0);
        yield return new WaitForSeconds(0.95f);
        success1.gameObject.SetActive(false);
        success2.gameObject.SetActive(false);
        Destroy(godChoice3.gameObject);
        Destroy(godChoice2.gameObject);
        var statusUpgrade = Instantiate(statusUpgradePrefab) as StatusUpgrade;
        statusUpgrade.transform.position = new Vector3(-285, 4, 500);
        statusUpgrade.SetStatus(result);
    }

    private void Back()
    {
        // Scene changes go through LockScene.LoadLevel.
        LockScene.Instance.LoadLevel("MainMenuScreen");
    }

    private void GotoShop()
    {
        LockScene.Instance.LoadLevel("ShopItemScreen");
    }

    private void GotoEditDeckScreen()
    {
        LockScene.Instance.LoadLevel("EditDeckScreen");
    }

    public void setBalance()
    {
        // Refreshes both balance texts from the shared balance object, as Start does.
        textGold.text = FBInstantConnectScript.instance.balance.gold.ToString();
        textSilver.text = FBInstantConnectScript.instance.balance.silver.ToString();
        Debug.Log("set balance");
    }

    public void GoToOderDeck1()
    {
        // Opens the sort popup in mode 0; each GoToOderDeck call makes a new popup and overwrites
        // oderListCard, which HideOderDeck destroys.
        oderListCard = (OderListCard) Instantiate(Resources.Load("OderListCard", typeof(OderListCard)));
        oderListCard.ShowOder(0);
    }

    public void GoToOderDeck2()
    {
        oderListCard = (OderListCard) Instantiate(Resources.Load("OderListCard", typeof(OderListCard)));
        oderListCard.ShowOder(1);
        // At tutorial step 601, set by HoiThoai_Finish, the step moves to 602, the star filter is
        // preset to index 4 and the hand lock moves to the given rectangle.
        if (DataMaster.instance.isTutorial)
            if (TutorialData.typeTutorial == 601)
            {
                TutorialData.typeTutorial = 602;
                oderListCard.star.SelectedIndex = 4;
                if(handTouch == null)
                    handTouch = (GameObject)Instantiate(handTouchPrefab);
                var script = handTouch.GetComponent<LockTutorialScript>();
                script.setLock(0, -267, 160, 80);
            }
    }

    public void GoToOderDeck3()
    {
        // Opens the sort popup in mode 2.
        oderListCard = (OderListCard) Instantiate(Resources.Load("OderListCard", typeof(OderListCard)));
        oderListCard.ShowOder(2);
    }

    public void HideOderDeck()
    {
        // UnloadUnusedAssets frees assets loaded with Resources.Load once nothing refers to them.
        Destroy(oderListCard.gameObject);
        Resources.UnloadUnusedAssets();
        oderListCard = null;
    }

    public void OderListCardByOder(int tangGiamSelectedIndex)
    {
        // The source is chosen first: on tab 2 the merge candidates, when oderIndex is 0 the deck
        // cards, otherwise all owned cards. Filters and sort then run on that list.
        listCardOrder.Clear();
        
        if (tabGroup.SelectedIndex == 2)
        {
            for (var i = 0; i < listCard.Count; i++)
            {
                if (listCard[i].level >= 10 || listCard[i].isCreate == 1)
                {
                    listCardOrder.Add(listCard[i]);
                }
            }

            //Check remove card is in deck
            for (var i = 0; i < DataDeck.instance.listDeck.Count; i++)
            {
                for (var j = 0; j < DataDeck.instance.listDeck[i].listCard.Count; j++)
                {
                    var cardTemp =
                        listCardOrder.Find(c => c.code == DataDeck.instance.listDeck[i].listCard[j].code);
                    if (cardTemp != null) listCardOrder.Remove(cardTemp);
                }
            }
        }
        else if (OderListCard.oderIndex == 0)
        {
            for (var i = 0; i < DataDeck.instance.listDeck.Count; i++)
            {
                for (var j = 0; j < DataDeck.instance.listDeck[i].listCard.Count; j++)
                {
                    var cardTemp =
                        listCardOrder.Find(c => c.code == DataDeck.instance.listDeck[i].listCard[j].code);
                    // The null check keeps a card that sits in several decks from being added
                    // twice.
                    if (cardTemp == null)
                        listCardOrder.Add(DataDeck.instance.listDeck[i].listCard[j]);
                }
            }
        }
        else
            listCardOrder = new List<Card>(listCard);
        var charactersDictionary = DataMaster.instance.GetCharactersDictionary();
        //Star
        if (OderListCard.starIndex != 0)
        {
            // Star and race filters walk backwards so RemoveAt keeps later indexes valid; an index
            // of 0 skips the filter.
            for (var i = listCardOrder.Count - 1; i >= 0; i--)
            {
                if (charactersDictionary[listCardOrder[i].id].star != OderListCard.starIndex)
                {
                    listCardOrder.RemoveAt(i);
                }
            }
        }
        //Class
        if (OderListCard.raceIndex != 0)
            for (var i = listCardOrder.Count - 1; i >= 0; i--)
                if (charactersDictionary[listCardOrder[i].id].race !=
                    OderListCard.raceIndex)
                    listCardOrder.RemoveAt(i);
        // Direction 0 becomes -1, so comparators multiply by -tangGiamSelectedIndex: 1 sorts
        // descending and 0 ascending.
        if (tangGiamSelectedIndex == 0) tangGiamSelectedIndex = -1;
        if (OderListCard.oderIndex == 1)
        {
            listCardOrder.Sort(delegate(Card c1, Card c2)
            {
                // With atk 50 and 80 and direction 1, -(50 - 80) = 30 puts the 80 card first;
                // equal values fall back to the character name.
                var compare = -tangGiamSelectedIndex * (c1.atk - c2.atk);
                if (compare == 0)
                    return -tangGiamSelectedIndex *
                           string.Compare(charactersDictionary[c1.id].GetItemName(),
                               charactersDictionary[c2.id].GetItemName());
                return compare;
            });
        }
        else if (OderListCard.oderIndex == 2)
        {
            listCardOrder.Sort(delegate (Card c1, Card c2)
            {
                var compare = -tangGiamSelectedIndex * (c1.def - c2.def);
                if (compare == 0)
                    return -tangGiamSelectedIndex *
                            string.Compare(charactersDictionary[c1.id].GetItemName(),
                                charactersDictionary[c2.id].GetItemName());
                return compare;
            });
        }
        else if (OderListCard.oderIndex == 3)
            listCardOrder.Sort(delegate(Card c1, Card c2)
            {
                // Merged cards are ranked by uncreate instead of their character's grade.
                var x1 = charactersDictionary[c1.id].grade;
                if (c1.isCreate == 1) x1 = c1.uncreate;
                var x2 = charactersDictionary[c2.id].grade;
                if (c2.isCreate == 1) x2 = c2.uncreate;
                var compare = -tangGiamSelectedIndex * (x1 - x2);
                if (compare == 0)
                    return -tangGiamSelectedIndex *
                           string.Compare(charactersDictionary[c1.id].GetItemName(),
                               charactersDictionary[c2.id].GetItemName());
                return compare;
            });
        else if (OderListCard.oderIndex == 4)
            listCardOrder.Sort(delegate(Card c1, Card c2)
            {
                var compare = -tangGiamSelectedIndex * (c1.level - c2.level);
                if (compare == 0)
                    return -tangGiamSelectedIndex *
                           string.Compare(charactersDictionary[c1.id].GetItemName(),
                               charactersDictionary[c2.id].GetItemName());
                return compare;
            });
        else
            listCardOrder.Sort(delegate(Card c1, Card c2)
            {
                // Without a sort key the list is ordered by character name alone.
                return -tangGiamSelectedIndex *
                       string.Compare(charactersDictionary[c1.id].GetItemName(),
                           charactersDictionary[c2.id].GetItemName());
            });
        ShowListAllCard();
    }

    private void OnDestroy()
    {
        // Clears the static only if a newer screen has not already replaced it.
        if (instance == this) instance = null;
    }

    public void GotoIntro()
    {
        // Opens the help text for the current tab.
        if (tabGroup.SelectedIndex == 0)
        {
            var intro = (Intro) Instantiate(Resources.Load("Intro", typeof(Intro)));
            intro.showIntro(LanguageManager.GetText("NCTB"));
        }
        else if (tabGroup.SelectedIndex == 1)
        {
            var intro = (Intro) Instantiate(Resources.Load("Intro", typeof(Intro)));
            intro.showIntro(LanguageManager.GetText("NCTheBai"));
        }
        else if (tabGroup.SelectedIndex == 2)
        {
            var intro = (Intro) Instantiate(Resources.Load("Intro", typeof(Intro)));
            intro.showIntro(LanguageManager.GetText("CTTheBai"));
        }
        else if (tabGroup.SelectedIndex == 3)
        {
            var intro = (Intro) Instantiate(Resources.Load("Intro", typeof(Intro)));
            intro.showIntro(LanguageManager.GetText("TeThan"));
        }
    }

    public void ShowItem(HeroItem item)
    {
        // Only one info request is sent at a time; Inventory_Equipment_Info clears
        // showCurrHeroItem.
        if (showCurrHeroItem == null)
        {
            showCurrHeroItem = item;
            RequestHelper.instance.Inventory_Equipment_Info(item.inventoryId);
        }
    }

    private void ClosePopup()
    {
        popupInfoItemHeroScript.gameObject.SetActive(false);
    }

    public void Inventory_Equipment_Info(byte[] packetbody)
    {
        ThreadControl.QueueOnMainThread(() =>
        {
            // The packet is read on the main thread; the popup is filled only if it is not already
            // open, and showCurrHeroItem is cleared either way so the next tap works.
            var msPacket = new MemoryStream(packetbody);
            var brPacket = new BinaryReader(msPacket);
            LockScene.Instance.gameObject.SetActive(false);
            var responseHeroInventoryEquipmentInfo =
                (HeroInventoryEquipmentInfo) ResponseHandle.GetObjectAtBigDataOption(brPacket,
                    typeof(HeroInventoryEquipmentInfo));
            if (!popupInfoItemHeroScript.gameObject.activeSelf)
            {
                popupInfoItemHeroScript.setHeroItem(showCurrHeroItem);
                popupInfoItemHeroScript.setHeroEquipmentItemInfo(responseHeroInventoryEquipmentInfo);
                popupInfoItemHeroScript.gameObject.SetActive(true);
            }
            showCurrHeroItem = null;
        });
    }

    public void HoiThoai_Finish()
    {
        // Starts tutorial step 601 with a hand lock, but only when some card is listed.
        if (listCardOrder.Count > 0)
        {
            DataMaster.instance.isTutorial = true;
            TutorialData.typeTutorial = 601;
            if(handTouch == null)
                handTouch = (GameObject)Instantiate(handTouchPrefab);
            var script = handTouch.GetComponent<LockTutorialScript>();
            script.setLock(405, -45, 100, 52);
        }
    }

    private void ShowPopupAmount()
    {
        // Opens the amount popup used by BuyBua.
        popupAmount.gameObject.SetActive(true);
    }

    private void HidePopupAmount()
    {
        // Closes the amount popup without buying.
        popupAmount.gameObject.SetActive(false);
    }

    private void Up1()
    {
        // Adds one and reprices with the golds of shop item 20: a price of 10 and amount 3 give
        // 30.
        var amount = int.Parse(amuontBua.text);
        amount++;
        amuontBua.text = amount + (string.Empty);
        goldBua.text = (DataMaster.instance.GetShopItemsById(20).golds * amount) + (string.Empty);
    }

    private void Up2()
    {
        // Adds five and reprices the same way.
        var amount = int.Parse(amuontBua.text);
        amount += 5;
        amuontBua.text = amount + (string.Empty);
        goldBua.text = (DataMaster.instance.GetShopItemsById(20).golds * amount) + (string.Empty);
    }

    private void Down1()
    {
        // Removes one but never goes below 1.
        var amount = int.Parse(amuontBua.text);
        if (amount - 1 >= 1) amount--;
        else amount = 1;
        amuontBua.text = amount + (string.Empty);
        goldBua.text = (DataMaster.instance.GetShopItemsById(20).golds * amount) + (string.Empty);
    }

    private void Down2()
    {
        // Removes five but never goes below 1: 3 becomes 1.
        var amount = int.Parse(amuontBua.text);
        if (amount - 5 >= 1) amount -= 5;
        else amount = 1;
        amuontBua.text = amount + (string.Empty);
        goldBua.text = (DataMaster.instance.GetShopItemsById(20).golds * amount) + (string.Empty);
    }

    private void ClearList(params Transform[] lists)
    {
        foreach (var list in lists)
        {
            // Destroys children from the last index down, then puts the list back at its page 0
            // position at z -300.
            for (var i = list.childCount - 1; i >= 0; i--) Destroy(list.GetChild(i).gameObject);
            list.localPosition = new Vector3(0, 0, -300);
        }
    }

    public void ShowListAllCard()
    {
        ClearList(listCard1Transform, listCard2Transform, listCard3Transform);
        // The item tab hides the card lists; the card tabs show them again.
        foreach (var list in new[] { listCard1Transform, listCard2Transform, listCard3Transform }) list.gameObject.SetActive(true);
        // Pages restart at 0 because the lists were moved back to their start.
        pageCard = 0;
        for (var i = 0; i < listCardOrder.Count; i++)
        {
            var card = listCardOrder[i];
            var cardGO = Instantiate(cardPrefab) as GameObject;
            cardGO.name = card.code + string.Empty;
            cardGO.transform.parent = listCard1Transform;
            // Four tiles a page in one row: x = -200 + (i % 4) * 135 + (i / 4) * 541, so i = 5
            // lands at -200 + 135 + 541 = 476. Every tile goes under listCard1Transform.
            cardGO.transform.localPosition = new Vector3(-200 + i % 4 * 135 + i / 4 * 541, 0, 0);
            var cg = cardGO.GetComponent<CardGame>();
            cg.SetCardGameShowInEditScene1(card, Net.ClientState.getCardBase(card.baseId));
            cardGO.AddComponent<DragCardPage>();
        }
    }

    public void ShowListAllGod()
    {
        ClearList(listCard1Transform, listCard2Transform, listCard3Transform);
        pageCard = 0;
        for (var i = 0; i < listGodOrder.Count; i++)
        {
            var godGO = Instantiate(godPrefab) as GameObject;
            godGO.name = listGodOrder[i].idTeThan + string.Empty;
            godGO.transform.parent = listCard1Transform;
            // Same four-a-page layout as the card list.
            godGO.transform.localPosition = new Vector3(-200 + i % 4 * 135 + i / 4 * 541, 0, 0);
            godGO.GetComponent<GodGame>().SetDeckGod(listGodOrder[i]);
            godGO.AddComponent<DragGodPage>();
        }
    }

    public void ShowListAllItem()
    {
        ClearList(listItem1Transform, listItem2Transform, listItem3Transform);
        pageItem = 0;
        for (var i = 0; i < listItem.Count; i++)
        {
            var item = Instantiate(itemPrefab) as ItemUpgrade;
            item.transform.parent = listItem1Transform;
            // Ten items a page in two rows of five: for i = 13, x = -216 + 3 * 108 + 1 * 541 =
            // 649, and i % 10 = 3 puts it in the top row at y 60.
            item.transform.localPosition = new Vector3(-216 + i % 5 * 108 + i / 10 * 541, i % 10 < 5 ? 60 : -60, 0);
            item.SetItem(listItem[i]);
        }
        // Lowers the overlay once the items are laid out.
        LockScene.Instance.gameObject.SetActive(false);
    }
}
