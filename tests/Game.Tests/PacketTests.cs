// Issue 6: the server's packets handed to the screens by A.ae.packetListened, and the login from the start.
using System.Linq;
using UnityEngine;
using Xunit;
using A;

public class LoginTests : Online
{
    /// <summary>Logs in from the login screen as the start does, and gives the types of the requests that follow.</summary>
    int[] Login(int seq, int count)
    {
        k.aaq = "Ann";
        k.aap = "pw";
        k.zf = 4;
        LoginScreen.loginSeq = seq;
        LockScene.Instance.LoadLevel("LoginScreen");
        LoginScreen.Instance.usernameLabel.Text = "Ann";
        LoginScreen.Instance.passwordLabel.Text = "pw";
        AppController.Instance.login();
        int[] types = new int[count];
        for (int i = 0; i < count; i++)
        {
            Until(() => server.requests.Count > 0);
            types[i] = Request().type;
        }
        Assert.Equal("Ann", k.yu.etm);
        Assert.Equal(k.yt, k.yu.etl);
        return types;
    }

    [Fact]
    public void LoginWithTheFieldsAsksForTheHeroThenTheServers()
    {
        Assert.Equal(new[] { 53, 45 }, Login(0, 2));
        Until(() => LoginScreen.Instance.servers.Length == 1);
        Assert.Equal("Server 1", LoginScreen.Instance.servers[0].evh);
        Assert.Equal("Ann", k.yv.eom);
    }

    [Fact]
    public void LoginAfterTheVersionCheckLoadsTheDataAndReachesTheMainMenu()
    {
        Assert.Equal(new[] { 10005, 1000, 50, 10013 }, Login(1, 4));
        Until(() => LockScene.currentScreen == "MainMenuScreen");
        Assert.Equal(1, ab.ahm);
    }

