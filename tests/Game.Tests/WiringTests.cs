// Part E: what ae.cs hands to a screen reaches the widget that shows it or the table the game reads.
using System.Linq;
using UnityEngine;
using Xunit;
using A;

public class WiringTests : Frame
{
    public WiringTests()
    {
        EngineLoop.Spawn("ThreadControl", typeof(ThreadControl));
        EngineLoop.Spawn("LockScene", typeof(LockScene));
    }

    /// <summary>The main menu with its event window closed, the lucky box on the window's lucky tab.</summary>
    static MainMenuScreen Menu()
    {
        return EngineLoop.Spawn<MainMenuScreen>(m =>
        {
            m.eventGroup.gameObject.SetActive(false);
            EngineLoop.FillFields(m.eventGroup, m.eventGroup.transform);
            EngineLoop.FillFields(m.eventGroup.tabLucky.gameObject.AddComponent<BoxLuckyScript>(), m.eventGroup.tabLucky.transform);
            EngineLoop.FillFields(m.creatorShop, m.creatorShop.transform);
            EngineLoop.FillFields(m.creatorShop.ItemCreatorPrefab.gameObject.AddComponent<ItemCreatorShop>(), m.creatorShop.ItemCreatorPrefab.transform);
        });
    }

    [Fact]
    public void LuckyBoxAnswersAndNoticesReachTheEventWindow()
    {
        MainMenuScreen menu = Menu();
        BoxLuckyScript box = menu.eventGroup.tabLucky.GetComponent<BoxLuckyScript>();
        Send(256, 3, 50);
        Assert.Equal(new[] { "3", "50" }, new[] { box.keyLabel.text, box.priceLabel.text });
        Send(259, 9);
        Assert.Equal("9", box.keyLabel.text);
        LockScene.currentScreen = "MainMenuScreen";
        TempData.listThongBao.Clear();
        Send(4001, "Maintenance at 5");
        Assert.Equal(new[] { "Maintenance at 5" }, TempData.listThongBao);
    }

    [Fact]
    public void CreatorPacksListWithTheBoughtOnesAndTheOneJustBoughtMarked()
    {
        MainMenuScreen menu = Menu();
        GroupCreatorShop shop = menu.creatorShop;
        ed[] offer = { new ed { idPack = 3, namePack = "Fire" }, new ed { idPack = 4, namePack = "Ice", costItemPack = 90 } };
        Send(205, 12, "", offer);
        shop.BuyShopCreator(2);
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        Send(205, 12, "3", offer);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        ItemCreatorShop[] packs = shop.listCreator.ContentLayoutContainer.GetComponentsInChildren<ItemCreatorShop>(true);
        Assert.Equal(new[] { "Fire", "Ice" }, packs.Select(p => p.nameLabel.text));
        Assert.Equal(new[] { false, false }, packs.Select(p => p.canBuy));
        Assert.Equal(-1, shop.index);
        Assert.Equal("90", packs[1].costLabel.text);
        Assert.Equal((12, 2), (menu.shopType, menu.boughtItems.Length));
    }

    [Fact]
    public void MailsBecomeRowsThatReplaceTheOldOnes()
    {
        MailScreen screen = EngineLoop.Spawn<MailScreen>(m =>
        {
            m.mailRow.SetActive(false);
            MailItemScripts row = m.mailRow.AddComponent<MailItemScripts>();
            EngineLoop.FillFields(row, m.mailRow.transform);
            row.iconDelete.transform.parent = Child<BoxCollider>(m.mailRow, "toggle").transform;
        });
        Send(780, 2, new[] { new dv { title = "Hi", content = "one" }, new dv { title = "Yo", content = "\ntwo", state = 1 } });
        MailItemScripts[] rows = screen.mailList.GetComponentsInChildren<MailItemScripts>();
        Assert.Equal(new[] { "one", "two" }, rows.Select(r => r.content.text));
        Assert.Equal(new[] { true, false }, rows.Select(r => r.newMail.activeSelf));
        Send(780, 1, new[] { new dv { title = "Ok", content = "three" } });
        Assert.Equal("Ok", screen.mailList.GetComponentsInChildren<MailItemScripts>().Single().getItem().title);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void LoginDataFillsTheCardAndSkillTables()
    {
        EngineLoop.Spawn<LoginScreen>();
        Send(1002, (object)new[] { new bo { dwi = 7, dwo = "Fire", dwn = 4 } });
        Send(1003, (object)new[] { new cb { eae = 9, eaf = "all" } });
        Assert.Equal(new object[] { "Fire", 4, "all" }, new object[] { k.imn(7).name, k.imn(7).star, k.imm(9).eag() });
    }

    [Fact]
    public void TheHeroCardsTheServerAddsAndRemovesAreTheInventory()
    {
        Game.inventoryCards = new System.Collections.Generic.List<bq>();
        Send(1009, new bq { id = 1 });
        Send(1009, new bq { id = 2 });
        Send(1012, 1, 0, 0);
        Assert.Equal(new[] { 2 }, Game.GetInventoryCard().Select(c => c.id));
    }
}
