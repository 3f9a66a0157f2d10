/*
 * Tests for the upgrade screen, played against scripted server packets: Data and Send hand the
 * screen its answers, while Next, Asked, Request and Body read back what it sent. Screen builds
 * the scene state the screen needs before its level loads, and Open adds the connection and the
 * first tab request. Each test then works on the card, god or item tab and checks labels, requests
 * and the lock overlay after every answer. The lock stays up while a request awaits its answer and
 * drops once the answer arrives.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class UpgradeTests : Online
{
    /// <summary>
    /// The screen under test, set by Open and read by Tab and Listed.
    /// </summary>
    UpgradeItemScreen up;

    void Open()
    {
        Connect();
        up = Screen();
        // The screen asks for tab data at once. The value 2 is tab 1 under Tab's rule that tab n
        // sends n + 1, and the lock waits for the answer with no dialog open.
        Assert.Equal(2, Next(700).ReadInt32());
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        Assert.Null(GameObject.Find("HoiThoai(Clone)"));
    }

    /// <summary>The upgrade screen as its scene holds it, on the card tab, with three gods and the cards owned (packet 1011; by default two of kind 7).</summary>
    internal static UpgradeItemScreen Screen(params Net.Card[] owned) { return Screen(new List<DeckSever>(), owned); }

    /// <summary>The same, with the hero's decks as a packet left them.</summary>
    internal static UpgradeItemScreen Screen(List<DeckSever> decks, params Net.Card[] owned)
    {
        Scene.Bundles();
        Scene.Base(7);
        // Gods 5, 6 and 8 at one star, with god 5 at level 1 in the god deck.
        Data(1014, new[] { 5, 6, 8 }.Select(id => new God { id = id, star = 1 }).ToList(), 0, new List<GodDeck> { new GodDeck { godId = 5, level = 1 }, new GodDeck { godId = 6 }, new GodDeck { godId = 8 } });
        Data(1005, 1, 40, new MainMaterial());
        // With no cards given, the hero owns cards 71 and 72 of kind 7 at levels 3 and 15. The
        // tests rely on 72 being refused and 71 being accepted.
        if (owned.Length == 0) owned = new[] { new Net.Card { id = 71, baseId = 7, cardLevel = 3 }, new Net.Card { id = 72, baseId = 7, cardLevel = 15 } };
        Send(1011, owned, 0);
        Data(1006, 0, 0, 0, 0, 0, decks, 0, 0, 0, 0);
        // The packets above are in place before the level loads, so the screen reads them when it
        // wakes. Packet 50 then delivers the held hero, or an empty one if none is held.
        LockScene.Instance.LoadLevel("UpgradeItemScreen");
        Send(50, Net.ClientState.hero ?? new Net.HeroData(), 1);
        UpgradeItemScreen up = UpgradeItemScreen.Instance;
        Scene.NoErrors();
        return up;
    }

    void Tab(int tab)
    {
        // Both the index and ChoiceTab are needed. After one step the request carries tab + 1, for
        // example Tab(3) sends 4 and Tab(0) sends 1.
        up.tabGroup.SelectedIndex = tab;
        up.ChoiceTab();
        EngineLoop.Step(0.02f);
        Assert.Equal(tab + 1, Body(Request()).ReadInt32());
    }

    /// <summary>
    /// Finds a listed card or god by its id, which is the child's name, for example 72.
    /// </summary>
    T Listed<T>(string name) where T : Component { return up.listCard1Transform.FindChild(name).GetComponent<T>(); }

    [Fact]
    public void ACardIsLevelledUpWithItsMaterialAndTheCapIsRefused()
    {
        Open();
        // Kind 7 gets def 250 and defUpgrade 8, so the level 4 preview's HP 282 equals 250 + 8 ×
        // 4.
        Scene.Base(7, with: b => (b.def, b.defUpgrade) = (250, 8));
        Send(700, 2, 10);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        Tap(Listed<CardGame>("72"));
        EngineLoop.Step(0.02f);
        Assert.Equal("Bài quá giới hạn nâng cấp", ThongBao.Instance.label.text);

        Tap(Listed<CardGame>("71"));
        Asked(705, 71);
        // The answer gives 4 as the material needed and 300 as the cost. The label reads the 10
        // owned from the tab answer over 4, and after the upgrade 6 remain.
        Send(705, 4, 300);
        Assert.Equal("10/4", up.nguyenThachLabel.text);
        // Two copies of card 71 are shown: shown[1] holds the preview and shown[0] the card
        // itself, which reaches the same HP once the upgrade succeeds.
        CardGame[] shown = up.GetComponentsInChildren<CardGame>().Where(c => c.name.StartsWith("71(")).ToArray();
        Assert.Equal("HP 282", shown[1].hpLabel.text);
        Assert.Equal(LanguageManager.GetText("UpgradeItemScreenLabel1") + 300, up.costLabel.text);
        Click(up, "UpgradeCard");
        Asked(702, 71);
        Send(702, 1);
        Run(1);
        Scene.NoErrors();
        Assert.Equal(4, DataDeck.instance.cards[0].level);
        Assert.Equal((282, "HP 282"), (DataDeck.instance.cards[0].health, shown[0].hpLabel.text));
        Assert.Equal("6", up.nguyenLieuLabel[0].text);
    }

    [Fact]
    public void ThreeGodsAreMergedIntoTheFirst()
    {
        Open();
        Tab(3);
        foreach (string god in new[] { "5", "6", "8" })
        {
            Tap(Listed<GodGame>(god));
            EngineLoop.Step(0.02f);
        }
        // With three gods picked, the third merge button turns on. The request lists the gods in
        // tap order, and a success answer leaves one god, at level 2.
        Assert.True(up.listBtCuongHoa[2].activeSelf);
        Click(up, "CreatCard");
        var body = Body(Request());
        Assert.Equal(new[] { 5, 6, 8 }, new[] { body.ReadInt32(), body.ReadInt32(), body.ReadInt32() });
        Send(707, 1);
        Run(1.5f);
        Scene.NoErrors();
        Assert.Equal(2, up.listGod.Single().level);
        Assert.Equal(1, up.listCard1Transform.childCount);
    }

    [Fact]
    public void AnItemIsPricedUpgradedAndHammersAreBought()
    {
        Open();
        Tab(0);
        Send(700, 1, new[] { new Net.HeroItem { inventoryId = 30, main_material_item_id = 40, level = 5 } }, 9, 9, 1, 2);
        Assert.Equal("2/4", up.missLabel.text);
        Tap(up.listItem1Transform.GetChild(0).GetComponent<ItemUpgrade>());
        Asked(711, 30);
        Send(711, 3, 2, 1, 500);
        // The owned counts 9, 9 and 1 from the tab answer are shown over the needs 3, 2 and 1 from
        // the price answer.
        Assert.Equal(new[] { "9/3", "9/2", "1/1" }, up.nguyenLieu1Label.Take(3).Select(l => l.text));
        Assert.Equal(LanguageManager.GetText("UpgradeItemScreenLabel1") + 500, up.costLabel.text);

        Click(up, "UpgradeItem");
        var body = Body(Request());
        // The request holds item 30 and 0 hammers. The failed answer -1 still spends materials (9
        // - 3 and 9 - 2), leaves the hammer count at 1, raises the miss label to 3/4 and asks for
        // a new price.
        Assert.Equal(new[] { 30, 0 }, new[] { body.ReadInt32(), body.ReadInt32() });
        Send(701, -1);
        Assert.Equal("3/4", up.missLabel.text);
        Assert.True(GameObject.Find("StatusUpgrade(Clone)").GetComponent<StatusUpgrade>().fail.activeSelf);
        Assert.Equal(new[] { "6", "7", "1" }, up.nguyenLieuLabel.Take(3).Select(l => l.text));
        Assert.Equal(711, Request().type);

        Send(200, (object)new[] { new Net.ShopItem { id = 20, golds = 5 } });
        Click(up, "Up1");
        // Up1 picks 2 hammers at the shop's 5 gold each, hence 10. Buying sends 2, and the answer
        // raises the hammers from 1 to 3.
        Assert.Equal("10", up.goldBua.text);
        Click(up, "BuyBua");
        Asked(712, 2);
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        Send(712, 1);
        Assert.Equal("3", up.nguyenLieuLabel[2].text);
        Assert.False(LockScene.Instance.gameObject.activeSelf);

        PopupInfoItemHeroScript popup = up.popupInfoItemHeroScript;
        // Showing an item asks packet 610 for its details. Race 2 titles the popup Armor, and the
        // current item is cleared.
        up.ShowItem(new Net.HeroItem { inventoryId = 30, heroTypeId = 2, level = 6 });
        Assert.Equal(30, Next(610).ReadInt32());
        Send(610, new MarketPlaceScreen.HeroEquipmentItemInfo { race = 2, hp = 40 });
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal((40, "Armor"), (popup.heroEquipmentItemInfo.hp, popup.name.text));
        Assert.Null(up.showCurrHeroItem);
        Scene.NoErrors();
    }
}
