// Mail, clan members, the tower, item popups, the share panel, private chat and avatars: each screen
// opened as the game opens it, logged in to the server stand-in, the answers fed as packets.
using System.Linq;
using UnityEngine;
using Xunit;
using Net;

public class SocialTests : Online
{
    public SocialTests() { Connect(); }

    [Fact]
    public void MailsAreAskedForOnOpenDeletedWhenMarkedAndConfirmedAndAnsweredFromTheOpenedMailWhoseRevengeWaitsForItsMatch()
    {
        LockScene.Instance.LoadLevel("MainMenuScreen");
        MailScreen screen = EngineLoop.Spawn<MailScreen>();
        Run(0.04f);
        // The mail screen asks for its list (780) on open. The answer below only counts when it
        // comes after that request.
        Next(780);
        // The second mail carries state 1, and the test expects it without the "new" mark. The
        // first keeps the default state and shows the mark.
        Send(780, 0, new[] { new Mail { title = "Hi", content = "one", senderAvatar = -1 }, new Mail { title = "Yo", content = "two", senderAvatar = -1, state = 1 } });
        MailItemScripts[] rows = screen.mailList.GetComponentsInChildren<MailItemScripts>();
        Assert.Equal(new[] { true, false }, rows.Select(r => r.newMail.activeSelf));

        // With nothing marked, deleting twice must open no confirm popup.
        screen.deleteMail();
        screen.deleteMail();
        Assert.False(ThongBao.Instance.gameObject.activeSelf);
        rows[1].selectDelete();
        screen.deleteMail();
        Run(0.04f);
        // The delete request goes out only after the confirm button, and its body holds exactly
        // one int.
        ThongBao.Instance.button1.SimulateClick();
        Assert.Equal(new[] { 1 }, PacketBody.readInts(Next(782)));
        Assert.False(ThongBao.Instance.gameObject.activeSelf);
        Send(782);
        // Once the delete is answered, the screen asks for the mail list again.
        Next(780);

        rows[0].showContent();
        // Accepting from the opened mail sends 781 with action 3. That answer then triggers
        // another list request.
        screen.acceptFriend();
        System.IO.BinaryReader accept = Next(781);
        Assert.Equal(new[] { 3, 0 }, new[] { accept.ReadInt32(), accept.ReadInt32() });
        Send(781, 3, "Bob");
        Next(780);
        Send(780, 0, new[] { new Mail { title = "Ok", content = "three", senderAvatar = -1 } });
        Assert.Equal("Ok", screen.mailList.GetComponentsInChildren<MailItemScripts>().Single().getItem().title);
        // Revenge sends 781 with action 2. The lock stays up until the match packet (915) arrives
        // and switches to WarScreen.
        screen.fightBack();
        Assert.Equal(2, Next(781).ReadInt32());
        Send(781, 2);
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        Assert.Empty(EngineLoop.Errors);
        PacketHandler.packetListened(new Packet(915, BattleTests.Record(WarScreen.MULTI)));
        Assert.Equal("WarScreen", LockScene.currentScreen);
    }

