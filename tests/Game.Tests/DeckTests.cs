/*
 * Tests the deck screen EditDeckScreen against the test server: adding and removing cards and gods
 * within the cost limit, saving, switching decks, discarding in batches, and paging. Screen feeds
 * the login packets for base cards, gods, owned cards and decks, then Build opens the screen.
 * Every test therefore starts on deck 1, which holds card 11 and god 5. Each save or choice is
 * checked twice: first the request body the server got, then the game state after the test sends
 * the server's reply.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class DeckTests : Online
{
    EditDeckScreen deck;

    /// <summary>
    /// Owned cards share attack 2 and health 5; only id and base id differ.
    /// </summary>
    internal static Net.Card Owned(int id, int baseId) { return new Net.Card { id = id, baseId = baseId, attack = 2, hpMax = 5, health = 5 }; }

    void Open()
    {
        Connect();
        // Screen is internal static so that DeckUpgradeTests can build the same screen.
        deck = Screen();
    }

    /// <summary>The deck screen as its scene holds it, on deck 1 of two, with three cards (packet 1011) and two gods owned.</summary>
    internal static EditDeckScreen Screen()
    {
        Scene.Bundles();
        // Each Base call pairs a base card with its cost. Card 11 on base 1 costs 2, card 12 on
        // base 2 costs 3, and card 13 on base 3 costs 4; the cost labels below add these up.
        Scene.Base(1, 2);
        Scene.Base(2, 3);
        Scene.Base(3, 4);
        Data(1014, new List<God> { new God { id = 5, baseId = 5, star = 1 }, new God { id = 6, baseId = 6, star = 1 } }, 0, new List<GodDeck> { new GodDeck { godId = 5 }, new GodDeck { godId = 6 } });
        Send(1011, new[] { Owned(11, 1), Owned(12, 2), Owned(13, 3) }, 0);
        // Deck 1 takes the first owned card (id 11) and god 5, while deck 2 starts empty.
        var decks = new List<DeckSever> { new DeckSever { id = 1, listCard = { Game.inventoryCards[0] }, listGod = { new GodDeck { godId = 5 } } }, new DeckSever { id = 2 } };
        // The second value, 5, is the cost limit read in "2/5". The third, 6, becomes the deck
        // limit, as the later 1006 packet with 8 and 7 shows.
        Data(1006, 1, 5, 6, 2, 2, decks, 0, 0, 0, 0);
        return Build();
    }

    /// <summary>The deck screen as its scene holds it, on the data the login left.</summary>
    internal static EditDeckScreen Build()
    {
        // slotCard is reset to -1 so a test can see the value the screen sets later, which is 7
        // after deck limit 7.
        Game.slotCard = -1;
        LockScene.Instance.LoadLevel("EditDeckScreen");
        EngineLoop.Step(0.02f);
        return EditDeckScreen.Instance;
    }

    /// <summary>
    /// Cards on the page are child objects named by their id.
    /// </summary>
    CardGame Page(int id) { return deck.listCard1Transform.FindChild(id + "").GetComponent<CardGame>(); }

    [Fact]
    public void CardsGoInAndOutOfTheDeckWithinTheCostLimitAndTheSaveRebuildsIt()
    {
        Open();
        Assert.Equal("2/5", deck.currentCostLabel.text);
        deck.GoToEditDeck();
        EngineLoop.Step(0.02f);
        // Card 11 is already in the deck, so it is grayed on the page.
        Assert.True(Page(11).isGray);
        Assert.Equal(1, Page(12).stars.Count(s => s.activeSelf));
        Tap(Page(12));
        Assert.Equal("5/5", deck.currentCostLabel.text);
        Tap(Page(13));
        // 5 + 4 = 9 goes over the limit of 5, and the label turns red.
        Assert.Equal("9/5", deck.currentCostLabel.text);
        Assert.Equal(Color.red, deck.currentCostLabel.color);
        deck.EditCard();
        EngineLoop.Step(0.02f);
        // Saving over the limit sends nothing and shows the EditDeckScreenLabel46 notice instead.
        Assert.Equal(LanguageManager.GetText("EditDeckScreenLabel46"), ThongBao.Instance.label.text);

        // Slot 2 holds card 13, the last one added. Removing it brings the cost back to 5 and
        // ungrays 13 on the page.
        Tap(deck.listCardGameInCurrentDeckPart2[2]);
        EngineLoop.Step(0.02f);
        Assert.Equal("5/5", deck.currentCostLabel.text);
        Assert.False(Page(13).isGray);
        deck.EditCard();
        Net.Packet save = Request();
        Assert.Equal(1007, save.type);
        var body = Body(save);
        Assert.Equal(1, body.ReadInt32());
        // The save body is the deck id followed by the card ids in deck order.
        Assert.Equal(new[] { 11, 12 }, Net.PacketBody.readInts(body));

        Send(1007, 1);
        // Only the server's reply (1007 with 1) writes the new cards into Game.listDecks and
        // returns to part 1.
        Assert.Equal(new[] { 11, 12 }, Game.listDecks[0].listCard.Select(c => c.id));
        Assert.True(deck.editDeckPart1.activeSelf);
        Assert.NotNull(deck.listCardInDeckCurrentPart1.FindChild("card12"));

        // A hero level-up packet refreshes the info label with the EditDeckScreenLabel58 line.
        Send(71, new Net.HeroData { level = Net.ClientState.hero.level + 1 });
        Assert.Contains(LanguageManager.GetText("EditDeckScreenLabel58") + ": 4", deck.infoLabel.text);
        Scene.NoErrors();
    }

    [Fact]
    public void AGodIsDraggedOutOfTheDeckAnotherTappedInAndTheSaveRebuildsItsGods()
    {
        Open();
        deck.GoToEditGod();
        EngineLoop.Step(0.02f);
        GodGame inDeck = deck.listGodGameInCurrentDeckPart1[0];
        var drag = new Gesture { pickObject = inDeck.gameObject, position = inDeck.transform.position };
        // A 300-unit drag takes a god out of the deck; DeckUpgradeTests shows a 50-unit card drag
        // snapping back.
        EasyTouch.RaiseDragStart(drag);
        drag.position += new Vector2(300, 0);
        EasyTouch.RaiseDrag(drag);
        EasyTouch.RaiseDragEnd(drag);
        Assert.Null(deck.listGodGameInCurrentDeckPart1[0]);
        Tap(deck.listCard1Transform.FindChild("6").GetComponent<GodGame>());
        deck.EditCard();
        Net.Packet save = Request();
        Assert.Equal(708, save.type);
        var body = Body(save);
        Assert.Equal(1, body.ReadInt32());
        // The god save (708) has the same shape as the card save: the deck id, then the god ids.
        Assert.Equal(new[] { 6 }, Net.PacketBody.readInts(body));
        Send(708, 1);
        Assert.Equal(new[] { 6 }, Game.listDecks[0].listGod.Select(g => g.godId));
        Scene.NoErrors();
    }

    [Fact]
    public void TheServersDecksReplaceTheShownOnesAndAnotherDeckIsChosenThroughTheServer()
    {
        Open();
        var other = new DeckSever { id = 2, listCard = { Owned(13, 3), Owned(14, 1) } };
        // The ninth value, 35, comes back as raceAttAdd 3 and raceHpAdd 5. The packet lists deck
        // 2's cards as 13 then 14.
        Send(1006, 1, 8, 7, 2, 2, new List<DeckSever> { Game.listDecks[0], other }, 0, 35, 0, 0);
        Assert.Equal(7, EditDeckScreen.deckLimit);
        // The stored deck 2 lists 14 before 13, the reverse of the packet order.
        Assert.Equal(new[] { 14, 13 }, Game.listDecks[1].listCard.Select(c => c.id));
        Assert.Equal((3, 5), (EditDeckScreen.raceAttAdd, EditDeckScreen.raceHpAdd));
        Assert.Equal("2/8", deck.currentCostLabel.text);
        Run(1);
        // One second later slotCard equals the deck limit 7, and the seventh slot (index 6) holds
        // an unlock prefab clone.
        Assert.Equal(7, Game.slotCard);
        Assert.Equal(deck.unlockPrefab.name + "(Clone)", deck.listSlotCardEditsPart1[6].transform.GetChild(0).name);

        deck.deckGroup.SelectedIndex = 1;
        Click(deck, "ChoiceDeck");
        // Deck 2 costs 4 + 2 = 6 under the new limit of 8.
        Assert.Equal("6/8", deck.currentCostLabel.text);
        deck.GoToEditDeck();
        EngineLoop.Step(0.02f);
        // Editing a deck other than the current one asks first. Confirming sends 1025 with deck 2,
        // and only the reply makes that deck current.
        ThongBao.Instance.button1.SimulateClick();
        Asked(1025, 2);
        Send(1025, 1);
        Assert.Equal(2, EditDeckScreen.deckId);
        Assert.True(deck.editDeckPart2.activeSelf);
        Scene.NoErrors();
    }

    [Fact]
    public void ChosenCardsAreDiscardedInBatches()
    {
        Open();
        deck.GoToEditDeck();
        // 2500 ids are chosen, more than a single request carries.
        for (int id = 1; id <= 2500; id++) deck.ChoiceCardOrGodToDestroy(id, true);
        deck.TeCardProcess();
        // Batches hold at most 1000 ids, so 2500 go out as 1000, 1000 and 500.
        Assert.Equal(1000, Net.PacketBody.readInts(Request().getBody()).Length);
        // Each reply, carrying the batch's count, sends the next batch, which starts after the
        // last id sent (1001, then 2001).
        Send(706, 1000);
        int[] second = Net.PacketBody.readInts(Request().getBody());
        Assert.Equal((1000, 1001), (second.Length, second[0]));
        Assert.Equal("1000/2500", deck.processText.text);
        Send(706, 1000);
        int[] third = Net.PacketBody.readInts(Request().getBody());
        Assert.Equal((500, 2001), (third.Length, third[0]));
        Send(706, 500);
        Run(0.1f);
        // After the last reply the notice names the total and the progress group closes.
        Assert.Contains("2500", ThongBao.Instance.label.text);
        Assert.False(deck.processGroup.activeSelf);
        Assert.Empty(DataDeck.instance.DeckCard());
        Scene.NoErrors();
    }

    [Fact]
    public void NextAndPreviousPageMoveThroughTheCards()
    {
        Open();
        // Twelve cards (ids 20 to 31) replace the owned list, enough for a second page.
        Send(1011, Enumerable.Range(20, 12).Select(i => Owned(i, 1)).ToArray(), 0);
        deck.GoToEditDeck();
        Click(deck, "NextPageCard");
        // Paging animates, so half a second passes before pageCard is read.
        Run(0.5f);
        Assert.Equal(1, deck.pageCard);
        Click(deck, "PrePageCard");
        Run(0.5f);
        Assert.Equal(0, deck.pageCard);
        Scene.NoErrors();
    }
}
