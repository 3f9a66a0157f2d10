// Issue 14: the answers ae.cs has no case for (events, hammers, arena rooms, rounds, champion), the arena chat,
// the locks the lucky box and the creator shop leave on, and the clan war lanes and texts.
using System.Linq;
using UnityEngine;
using Xunit;

public class AnswerTests : Online
{
    [Fact]
    public void ClanWarLanesBobWhereTheChosenSidePutsThemAndTheEndNamesTheSide()
    {
        Connect();
        WarClanScreen war = WarClanTests.Build();
        Run(0.5f);
        war.gameObject.SendMessage("ChoiceActhan");
        Next(5001);
        Run(1f);
        Assert.All(war.listButtonLanes, lane => Assert.Equal(586f, lane.transform.localPosition.x));
        Assert.InRange(war.listButtonLanes[0].transform.localPosition.y, 211f, 221f);
        Assert.InRange(war.listButtonLanes[2].transform.localPosition.y, -150f, -140f);
        LockScene.currentScreen = "WarClanScreen";
        Send(5006, 2, 0, 0, 0);
        Assert.Equal("Rewards of the side: Demons", war.endInfoLabel.text);
    }

    [Fact]
    public void LuckyBoxAndCreatorShopAnswersLiftTheLockTheirRequestsShowed()
    {
        Connect();
        MainMenuScreen menu = WiringTests.Menu();
        GameObject shown = LockScene.Instance.gameObject;
        BoxLuckyScript box = menu.eventGroup.tabLucky.GetComponent<BoxLuckyScript>();
        menu.eventGroup.setTab(4);
        Next(256);
        Assert.True(shown.activeSelf);
        Send(256, 3, 50);
        Assert.False(shown.activeSelf);
        box.SendMessage("Open");
        Next(257);
        Assert.True(shown.activeSelf);
        Send(257, 2, 2020, 1, 0);
        Assert.False(shown.activeSelf);
        box.SendMessage("Buy");
        Next(259);
        Send(259, 9);
        Assert.False(shown.activeSelf);

        A.ed[] packs = { new A.ed { idPack = 3, namePack = "Fire" }, new A.ed { idPack = 4, namePack = "Ice" } };
        Send(205, 12, "", packs);
        menu.creatorShop.BuyShopCreator(2);
        Assert.Equal(4, Next(205).ReadInt32());
        Assert.True(shown.activeSelf);
        Send(205, 12, "4", packs);
        Assert.False(shown.activeSelf);
        Assert.Equal(new[] { true, false }, menu.creatorShop.listCreator.ContentLayoutContainer.GetComponentsInChildren<ItemCreatorShop>(true).Select(p => p.canBuy));
    }
}
