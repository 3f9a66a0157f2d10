// Issue 6: the server's packets handed to the screens by A.ae.packetListened, and the login from the start.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using A;

public class LoginTests : Online
{
    /// <summary>The next request the server got, waiting frames for it.</summary>
    el Waited()
    {
        Until(() => server.requests.Count > 0);
        return Request();
    }

    [Fact]
    public void ChoosingAServerEntersTheGameAndAReconnectThereLogsInToTheSameServer()
    {
        LoginScreen.loginSeq = 0;
        LockScene.Instance.LoadLevel("LoginScreen");
        LoginScreen.Instance.usernameLabel.Text = "Ann";
        LoginScreen.Instance.passwordLabel.Text = "pw";
        AppController.Instance.login();
        Assert.Equal(53, Waited().type);
        Assert.Equal(45, Waited().type);
        Until(() => GameObject.Find("server 1") != null);
        Assert.Equal("Server 1", GameObject.Find("server 1").GetComponent<tk2dTextMesh>().text);

        GameObject.Find("server 1").GetComponent<tk2dUIItem>().SimulateClick();
        Until(() => LockScene.currentScreen == "MainMenuScreen");
        Assert.Equal(new[] { 10005, 1000, 50, 10013 }, new[] { Request().type, Request().type, Request().type, Request().type });
        Assert.Equal(1, k.zf);
        Assert.Equal(1, ab.ahm);
        Assert.Equal("Ann", k.yv.eom);
        Scene.NoErrors();

        ThongBao.Instance.ShowInfoReconnect("lost", "Again", "Exit");
        ThongBao.Instance.button1.SimulateClick();
        el ask = Waited();
        Assert.Equal((53, 1), (ask.type, Body(ask).ReadInt32()));
        el choose = Waited();
        Assert.Equal((51, k.yv.eoj), (choose.type, Body(choose).ReadInt32()));
        Assert.Equal(52, Waited().type);
        Until(() => k.yv.eom == "Ann" && LoginScreen.loginSeq == 2);
        LoginScreen.loginSeq = 0;
    }
}

public class PacketTests : Frame
{
    public PacketTests()
    {
        EngineLoop.Spawn("ThreadControl", typeof(ThreadControl));
        EngineLoop.Spawn("LockScene", typeof(LockScene));
        EngineLoop.Spawn("ThongBao", typeof(ThongBao));
    }

    [Fact]
    public void EachScreenGetsItsPacketWithTheDecodedValues()
    {
        LockScene.currentScreen = "MainMenuScreen";
        k.yv = new dm();
        ClanScreenNew clan = EngineLoop.Spawn<ClanScreenNew>();
        Send(315, new cn { eia = 7 }, new[] { new cn { eia = 8 }, new cn { eia = 9 } });
        Assert.Equal(new[] { 8, 9 }, clan.clans.Select(c => c.eia));
        Assert.Equal(7, clan.myClan.eia);
        Assert.Equal(7, k.yv.eow);
        Send(415, 2, new[] { new bc { dty = "Ann", dtw = 3 } }, new[] { 1 }, new[] { 2 }, 3, 40, "icon", new[] { "a" }, new[] { "b" }, new[] { "c" }, 5);
        Assert.Equal(2, clan.tour);
        Assert.Equal("Ann", clan.fighters[0].dty);
        Assert.Equal(new[] { new[] { "a" }, new[] { "b" }, new[] { "c" } }, clan.matches);
        Assert.Equal(5, clan.currentClanId);

        WarClanListRoomScreen rooms = EngineLoop.Spawn<WarClanListRoomScreen>();
        Send(404, 5, 12, new[] { "Ann", "Bob" }, new[] { 1, 2 }, new[] { 3, 4 }, 30);
        Assert.Equal(new[] { "Ann", "Bob" }, rooms.namePlayers);
        Assert.Equal(30, rooms.timeTour8);

        BestJoinScreen fight = EngineLoop.Spawn<BestJoinScreen>();
        Send(405, 3, 2, "Ann", "won");
        Assert.Equal("Ann won", fight.namePlayerWin + " " + fight.resultFight);

        TowerRecruitScreen recruit = EngineLoop.Spawn<TowerRecruitScreen>();
        Send(855, 50, new[] { new bf { dum = 10, dun = 3 } }, new[] { 3 });
        Assert.Equal(50, recruit.countRecruits);
        Assert.Equal(10, recruit.heroes[0].dum);

        QuestScreenScript quests = EngineLoop.Spawn<QuestScreenScript>();
        Send(62, 15, new[] { new dq(), new dq() }, 1, new[] { 100 });
        Assert.Equal(2, quests.quests.Count);
        Assert.Equal(new[] { 100 }, quests.rewards);

        PopupManager popup = EngineLoop.Spawn<PopupManager>();
        Send(403, 2, "http://update", "new version");
        Assert.Equal(new[] { "new version", "Install", "Close" }, new[] { popup.message, popup.okText, popup.cancelText });
        popup.okAction(popup.gameObject);
        Assert.Equal("http://update#", Application.openedURL);

        HeroInfoScreenScript info = EngineLoop.Spawn<HeroInfoScreenScript>();
        Send(1029, "code", "a\\nb");
        Assert.Equal("a\nb", info.updateMessage);

        MainMenuScreen menu = EngineLoop.Spawn<MainMenuScreen>();
        Send(10008, 42);
        Assert.Equal(42, menu.percentLevel);

        Send(752, 1, 6, new[] { new df { emv = "hi" } });
        Send(751, 6, "yo", "Ann", 0, "icon");
        Assert.Equal(new[] { "hi", "yo" }, MessageLogs.logGlobals.Select(l => l.emv).ToArray()[^2..]);
        Assert.Equal("Ann", MessageLogs.logGlobals.Last().emw);

        Send(74, 3, 20, 5, new[] { new du() });
        Assert.Equal(new[] { 3, 20, 5, 1 }, new[] { k.aav, k.yv.eor, k.aaw, k.aax.Length });
    }

