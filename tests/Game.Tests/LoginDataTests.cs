/*
 * Drives a full login with the sequence set to 1 until the main menu shows, then checks where its
 * data landed: the inventory, the share-card list, the three asset bundles, the deck screen with
 * its card and god popups, an item sprite, and a share popup opened by packet 1011. The deck
 * screen is built only after the login and the bundles have finished, because it reads the static
 * tables they fill. A second test checks that packet 59's gold and silver reach the upgrade
 * screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game's data that the server sends at login, read into the tables the screens use.</summary>
public class LoginDataTests : Online
{
    [Fact]
    public void TheLoginsDataReachesTheDeckScreenItsCardViewsAGodPopupAnItemAndACardShareAndItsFourStarCardWaitsForTheBundle()
    {
        Connect();
        // The static sequence value is set before the level loads. The other login test sets 0 and
        // puts 0 back at its end, since the value outlives a test.
        LoginScreen.loginSeq = 1;
        LockScene.Instance.LoadLevel("LoginScreen");
        AppController.Instance.login();
        // Until waits frames until the screen changes, so every check below sees the login's data
        // already stored.
        Until(() => LockScene.currentScreen == "MainMenuScreen");
        Assert.Equal(new[] { 11, 12, 13, 14 }, Game.inventoryCards.Select(c => c.id));
        Assert.Equal(14, FbShareCard.lshareCards.Single().id);
        LoadAssetFromAssetBundle loader = LoadAssetFromAssetBundle.Instance;
        // All three loaders must be non-null before the boss pack list is read.
        Until(() => loader.bundle != null && loader.bundleGod != null && loader.bundleItem != null);
        Assert.Equal("Bosstexture/3512.unity3d", Net.ClientState.bossPacks.Single());

        // Built from what the login left in Game and the static tables, so it must come after the
        // waits above.
        EditDeckScreen deck = DeckTests.Build();
        Assert.Equal("Me", deck.nameLabel.text);
        Assert.Equal("2/10", deck.currentCostLabel.text);
        Assert.Equal((6, 3, 5), (Game.slotCard, EditDeckScreen.raceAttAdd, EditDeckScreen.raceHpAdd));
        Assert.Equal(5, deck.listGodGameInCurrentDeckPart1[0].deckGod.godId);
        deck.GoToEditDeck();
        EngineLoop.Step(0.02f);
        EasyTouch.RaiseLongTap(new Gesture { pickObject = deck.listCard1Transform.FindChild("11").gameObject });
        Assert.Equal(("AT 3", "HP 4"), (CardView.Instance.atLabel.text, CardView.Instance.hpLabel.text));
        // Tapping the view and stepping one frame destroys it, so Instance is null and the next
        // long tap opens a fresh view.
        Scene.Tap(CardView.Instance);
        EngineLoop.Step(0.02f);
        Assert.Null(CardView.Instance);
        EasyTouch.RaiseLongTap(new Gesture { pickObject = deck.listCard1Transform.FindChild("14").gameObject });
        Assert.Equal(("AT 4", "HP 3"), (CardView.Instance.atLabel.text, CardView.Instance.hpLabel.text));
        deck.GoToEditGod();
        EngineLoop.Step(0.02f);
        Assert.Equal(6, deck.listCard1Transform.FindChild("6").GetComponent<GodGame>().deckGod.godId);
        // God 6 is chosen between two presses of the destroy button; only the second press sends
        // request 709 with the id list [6].
        Click(deck, "DesTroyCard");
        deck.ChoiceCardOrGodToDestroy(6, true);
        Click(deck, "DesTroyCard");
        Assert.Equal(new[] { 6 }, Net.PacketBody.readInts(Next(709)));
        // The reply's 40 removes god 6, leaving god 5, and shows up between the two notice texts.
        Send(709, 40);
        Assert.Equal(new[] { 5 }, DataDeck.instance.DeckGod().Select(g => g.godId));
        Assert.Equal(LanguageManager.GetText("EditDeckScreenLabel47") + 40 + LanguageManager.GetText("EditDeckScreenLabel44"), ThongBao.Instance.label.text);

        LockScene.currentScreen = "MainMenuScreen";
        Scene.Tap(deck.listGodGameInCurrentDeckPart1[0]);
        Assert.Equal(new[] { "Than Lua", "1", "all enemies" }, new[] { GodView.Instance.nameLabel.text, GodView.Instance.levelLabel.text, GodView.Instance.infoLabel.text });
        Assert.Equal(new[] { true, true, false }, GodView.Instance.stars.Take(3).Select(s => s.activeSelf));

        ItemGame item = EngineLoop.Spawn<ItemGame>();
        item.SetItemGame(24);
        Assert.Equal("24", item.GetComponent<SpriteRenderer>().sprite.texture.name);

        // The two new cards are appended at the end of ClientState.cards, and the packet also
        // spawns a share popup clone.
        Send(1011, new[] { new Net.Card { id = 21, baseId = 1 }, new Net.Card { id = 22, baseId = 3 } }, 2);
        Assert.Equal(new[] { 21, 22 }, Net.ClientState.cards.Skip(Net.ClientState.cards.Count - 2).Select(c => c.id));
        Assert.EndsWith("Giao", GameObject.Find("FbShareCard(Clone)").GetComponent<FbShareCard>().fbDes1.text);
    }

    [Fact]
    public void TheBalanceOfPacket59ShowsOnTheUpgradeScreen()
    {
        // The shop screen exists before packet 59 arrives; the upgrade screen built afterwards
        // shows the stored 120 and 45.
        EngineLoop.Spawn<ShopItemScreen>();
        Send(59, new Net.Balance { gold = 120, silver = 45 });
        UpgradeItemScreen up = UpgradeTests.Screen();
        Assert.Equal(("120", "45"), (up.textGold.text, up.textSilver.text));
    }
}
