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
    static string[] Lane(int slot, string name)
    {
        string[] lane = Enumerable.Repeat(string.Empty, 12).ToArray();
        lane[slot] = name;
        return lane;
    }

    [Fact]
    public void EnergyAndTheMineTimeReachEnergyCount()
    {
        MainMenuScreen menu = EngineLoop.Spawn<MainMenuScreen>(m => m.eventGroup.gameObject.SetActive(false));
        LockScene.currentScreen = "MainMenuScreen";
        EnergyCount energy = EngineLoop.Spawn<EnergyCount>();
        Send(60, 7, 10, 300);
        Assert.Equal(7, energy.getEnergy());
        Assert.Equal("7", menu.energyLabel.text);
        Send(2009, 4, 1);
        Assert.Equal("00:03", menu.timeMineLabel.text);
    }

    [Fact]
    public void ShareResultsQueueTheCardsOfMoreThanThreeStarsOnTheInventory()
    {
        FbShareCard.lshareCards.Clear();
        Scene.Base(7).dwn = 4;
        Scene.Base(8);
        LockScene.currentScreen = "InventorScreen";
        Send(1011, new[] { Scene.Card(7, 3, 5), Scene.Card(8, 4, 6) }, 2);
        Assert.Equal(7, FbShareCard.lshareCards.Single().dxm);
    }

    [Fact]
    public void TheMatchAndItsTurnsReachWarScreen()
    {
        Send(30, 1, new ec { etl = 1, etm = "me" });
        BattleTests.Match("TestDeck", new el(10002, BattleTests.Record(WarScreen.VSBOT)), new el(102, Scene.Card(7, 3, 5)));
        Run(1);
        Assert.Equal(WarScreen.TEST, WarScreen.Instance.type);
        Assert.Equal(7, WarScreen.Instance.listCardOnHandPlayer.Single().card.dxm);
        ae.packetListened(new el(104, BattleTests.Turn(1, null, new int[0], BattleTests.Hit(1, 0, 5, 2, -1, 7))));
        ae.packetListened(new el(102, Scene.Card(8, 4, 6)));
        ae.packetListened(new el(103, new[] { 4, 5 }));
        Assert.Equal(7, GameLogic.GameController.battleTurn.listBattles.Single().value);
        Assert.Equal(4, GameLogic.GameController.enemyDrawTurn.card.dxn);
        Assert.Equal(new[] { 4, 5 }, GameLogic.GameController.castTurn.cardIndexs);
        Scene.NoErrors();
    }

    [Fact]
    public void DeckResultsReachEditDeckScreen()
    {
        EditDeckScreen deck = DeckTests.Screen();
        DeckSever other = new DeckSever { id = 2, listCard = { DeckTests.Owned(13, 3) } };
        Send(1006, 1, 8, 7, 2, 2, new List<DeckSever> { Game.listDecks[0], other }, 0, 35, 0, 0);
        Assert.Equal((8, 7, 13), (EditDeckScreen.limitCost, EditDeckScreen.deckLimit, Game.listDecks[1].listCard.Single().id));

        deck.GoToEditDeck();
        EngineLoop.Step(0.02f);
        deck.EditCard();
        Game.listDecks[0].listCard.Clear();
        Send(1007, 1);
        Assert.Equal(11, Game.listDecks[0].listCard.Single().id);
        deck.GoToEditGod();
        EngineLoop.Step(0.02f);
        deck.EditCard();
        Game.listDecks[0].listGod.Clear();
        Send(708, 1);
        Assert.Equal(5, Game.listDecks[0].listGod.Single().godId);

        k.yv = new dm { eoo = 3 };
        k.abi = false;
        deck.infoLabel.text = string.Empty;
        Send(71, new dm { eoo = 4 });
        Assert.True(k.abi);
        Assert.Contains(LanguageManager.GetText("EditDeckScreenLabel58") + ": 2", deck.infoLabel.text);

        Send(709, 40);
        Assert.Equal(LanguageManager.GetText("EditDeckScreenLabel47") + 40 + LanguageManager.GetText("EditDeckScreenLabel44"), Notice);
        deck.ChoiceCardOrGodToDestroy(11, true);
        deck.TeCardProcess();
        Send(706, 1);
        Assert.Equal(LanguageManager.GetText("EditDeckScreenLabel43") + 1 + LanguageManager.GetText("EditDeckScreenLabel44"), Notice);
        deck.deckGroup.SelectedIndex = 1;
        deck.GoToEditDeck();
        Send(1025, 1);
        Assert.Equal(2, EditDeckScreen.deckId);
        Scene.NoErrors();
    }

    [Fact]
    public void UpgradeResultsReachUpgradeItemScreen()
    {
        UpgradeItemScreen up = UpgradeTests.Screen();
        Send(700, 3, 6);
        Assert.Equal(("6", "38"), (up.nguyenLieuLabel[0].text, up.nguyenThachIcon.spriteName));
        Send(700, 2, 10);
        Assert.Equal("10", up.nguyenLieuLabel[0].text);
        Scene.Tap(up.listCard1Transform.FindChild("71"));
        Send(705, 4, 300);
        Assert.Equal("10/4", up.nguyenThachLabel.text);
        up.SendMessage("UpgradeCard");
        Send(702, 1);
        Run(1);
        Assert.Equal(4, DataDeck.instance.cards[0].level);
        Send(710, 5, 200);
        Assert.Equal("6/5", up.dungHopKhoangLabel.text);
        Assert.Equal(LanguageManager.GetText("UpgradeItemScreenLabel1") + 200, up.costLabel.text);

        CardView view = Scene.CardPrefab().GetComponent<CardGame>().cardViewPrefab;
        EngineLoop.FillFields(view, view.transform);
        up.tabGroup.SelectedIndex = 2;
        up.ChoiceTab();
        EngineLoop.Step(0.02f);
        Scene.Tap(up.listCard1Transform.FindChild("72"));
        EngineLoop.Step(0.02f);
        Scene.Tap(up.listCard1Transform.FindChild("71"));
        up.SendMessage("CreatCard");
        Send(703, 5);
        Run(1);
        Assert.Equal((72, 5), (DataDeck.instance.cards.Single().id, DataDeck.instance.cards.Single().uncreate));

        up.tabGroup.SelectedIndex = 0;
        up.ChoiceTab();
        Send(700, 1, new[] { new cu { inventoryId = 30, main_material_item_id = 40, level = 5 } }, 9, 9, 1, 2);
        Assert.Equal("2/4", up.missLabel.text);
        Scene.Tap(up.listItem1Transform.GetChild(0));
        Send(711, 3, 2, 1, 500);
        Assert.Equal(new[] { "9/3", "9/2", "1/1" }, up.nguyenLieu1Label.Select(l => l.text));
        Send(701, -1);
        Assert.Equal(new[] { "6", "7", "1" }, up.nguyenLieuLabel.Select(l => l.text));
        CardHeroManager.heroes[2] = new HeroES { name = "Giap", type = 2 };
        PopupInfoItemHeroScript popup = up.popupInfoItemHeroScript;
        EngineLoop.FillFields(popup, popup.transform);
        EngineLoop.FillFields(popup.heroItem, popup.heroItem.transform);
        popup.gameObject.SetActive(false);
        up.ShowItem(new cu { heroTypeId = 2, level = 6 });
        Send(610, new MarketPlaceScreen.HeroEquipmentItemInfo { race = 2, hp = 40 });
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal(40, popup.heroEquipmentItemInfo.hp);

        up.tabGroup.SelectedIndex = 3;
        up.ChoiceTab();
        EngineLoop.Step(0.02f);
        foreach (string god in new[] { "5", "6", "8" })
        {
            Scene.Tap(up.listCard1Transform.FindChild(god));
            EngineLoop.Step(0.02f);
        }
        Send(707, 1);
        Run(1.5f);
        Assert.Equal(2, up.listGod.Single().level);
        Scene.NoErrors();
    }

    [Fact]
    public void ClanWarPacketsReachWarClanScreenInTheirOrder()
    {
        WarClanScreen war = WarClanTests.Build();
        LockScene.currentScreen = "WarClanScreen";
        Send(5000, 2, 7, 3, 0, 1, 3, 1, 5, 0, 2, 4, 10, 10);
        Assert.Equal(new[] { "2/10", "Score[5]", "3", "00:02" }, new[] { war.labelTeam1.text, war.scoreATT.text, war.killedLabel.text, war.timeLabel1.text });
        Send(5001, 1, 3, 4, 0);
        Assert.Equal("3/", war.labelTeam1.text);
        Send(5003, 4, 9);
        Assert.EndsWith(" 4/9", war.covu.text);

        Send(301, 1, 2, Lane(1, "Ann"), 7);
        Assert.True(Alive("Ann"));
        Send(302, 3, 11, Lane(3, "Bob"), 8);
        Send(303, 4, 10, Lane(4, "Cid"), 8);
        Assert.Equal(new[] { 1, 3, 10 }, new[] { war.attPosition1, war.attPosition2, war.defPosition3 });
        Send(305, 4000);
        Assert.Equal("00:04", war.timeLanes.text);
        Send(307, -6, 9);
        Run(1.1f);
        Assert.False(war.listButtonLanes[0].activeSelf);
        Assert.Equal("00:08", war.timeLanes.text);
        Send(307, -4);
        Assert.True(war.listButtonLanes[0].activeSelf);
        new GameObject("left").transform.parent = war.startShowOject.transform;
        new GameObject("right").transform.parent = war.startShowOject.transform;
        Send(5002, 7, 30);
        Assert.Equal("00:29", war.timeLabel2.text);
        Send(308, "20", 5);
        Assert.Equal("The clan war starts at 20:05", Notice);

        Send(5004, (object)new[] { new bd { clanName = "Wolves", clanLevel = 3, mProficiency = 40, canAttack = 1 } });
        Assert.Equal("3\n", war.listLevel.text);
        Send(5009, 7, 1, "hold mid");
        Assert.Equal("hold mid\n", war.infoChat.text);
        Send(5006, 1, 0, 0, 0);
        Assert.Equal(LanguageManager.GetText("WarClanScreenLabel28"), war.endLabel.text);
        Send(5005, "Ann beat Bob#M42");
        Run(1.1f);
        Assert.Equal("Ann beat Bob", war.chienBaoLabel.text);
        Send(418, 0, new dc());
        Assert.Equal(LanguageManager.GetText("WarClanScreenLabel26"), Notice);
    }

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