    [Fact]
    public void TheClanScreenAsksForItsListsOnOpenShowsTheMembersAndAsksAgainWhenOneIsPromoted()
    {
        ClanScreen clan = EngineLoop.Spawn<ClanScreen>();
        Run(0.04f);
        // Both lists are asked for on open, members (317) before requests (318).
        Assert.Equal(new[] { 317, 318 }, new[] { Request().type, Request().type });
        // Five members are sent, but only four slots are filled. Posts 1, 2 and 3 colour the name
        // red, yellow and cyan, and post 0 leaves it white.
        Send(317, (object)new[] { new ClanMemberInfo { name = "Ann", level = 9, post = 1 }, new ClanMemberInfo { name = "Bob", level = 3, post = 2 }, new ClanMemberInfo { name = "Eve", post = 3 }, new ClanMemberInfo { name = "Man", post = 0 }, new ClanMemberInfo { name = "Fifth" } });
        var slots = clan.groupThanhVien.listThanhVien;
        Assert.Equal(new[] { "Ann", "Bob", "Eve", "Man" }, slots.Select(s => s.nameLabel.text));
        Assert.Equal(new[] { Color.red, Color.yellow, Color.cyan, Color.white }, slots.Select(s => s.nameLabel.color));
        Send(318, (object)new[] { new ClanRequest { name = "Cid", level = 2 } });
        Assert.Equal("Cid", clan.groupRequest.listThanhVien[0].nameLabel.text);
        // The request group always has four slots. Only the filled one is active.
        Assert.Equal(new[] { true, false, false, false }, clan.groupRequest.listThanhVien.Select(s => s.gameObject.activeSelf));
        // Answering a promotion (326) with 1 makes the screen ask for the member list again.
        Send(326, 1);
        Next(317);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TheTowerAsksForItsLevelsAndSoulsOnOpenShowsTheRecruitsWithTheSoulsAndTheReceivedOnesAndTakesTheChosenOne()
    {
        Scene.Bundles();
        // The tower tiles need card 901's base data to draw the recruit.
        Data(1002, (object)new[] { new CardBase { id = 901, name = "Tiger", star = 3, rectWidth = 30, rectHeight = 20 } });
        AssassinScreen tower = EngineLoop.Spawn<AssassinScreen>();
        Run(0.04f);
        Next(850);
        Next(855);
        // With 50 souls, level 1 (needs 40) turns green and level 2 (needs 60) does not. The
        // received list [1] marks only level 1 as taken.
        Send(855, 50, new[] { new TowerHero { level = 1, number_recruits = 40, cardId = 901 }, new TowerHero { level = 2, number_recruits = 60, cardId = 901 } }, new[] { 1 });
        HonGame[] tiles = tower.honList.GetComponentsInChildren<HonGame>();
        Assert.Equal(new[] { "Tầng 1", "Tầng 2" }, tiles.Select(h => h.levelHon.text));
        Assert.Equal(new[] { true, false }, tiles.Select(h => h.daNhan.gameObject.activeSelf));
        Assert.Equal(new Color(11 / 255f, 135 / 255f, 15 / 255f), tiles[0].soluongHon.color);
        Assert.NotEqual(tiles[0].soluongHon.color, tiles[1].soluongHon.color);

        EasyTouch.RaiseSimpleTap(new Gesture { pickObject = tiles[1].gameObject });
        tower.NhanHon();
        // The tapped tile decides which level is taken, here level 2.
        Assert.Equal(2, Next(853).ReadInt32());
        Send(853);
        Next(855);
        Send(855, 70, new[] { new TowerHero { level = 1, number_recruits = 40, cardId = 901 }, new TowerHero { level = 2, number_recruits = 60, cardId = 901 } }, new[] { 1, 2 });
        Assert.Equal(new[] { true, true }, tiles.Select(h => h.daNhan.gameObject.activeSelf));
        // A taken level loses its choice marker.
        Assert.False(tiles[1].choice.gameObject.activeSelf);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TheInventoryAsksForItsItemsOnOpenListsThemAndALongTapOnOneOpensItsPopupWhoseCloseLetsTheNextOneShow()
    {
        LockScene.currentScreen = "InventorScreen";
        InventorScreenScript inventory = EngineLoop.Spawn<InventorScreenScript>();
        Run(0.04f);
        Next(600);
        Send(600, (object)new[] { new HeroItem { inventoryId = 8, heroTypeId = 3, level = 6 }, new HeroItem { inventoryId = 9, heroTypeId = 3, level = 1 } });
        ItemHeroScript[] tiles = inventory.itemList.GetComponentsInChildren<ItemHeroScript>();
        Assert.Equal(new[] { "6", "1" }, tiles.Select(t => t.levelLabel.text));
        EasyTouch.RaiseLongTap(new Gesture { pickObject = tiles[0].gameObject });
        EasyTouch.RaiseLongTap(new Gesture { pickObject = tiles[1].gameObject });
        // Only the first of the two back-to-back long taps is asked for (item 8). While its popup
        // is pending, the second tap is dropped.
        Assert.Equal(8, Next(610).ReadInt32());
        Send(610, new MarketPlaceScreen.HeroEquipmentItemInfo { race = 2, hp = 40, attack = 5 });
        PopupInfoMyItemHero shown = inventory.popupInfoMyItemHero;
        Assert.True(shown.gameObject.activeSelf);
        // Race 2 shows label 101 and race 1 shows label 100, as the second popup checks.
        Assert.Equal(new[] { "Axe", "6", "Lv40", "+40", "+5", LanguageManager.GetText("InventorScreenLabel101") }, new[] { shown.name.text, shown.txtLevel.text, shown.txtLevelHero.text, shown.txtHpHeroBonus.text, shown.txtHpCardBonus.text, shown.txtRace.text });
        // The pending item is cleared once its answer is shown, which lets the next tap open a
        // popup.
        Assert.Null(inventory.showCurrHeroItem);
        Click(inventory, "ClosePopup");
        Assert.False(shown.gameObject.activeSelf);
        EasyTouch.RaiseLongTap(new Gesture { pickObject = tiles[1].gameObject });
        Assert.Equal(9, Next(610).ReadInt32());
        Send(610, new MarketPlaceScreen.HeroEquipmentItemInfo { race = 1, hp = 20, attack = 3 });
        Assert.True(shown.gameObject.activeSelf);
        Assert.Equal(new[] { "1", "+20", "+3", LanguageManager.GetText("InventorScreenLabel100") }, new[] { shown.txtLevel.text, shown.txtHpHeroBonus.text, shown.txtHpCardBonus.text, shown.txtRace.text });
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void ACardOfMoreThanThreeStarsGotOnTheInventoryOpensTheSharePanelOnceAndTheShareIsAnswered()
    {
        Scene.Bundles();
        // The shared-card list is static, so anything left from another test would hide the panel.
        FbShareCard.lshareCards.Clear();
        Data(1002, (object)new[] { new CardBase { id = 7, name = "Kiem", star = 4, rectWidth = 50, rectHeight = 50 }, new CardBase { id = 8, star = 2 } });
        LockScene.currentScreen = "InventorScreen";
        EngineLoop.Spawn<InventorScreenScript>();
        // Card 12 has base 7 with 4 stars and opens the panel. Card 13 has base 8 with 2 stars and
        // does not.
        Send(1011, new[] { new Card { id = 12, baseId = 7 }, new Card { id = 13, baseId = 8 } }, 2);
        FbShareCard share = GameObject.Find("FbShareCard(Clone)").GetComponent<FbShareCard>();
        Assert.EndsWith("Kiem", share.fbDes1.text);
        share.fbShare();
        System.IO.BinaryReader action = Next(1033);
        Assert.Equal(new[] { 12, 0 }, new[] { action.ReadInt32(), action.ReadInt32() });
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        Send(1033, 1);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        // The panel is gone a frame after the share answer.
        Run(0.04f);
        Assert.Null(GameObject.Find("FbShareCard(Clone)"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void ChattingWithAHeroOpensThePrivateChatWhoseLinesShowAndWhoseMessagesGoToTheHero()
    {
        LockScene.currentScreen = "MainMenuScreen";
        MainMenuScreen menu = EngineLoop.Spawn<MainMenuScreen>();
        Run(0.04f);
        // Opening the main menu joins the global chat with room type 1.
        Assert.Equal(1, Next(752).ReadInt32());
        Send(752, 1, 7, new[] { new ChatLine { nickName = "Bob(Creator)", message = "hello all" } });
        Assert.Contains("Bob(Creator): hello all", menu.chatGlobal.txtChat.text);
        EasyTouch.RaiseSimpleTap(new Gesture { pickObject = GameObject.Find("Bob(Creator)") });
        // The tapped name label is the object named by the nickname.
        Click(GameObject.Find("HeroNameChatTapScript(Clone)").transform, "touchRequestChatToFriend");
        System.IO.BinaryReader room = Next(752);
        // The private room request drops the "(Creator)" suffix from the name.
        Assert.Equal((3, "Bob"), (room.ReadInt32(), room.ReadString()));
        Send(752, 3, 44, new[] { new ChatLine { nickName = "Bob", message = "hello" } });
        Assert.True(menu.chatFriend.gameObject.activeSelf);
        Assert.Contains("Bob: hello", menu.chatFriend.txtChat.text);
        menu.chatFriend.inputChat.Text = "hi";
        menu.chatFriend.Send();
        System.IO.BinaryReader line = Next(751);
        // Messages go to room 44, the id given in the room answer.
        Assert.Equal((44, "hi"), (line.ReadInt32(), line.ReadString()));
        Send(751, 44, "yo", "Bob", 0, "icon");
        Assert.Contains("Bob: yo", menu.chatFriend.txtChat.text);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TheSettingsShowTheItemsAvatarsByPagesTurnedByADragAndTakeTheOneChosen()
    {
        Scene.Bundles();
        Data(1008, Enumerable.Range(301, 12).Select(id => new ItemData { itemID = id, textureWidth = id }).ToList());
        SettingScreen setting = EngineLoop.Spawn<SettingScreen>();
        Run(0.04f);
        DragAvatar[] avatars = setting.listAvatarController.GetComponentsInChildren<DragAvatar>();
        // The twelve item avatars come with one more, id 24.
        Assert.Equal(Enumerable.Range(301, 12).Prepend(24), avatars.Select(a => a.id).OrderBy(id => id));
        DragAvatar last = avatars.Single(a => a.id == 312);
        Assert.Same(setting.listAvatarController.listAvatar1Transform, last.transform.parent);
        // Item 312 is the twelfth and sits at x 720 on the first page's holder.
        Assert.Equal(720f, last.transform.localPosition.x);
        // Scale is 156 / (textureWidth × 3.33). For width 312 that is 156 / 1038.96 ≈ 0.150.
        Assert.Equal(156f / (312 * 3.33f), last.avatar.GetComponent<tk2dSprite>().scale.x, 3);

        EasyTouch.RaiseSimpleTap(new Gesture { pickObject = avatars[0].gameObject });
        EasyTouch.RaiseSimpleTap(new Gesture { pickObject = last.gameObject });
        // Only the last tapped avatar keeps the choice frame.
        Assert.Equal(new[] { false, true }, new[] { avatars[0].khungChoice.activeSelf, last.khungChoice.activeSelf });
        var g = new Gesture { pickObject = last.gameObject, position = new Vector2(500, 0) };
        EasyTouch.RaiseDragStart(g);
        g.position = new Vector2(300, 0);
        EasyTouch.RaiseDrag(g);
        // A 200-pixel drag to the left turns to page 1. The holder moves to -720, so the avatar at
        // 720 ends up at 0.
        EasyTouch.RaiseDragEnd(g);
        Run(0.5f);
        Assert.Equal((1, -720f), (setting.listAvatarController.pageAvatar, last.transform.parent.position.x));
        setting.ChoiceAvatar();
        Assert.Equal(312, Next(68).ReadInt32());
        Send(68, 1);
        // The hero's class changes only when the server answers 1.
        Assert.Equal((312, LanguageManager.GetText("textAvatarChanged")), (Game.currentHero.classHero, Notice));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void InTheTutorialTheCampaignScreenOpensWithTheCardInfoHintsThatStepEveryFiveSecondsAndEnd()
    {
        Data(50, new Net.HeroData(), 0);
        Until(() => MainMenuScreen.Instance != null);
        GameObject.Find("CampaignScreen").GetComponent<tk2dUIItem>().SimulateClick();
        // The card info hint shows about a second after the campaign screen opens.
        Run(1.1f);
        InfoCardScript info = GameObject.Find("InfoCardScript(Clone)").GetComponent<InfoCardScript>();
        Assert.Equal(1, InfoCardScript.indexInfoCard);
        Assert.Equal(new[] { true, true, false }, new[] { info.star.activeSelf, info.hstar.gameObject.activeSelf, info.thelenh.activeSelf });
        // Hints step every five seconds. After 15 more seconds the hint object is destroyed and
        // the index goes back to 0.
        Run(5f);
        Assert.Equal(new[] { false, true }, new[] { info.star.activeSelf, info.thelenh.activeSelf });
        Run(15f);
        Assert.True(info == null);
        Assert.Equal(0, InfoCardScript.indexInfoCard);
        InfoCardScript hints = (InfoCardScript)Object.Instantiate(CampaignScreen.Instance.infoCardPrefab);
        hints.showInfoCard(1);
        Run(0.1f);
        Assert.Equal(new[] { true, true }, new[] { hints.star.activeSelf, hints.hstar.gameObject.activeSelf });
        Run(1f);
        Assert.Empty(EngineLoop.Errors);
    }
}
