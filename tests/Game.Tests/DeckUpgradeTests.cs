/*
 * Tests the upgrade screen UpgradeItemScreen and parts of the deck screen on the hero's owned
 * cards: fusion, level-up, paging, sorting, filtering, and dragging cards out of a deck. Open
 * connects, builds the screen through UpgradeTests.Screen and takes its first 700 request. Tab
 * switches tabs and checks that each switch sends 700 with the tab number plus one. Listed reads
 * the shown cards' object names in display order, so assertions compare lists of ids.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

/// <summary>The hero's cards (packet 1011) on the upgrade and deck screens: kinds, fusion, paging, sorting, dragging out of a deck.</summary>
public class DeckUpgradeTests : Online
{
    /// <summary>
    /// The screen under test is set by Open, or in the deck-card test directly from
    /// UpgradeTests.Screen.
    /// </summary>
    UpgradeItemScreen up;

    void Open(params Net.Card[] owned)
    {
        Connect();
        Scene.Base(8);
        up = UpgradeTests.Screen(owned);
        // Opening asks for tab data with value 2, the same value Tab(1) sends.
        Assert.Equal(2, Next(700).ReadInt32());
    }

    /// <summary>
    /// Here the base id serves as the card kind, and the level is the card's own.
    /// </summary>
    static Net.Card Owned(int id, int kind, int level) { return new Net.Card { id = id, baseId = kind, cardLevel = level }; }

    void Tab(int tab)
    {
        up.tabGroup.SelectedIndex = tab;
        up.ChoiceTab();
        EngineLoop.Step(0.02f);
        Assert.Equal(tab + 1, Next(700).ReadInt32());
    }

    string[] Listed() { return Enumerable.Range(0, up.listCard1Transform.childCount).Select(i => up.listCard1Transform.GetChild(i).name).ToArray(); }

    [Fact]
    public void AFusionOffersTheOtherCopiesOfTheChosenKindAndFusesTwoOfThem()
    {
        // Cards 71 and 72 share kind 7, while 81 is the only card of kind 8.
        Open(Owned(71, 7, 12), Owned(81, 8, 11), Owned(72, 7, 10));
        Tab(2);
        Send(700, 3, 6);
        Assert.Equal(("6", "38"), (up.nguyenLieuLabel[0].text, up.nguyenThachIcon.spriteName));
        Assert.Equal(new[] { "71", "81", "72" }, Listed());
        // Choosing a card narrows the list to its kind, so 81 drops out and the screen sends 710
        // about card 71.
        Tap(up.listCard1Transform.FindChild("71"));
        EngineLoop.Step(0.02f);
        Assert.Equal(new[] { "71", "72" }, Listed());
        Assert.Equal(71, Next(710).ReadInt32());
        Send(710, 5, 200);
        // dungHopKhoangLabel reads "6/5", pairing the 6 from the tab reply with the 5 from the 710
        // reply; 200 is appended to the cost text.
        Assert.Equal("6/5", up.dungHopKhoangLabel.text);
        Assert.Equal(LanguageManager.GetText("UpgradeItemScreenLabel1") + 200, up.costLabel.text);
        Tap(up.listCard1Transform.FindChild("72"));
        Assert.True(up.listBtCuongHoa[2].activeSelf);
        Click(up, "CreatCard");
        var body = Next(703);
        // The fusion request carries the chosen card, then the second copy.
        Assert.Equal(new[] { 71, 72 }, new[] { body.ReadInt32(), body.ReadInt32() });

        Send(703, 5);
        Run(1);
        // After the reply, card 72 is gone and 71 remains, marked with isCreate 1 and with
        // uncreate 5 taken from the reply.
        Assert.Equal(new[] { 71, 81 }, Game.inventoryCards.Select(c => c.id));
        Assert.Equal((1, 5), (Game.inventoryCards[0].isCreate, Game.inventoryCards[0].uncreate));
        Assert.Equal(new[] { "71", "81" }, Listed());
        Scene.NoErrors();
    }

    [Fact]
    public void ACardInADeckIsNotOfferedForFusionAndItsLevelUpReachesTheDeck()
    {
        Connect();
        Scene.Base(1);
        // Card 11 sits in deck 1 and is also owned, while card 12 is owned only.
        up = UpgradeTests.Screen(new List<DeckSever> { new DeckSever { id = 1, listCard = { Owned(11, 1, 12) } } }, Owned(11, 1, 12), Owned(12, 1, 12));
        Assert.Equal(2, Next(700).ReadInt32());
        Send(700, 2, 10);
        Tap(up.listCard1Transform.FindChild("11"));
        Click(up, "UpgradeCard");
        Assert.Equal(11, Next(702).ReadInt32());
        Send(702, 1);
        Run(1);
        // Upgrading the owned card 11 from level 12 also raises the deck's copy to 13.
        Assert.Equal(13, Game.listDecks[0].listCard[0].level);
        Tab(2);
        // On the fusion tab the in-deck card 11 is left out, so only 12 is offered.
        Assert.Equal(new[] { "12" }, Listed());
        Scene.NoErrors();
    }

    [Fact]
    public void BackFromTheItemTabTheCardsAreShownAndPagedToTheLastPageAndBack()
    {
        Open(Enumerable.Range(101, 9).Select(id => Owned(id, 7, 1)).ToArray());
        Tab(0);
        // Tab 0 hides the card list, and tab 1 shows it again.
        Assert.False(up.listCard1Transform.gameObject.activeSelf);
        Tab(1);
        Assert.True(up.listCard1Transform.gameObject.activeSelf);
        // Four next clicks on nine cards stop at page 2, so paging holds at the last page.
        for (int i = 0; i < 4; i++)
        {
            Click(up, "Next");
            Run(0.5f);
        }
        // Each page moves the list 541 units left: page 2 sits at -1082 and page 1 at -541.
        Assert.Equal((2, -1082f), (up.pageCard, up.listCard1Transform.position.x));
        Click(up, "Pre");
        Run(0.5f);
        Assert.Equal((1, -541f), (up.pageCard, up.listCard1Transform.position.x));
        Scene.NoErrors();
    }

    [Fact]
    public void TheSortPopupsChoiceOrdersAndFiltersTheUpgradeScreensCards()
    {
        Open(Owned(71, 7, 3), Owned(81, 8, 9), Owned(72, 7, 5));
        up.GoToOderDeck1();
        OderListCard popup = GameObject.Find("OderListCard(Clone)").GetComponent<OderListCard>();
        popup.star.SelectedIndex = 4;
        Click(popup, "Choice");
        EngineLoop.Step(0.02f);
        // Choice 4 puts the cards in the order 81, 72, 71 and closes the popup.
        Assert.Equal(new[] { "81", "72", "71" }, Listed());
        Assert.Null(GameObject.Find("OderListCard(Clone)"));

        // Giving kind 8 star 2 makes the second filter keep only card 81.
        Scene.Base(8, with: b => b.star = 2);
        up.GoToOderDeck2();
        popup = GameObject.Find("OderListCard(Clone)").GetComponent<OderListCard>();
        popup.star.SelectedIndex = 2;
        Click(popup, "Choice");
        EngineLoop.Step(0.02f);
        Assert.Equal(new[] { "81" }, Listed());
        Scene.NoErrors();
    }

    [Fact]
    public void ADeckCardDraggedFarLeavesTheDeckAndAShortDragPutsItBack()
    {
        Connect();
        EditDeckScreen deck = DeckTests.Screen();
        deck.GoToEditDeck();
        EngineLoop.Step(0.02f);
        CardGame inDeck = deck.listCardGameInCurrentDeckPart2[0];
        Vector3 start = inDeck.transform.position;
        Drag(inDeck, 50);
        // A 50-unit drag is too short, so the card returns to where it started.
        Assert.Equal(start, inDeck.transform.position);
        Drag(inDeck, 300);
        EngineLoop.Step(0.02f);
        // A 300-unit drag empties the slot and ungrays card 11 on the page.
        Assert.Null(deck.listCardGameInCurrentDeckPart2[0]);
        Assert.False(deck.listCard1Transform.FindChild("11").GetComponent<CardGame>().isGray);
        Scene.NoErrors();
    }

    /// <summary>
    /// Drags along x only, from the component's current position, in three events: start, move and
    /// end.
    /// </summary>
    static void Drag(Component c, float by)
    {
        var drag = new Gesture { pickObject = c.gameObject, position = c.transform.position };
        EasyTouch.RaiseDragStart(drag);
        drag.position += new Vector2(by, 0);
        EasyTouch.RaiseDrag(drag);
        EasyTouch.RaiseDragEnd(drag);
    }

    [Fact]
    public void TheSortPopupsChoiceFiltersTheDeckScreensCardsByRace()
    {
        Connect();
        EditDeckScreen deck = DeckTests.Screen();
        // Only kind 2 (card 12) is given race 3, so filtering with choice 3 leaves just that card
        // in listCardOrder.
        Scene.Base(2, 3, b => b.race = 3);
        deck.GoToEditDeck();
        deck.GoToOderDeck3();
        OderListCard popup = GameObject.Find("OderListCard(Clone)").GetComponent<OderListCard>();
        popup.star.SelectedIndex = 3;
        Click(popup, "Choice");
        EngineLoop.Step(0.02f);
        Assert.Equal(new[] { 12 }, deck.listCardOrder.Select(c => c.id));
        Assert.Null(GameObject.Find("OderListCard(Clone)"));
        Scene.NoErrors();
    }
}