    [Fact]
    public void LoginAgainWithTheSavedAccountChoosesTheHeroOnTheSavedServer()
    {
        LockScene.currentScreen = "MainMenuScreen";
        k.aaq = "Ann";
        k.aap = "pw";
        k.zf = 4;
        LoginScreen.loginSeq = 2;
        AppController.Instance.login();
        Until(() => server.requests.Count > 0);
        Assert.Equal(4, Body(Request()).ReadInt32());
        Until(() => server.requests.Count > 0);
        el choose = Request();
        Assert.Equal(51, choose.type);
        Assert.Equal(k.yv.eoj, Body(choose).ReadInt32());
        Until(() => server.requests.Count > 0);
        Assert.Equal(52, Request().type);
        Assert.Equal("Ann", k.yu.etm);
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

    static void Send(int type, params object[] values)
    {
        ae.packetListened(new el(type, values));
        EngineLoop.Step(0.02f);
    }

    static T Screen<T>() where T : Component { return EngineLoop.Spawn<T>(); }

    [Fact]
    public void EachScreenGetsItsPacketWithTheDecodedValues()
    {
        LockScene.currentScreen = "MainMenuScreen";
        k.yv = new dm();
        ClanScreenNew clan = Screen<ClanScreenNew>();
        Send(315, new cn { eia = 7 }, new[] { new cn { eia = 8 }, new cn { eia = 9 } });
        Assert.Equal(new[] { 8, 9 }, clan.clans.Select(c => c.eia));
        Assert.Equal(7, clan.myClan.eia);
        Assert.Equal(7, k.yv.eow);
        Send(415, 2, new[] { new bc { dty = "Ann", dtw = 3 } }, new[] { 1 }, new[] { 2 }, 3, 40, "icon", new[] { "a" }, new[] { "b" }, new[] { "c" }, 5);
        Assert.Equal(2, clan.tour);
        Assert.Equal("Ann", clan.fighters[0].dty);
        Assert.Equal(new[] { new[] { "a" }, new[] { "b" }, new[] { "c" } }, clan.matches);
        Assert.Equal(5, clan.currentClanId);

        WarClanListRoomScreen rooms = Screen<WarClanListRoomScreen>();
        Send(404, 5, 12, new[] { "Ann", "Bob" }, new[] { 1, 2 }, new[] { 3, 4 }, 30);
        Assert.Equal(new[] { "Ann", "Bob" }, rooms.namePlayers);
        Assert.Equal(30, rooms.timeTour8);

        BestJoinScreen fight = Screen<BestJoinScreen>();
        Send(405, 3, 2, "Ann", "won");
        Assert.Equal("Ann won", fight.namePlayerWin + " " + fight.resultFight);

        TowerRecruitScreen recruit = Screen<TowerRecruitScreen>();
        Send(855, 50, new[] { new bf { dum = 10, dun = 3 } }, new[] { 3 });
        Assert.Equal(50, recruit.soulCount);
        Assert.Equal(10, recruit.heroes[0].dum);

        QuestScreenScript quests = Screen<QuestScreenScript>();
        Send(62, 15, new[] { new dq(), new dq() }, 1, new[] { 100 });
        Assert.Equal(2, quests.quests.Count);
        Assert.Equal(new[] { 100 }, quests.rewards);

        PopupManager popup = Screen<PopupManager>();
        Send(403, 2, "http://update", "new version");
        Assert.Equal(new[] { "new version", "Install", "Close" }, new[] { popup.message, popup.okText, popup.cancelText });
        popup.okAction(popup.gameObject);
        Assert.Equal("http://update#", Application.openedURL);

        HeroInfoScreenScript info = Screen<HeroInfoScreenScript>();
        Send(1029, "code", "a\\nb");
        Assert.Equal("a\nb", info.updateMessage);

        MainMenuScreen menu = Screen<MainMenuScreen>();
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
        RankScreenScript rank = Screen<RankScreenScript>();
        LockScene.currentScreen = "MainMenuScreen";
        Send(505, 1);
        Assert.Empty(rank.rankChangeInfo);
        LockScene.currentScreen = "RankScreen";
        Send(505, 1);
        Assert.Equal(4, rank.rankChangeInfo.Length);

        LoginScreen login = Screen<LoginScreen>();
        CreateHeroScreen create = Screen<CreateHeroScreen>();
        LockScene.currentScreen = "CreateHeroScreen";
        Send(1006, 9);
        Assert.Null(login.deckData);
        Assert.Equal(4, create.deckData.Length);

        ShopItemScreen shop = Screen<ShopItemScreen>();
        MainMenuScreen menu = Screen<MainMenuScreen>();
        Send(205, 6, "pack", new[] { new ed(), new ed() });
        Assert.Equal("pack", shop.vipCurrentBuy);
        Assert.Equal(2, shop.vipItems.Length);
        Send(205, 12, "creator", new[] { new ed() });
        Assert.Equal(12, menu.shopType);
        Assert.Single(menu.boughtItems);
        Send(205, 5, new[] { new eb(), new eb(), new eb() });
        Assert.Equal(3, shop.boughtItems.Length);

        WarClanListRoomScreen rooms = Screen<WarClanListRoomScreen>();
        ChooseClanWarScreen choose = Screen<ChooseClanWarScreen>();
        WarClanAccessScreen access = Screen<WarClanAccessScreen>();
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

        MailScreen mail = Screen<MailScreen>();
        Send(781, 3, "Bob");
        Assert.Equal("Bob", mail.friendName);
    }

    [Fact]
    public void FirstCommitScreensGetTheirPackets()
    {
        Screen<EnergyCount>();
        Send(60, 7, 10, 300);
        Assert.Equal(7, EnergyCount.Instance.getEnergy());

        Screen<WarScreen>();
        GameLogic.GameController.turnCount = 1;
        ae.packetListened(new el(103, new[] { 4, 5 }));
        Assert.Equal(new[] { 4, 5 }, GameLogic.GameController.castTurn.cardIndexs);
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

        Screen<AwardScreen>();
        ae.packetListened(new el(800, new byte[] { 1 }));
        Assert.Contains(Debug.lines, l => l.StartsWith("Error: ") && l.Contains("EndOfStreamException"));

        Assert.Throws<System.IO.EndOfStreamException>(() => ae.packetListened(new el(60, new byte[] { 1 })));
    }
}