    [Fact]
    public void BranchesReadTheirOwnValuesAndGateOnTheScreenShown()
    {
        RankScreenScript rank = EngineLoop.Spawn<RankScreenScript>();
        LockScene.currentScreen = "MainMenuScreen";
        Send(505, 1);
        Assert.Empty(rank.rankChangeInfo);
        LockScene.currentScreen = "RankScreen";
        Send(505, 1);
        Assert.Equal(4, rank.rankChangeInfo.Length);

        EngineLoop.Spawn<LoginScreen>();
        CreateHeroScreen create = EngineLoop.Spawn<CreateHeroScreen>();
        LockScene.currentScreen = "CreateHeroScreen";
        Send(1006, 9);
        Assert.Equal(4, create.deckData.Length);

        ShopItemScreen shop = EngineLoop.Spawn<ShopItemScreen>();
        Send(205, 6, "pack", new[] { new ed(), new ed() });
        Assert.Equal("pack", shop.vipCurrentBuy);
        Assert.Equal(2, shop.vipItems.Length);
        Send(205, 5, new[] { new eb(), new eb(), new eb() });
        Assert.Equal(3, shop.boughtItems.Length);

        WarClanListRoomScreen rooms = EngineLoop.Spawn<WarClanListRoomScreen>();
        ChooseClanWarScreen choose = EngineLoop.Spawn<ChooseClanWarScreen>();
        WarClanAccessScreen access = EngineLoop.Spawn<WarClanAccessScreen>();
        Send(404, 0, 7);
        Assert.Equal(7, rooms.noRoomValue);
        Assert.False(rooms.isCountDown);
        Send(404, 1, 60, new[] { 1 }, new[] { 2 }, new[] { 3 }, 2, 0);
        Assert.True(rooms.isCountDown);
        Assert.Equal(60, rooms.timeCountDown);
        Assert.Equal(new[] { 2 }, choose.positionRoom2);
        Assert.Equal(2, choose.position);
        Send(404, 4, 1, new[] { "Ann" }, new[] { 5 }, 12);
        Assert.Equal(new[] { 12, 1, 5 }, new[] { choose.roomId, choose.typePlayerRoom, choose.raceIds[0] });

        MailScreen mail = EngineLoop.Spawn<MailScreen>();
        Send(781, 3, "Bob");
        Assert.Equal("Bob", mail.friendName);
    }

    [Fact]
    public void ANullPacketIsLoggedAndACutShortBodyIsCaughtWhereTheHandlerCatchesIt()
    {
        ae.packetListened(null);
        Assert.Contains("Packet null", Debug.lines);

        k.yv = new dm { eoj = 3 };
        ae.packetListened(new el(53, new byte[] { 1, 2 }));
        Assert.Equal(3, k.yv.eoj);
        Assert.Contains(Debug.lines, l => l.Contains("EndOfStreamException"));

        EngineLoop.Spawn<AwardScreen>();
        ae.packetListened(new el(800, new byte[] { 1 }));
        Assert.Contains(Debug.lines, l => l.StartsWith("Error: ") && l.Contains("EndOfStreamException"));

        Assert.Throws<System.IO.EndOfStreamException>(() => ae.packetListened(new el(60, new byte[] { 1 })));
    }
}

/// <summary>The first commit's screens, built as their own tests build them, each handed its packets by A.ae.</summary>
public class FirstCommitPacketTests : Offline
{
    [Fact]
    public void ArenaReplaysReachTheArenaScreenShown()
    {
        FreeArenaChampionScript.nameMyBet = string.Empty;
        FreeArenaTests.Champion();
        LockScene.currentScreen = "FreeArenaChampionScreen";
        Send(418, 0, new dc());
        Assert.Equal(LanguageManager.GetText("FreeArenaChampionScreenLabel28"), Notice);

        FreeArenaTests.Arena();
        LockScene.currentScreen = "FreeArenaScreen";
        Send(418, 1, new dc { elx = 3 });
        Assert.Equal((-1, 3), (k.yx.elu, k.yx.elx));
        Assert.Equal("WarScreen", LockScene.currentScreen);
    }
}
