// The rows that answers fill and their buttons (the main menu's event window and creator shop, the tower's
// soul tiles and levels, a mail row) and the drags that turn the clan's, the maps' and the campaign's pages.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Listing IDisposable on this class maps the interface to the Dispose below, so every test also
/// fails if the engine logged an error, even one raised during teardown.
/// </summary>
public class RowsAndPagesTests : Online, IDisposable
{
    public new void Dispose()
    {
        base.Dispose();
        Assert.Empty(EngineLoop.Errors);
    }

    static void Click(GameObject button) { button.GetComponent<tk2dUIItem>().SimulateClick(); }

    /// <summary>
    /// One frame is stepped so rows built by the last answer exist. Passing true counts hidden rows
    /// too.
    /// </summary>
    static T[] Items<T>(tk2dUIScrollableArea list)
    {
        EngineLoop.Step(0.02f);
        return list.ContentLayoutContainer.GetComponentsInChildren<T>(true);
    }

    /// <summary>
    /// Only x moves, and the drag and the end share toX, so Drag(o, 0, -250) is a single move of
    /// -250.
    /// </summary>
    static void Drag(GameObject picked, float fromX, float toX)
    {
        EasyTouch.RaiseDragStart(new Gesture { pickObject = picked, position = new Vector2(fromX, 0) });
        EasyTouch.RaiseDrag(new Gesture { pickObject = picked, position = new Vector2(toX, 0) });
        EasyTouch.RaiseDragEnd(new Gesture { pickObject = picked, position = new Vector2(toX, 0) });
    }

    static void Tap(GameObject picked) { EasyTouch.RaiseSimpleTap(new Gesture { pickObject = picked }); }

    /// <summary>The main menu's event window, opened by its button once the menu has asked for its chat room (and got the notice).</summary>
    EventGroup Events(string notice = null)
    {
        MainMenuScreen menu = EngineLoop.Spawn<MainMenuScreen>();
        EngineLoop.Step(0.02f);
        Next(752);
        if (notice != null) Send(4001, notice);
        menu.transform.Find("events").GetComponent<tk2dUIItem>().SimulateClick();
        return menu.eventGroup;
    }

    [Fact]
    public void EventsOpenOnTheNoticesAndTheListTabsAskOnceThenExchangeAndCheckInShowingTheRewards()
    {
        Connect();
        // The static notice list is cleared before the window opens, and again after the check, so
        // later tabs don't show old notices.
        TempData.listThongBao.Clear();
        LockScene.currentScreen = "MainMenuScreen";
        EventGroup g = Events("Double gold this weekend");
        // Tab numbers start at 1, so tab 5 is marked by tabs[4].
        Assert.Equal(5, g.currentTab);
        Assert.True(g.tabs[4].selectIcon.activeSelf);
        Assert.False(g.tabs[0].selectIcon.activeSelf);
        Assert.Equal("Double gold this weekend", Items<EventThongBao>(g.list).Single().content.text);
        TempData.listThongBao.Clear();

        // The first visit asks 260 and shows the lock until the answer.
        Click(g.tabs[0], "On_Click");
        Assert.Equal(260, Request().type);
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        // Casting the array to object passes it as one argument instead of letting it become the
        // whole params array. The same cast appears wherever a single array is sent.
        Send(260, (object)new[] { new GiftExchangeData { id = 7, name = "Sword", amount = 1 }, new GiftExchangeData { id = 8, name = "Shield", amount = 2, materialId = 4, materialCount = 1, materialRequire = 3 } });
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        EventGiftExchangeItem[] gifts = Items<EventGiftExchangeItem>(g.list);
        Assert.Equal(new[] { "Sword x1", "Shield x2" }, gifts.Select(x => x.nameLabel.text));
        // Exchange sends 261 with id 8. The reply marks only gifts[1] as exchanged and hides its
        // button.
        Click(gifts[1], "Exchange");
        Asked(261, 8);
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        Send(261, 8);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        // The material popup reads id 4, count 1, required 3 as "Item 4: 1/3".
        Click(gifts[1], "ShowMaterial");
        Assert.Equal("Item 4: 1/3", g.popupGetReward.info.text);
        Click(g.popupGetReward, "Close");
        Assert.False(g.popupGetReward.gameObject.activeSelf);
        Assert.True(gifts[1].exchanged.activeSelf);
        Assert.False(gifts[1].buttonExchange.activeSelf);
        Assert.False(gifts[0].exchanged.activeSelf);

        Click(g.tabs[1], "On_Click");
        Assert.Equal(262, Request().type);
        Assert.Equal(35f, g.list.contentContainer.GetComponent<tk2dUILayoutContainerSizer>().spacing);
        // The first value becomes the day count in the check-in text. Day 1 comes already
        // received.
        Send(262, 3, new[] { new CheckinGiftData { day = 1, isReceive = 1 }, new CheckinGiftData { day = 2, itemId = 40, amount = 5 } });
        Assert.Equal("Checked in for 3 days", g.textCheckin.text);
        EventCheckinGiftItem[] days = Items<EventCheckinGiftItem>(g.list);
        Assert.Equal(2, days.Length);
        Assert.True(days[0].received.activeSelf);
        // Receive sends 263 with day 2. ShowInfo works before the reply, and the reply then marks
        // the day received and lifts the lock.
        Click(days[1], "Receive");
        Asked(263, 2);
        Click(days[1], "ShowInfo");
        Assert.Equal("Item 40 x5", g.popupGetReward.info.text);
        Send(263, 2);
        Assert.True(days[1].received.activeSelf);
        Assert.False(LockScene.Instance.gameObject.activeSelf);

        // Returning to tab 1 shows the stored list without a new request. Only refreshCurrentTab
        // asks 260 again, and the timed TryTake proves nothing else was sent.
        g.setTab(1);
        Assert.Equal(new[] { "Sword x1", "Shield x2" }, Items<EventGiftExchangeItem>(g.list).Select(x => x.nameLabel.text));
        g.refreshCurrentTab();
        Assert.Equal(260, Request().type);
        Assert.False(server.requests.TryTake(out _, 200));
    }

    [Fact]
    public void ProphecyLuckyBoxAndSecretShopTabsAskTheServerShowTheAnswersAndTheirButtonsSendTheirRequests()
    {
        Connect();
        Scene.Bundles();
        Data(1002, (object)new[] { new Net.CardBase { id = 901, name = "Tiger", star = 3 } });
        EventGroup g = Events();
        // Tab 3 asks 264 and swaps the list for the prophecy panel.
        g.setTab(3);
        Assert.Equal(264, Request().type);
        Assert.True(g.tabProphet.gameObject.activeSelf);
        Assert.False(g.list.gameObject.activeSelf);
        // The last three values form "30 (1 - 3)".
        Send(264, 1, "12:00", 30, 1, 3);
        Assert.Equal(new[] { "12:00", "30 (1 - 3)" }, new[] { g.tabProphet.timeLabel.text, g.tabProphet.infoLabel.text });
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        Assert.True(g.tabProphet.buttonReceive.activeSelf);
        Click(g.tabProphet.buttonReceive);
        Assert.Equal(267, Request().type);
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        // Reply 267 hides the receive button so it can't be pressed twice.
        Send(267, 100);
        Assert.False(g.tabProphet.buttonReceive.activeSelf);
        Assert.False(LockScene.Instance.gameObject.activeSelf);

        g.setTab(4);
        Assert.Equal(256, Request().type);
        Assert.True(g.tabLucky.gameObject.activeSelf);
        Assert.False(g.tabProphet.gameObject.activeSelf);
        Send(256, 3, 50);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        BoxLuckyScript box = g.tabLucky.GetComponent<BoxLuckyScript>();
        Assert.Equal(new[] { "3", "50" }, new[] { box.keyLabel.text, box.priceLabel.text });
        Click(box, "Open");
        Assert.Equal(257, Request().type);
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        // The first value is the key count shown. The second picks the reward kind: an item with
        // its id and amount here, or a card named from the card base table in the next reply.
        Send(257, 2, 1, 2020, 500, 1);
        Assert.Equal("2", box.keyLabel.text);
        Assert.Equal("Item 2020 x500", box.rewardLabel.text);
        Send(257, 1, 2, 901);
        Assert.Equal("Tiger", box.rewardLabel.text);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        Click(box, "Buy");
        Assert.Equal(259, Request().type);
        // Buying sets the key count straight from the reply, not by adding to it.
        Send(259, 9);
        Assert.Equal("9", box.keyLabel.text);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        // The rank names are joined with newlines.
        Send(258, (object)new[] { "Ann", "Bo" });
        Assert.Equal("Ann\nBo", box.rankLabel.text);

        g.setTab(6);
        Assert.Equal(265, Request().type);
        // The first two values form the quest label "1/3". 60 is the shop timer, and the two lists
        // fill the quest and shop rows.
        Send(265, 1, 3, 600, new[] { new SecretShopData { id = 2, name = "Win 3", price = 0 } }, 60, new[] { new SecretShopData { id = 4, name = "Herb", price = 3 }, new SecretShopData { id = 5, name = "Elixir", price = 9 } });
        SecretShopItem quest = g.tabSecretShop.questList.GetComponentInChildren<SecretShopItem>();
        SecretShopItem[] items = g.tabSecretShop.shopList.GetComponentsInChildren<SecretShopItem>();
        Assert.Equal(new[] { "1/3", "Win 3", "60", "Elixir", "9" }, new[] { g.tabSecretShop.questLabel.text, quest.nameLabel.text, g.tabSecretShop.timeLabel.text, items[1].nameLabel.text, items[1].priceLabel.text });
        // Buying item 5 sends 266 with its id. The reply marks only that row done and hides its
        // button.
        Click(items[1].button);
        Asked(266, 5);
        Send(266, 5);
        Assert.Equal(new[] { false, true }, items.Select(i => i.done.activeSelf));
        Assert.False(items[1].button.activeSelf);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        // The quest button sends 268 with quest id 2, and the reply marks it done.
        Click(quest.button);
        Assert.Equal(2, Next(268).ReadInt32());
        Send(268, 2);
        Assert.True(quest.done.activeSelf);
        Assert.False(LockScene.Instance.gameObject.activeSelf);

        // Tab 7 only shows a notice.
        g.setTab(7);
        EngineLoop.Step(0.02f);
        Assert.Equal("Coming in a later version.", ThongBao.Instance.label.text);

        // Hiding and then clearing resets the window, so reactivating it opens on tab 5 with the
        // list shown and the secret shop hidden.
        g.hideEventGroup();
        Assert.False(g.gameObject.activeSelf);
        g.clear();
        g.gameObject.SetActive(true);
        Assert.Equal(5, g.currentTab);
        Assert.True(g.list.gameObject.activeSelf);
        Assert.False(g.tabSecretShop.gameObject.activeSelf);
    }

    [Fact]
    public void TheCreatorButtonOpensTheShopAnewWhichListsItsPacksMarksBoughtOnesBuysAndListsAPacksRewardsTwoARow()
    {
        Connect();
        LockScene.currentScreen = "MainMenuScreen";
        MainMenuScreen menu = EngineLoop.Spawn<MainMenuScreen>();
        MessageData.ItemDesc[] rewards = {
            new MessageData.ItemDesc { type = 1, spec = 2020, num = 100 },
            new MessageData.ItemDesc { type = 2, spec = 0, star = 4, num = 1 },
            new MessageData.ItemDesc { type = 3, spec = 12, num = 2 },
        };
        // Three packs with ids 10, 20 and 30, costs 100 to 300, all sharing the three rewards.
        Net.VipPack[] packs = Enumerable.Range(1, 3).Select(i => new Net.VipPack { idPack = i * 10, namePack = "P" + i, costItemPack = i * 100, itemDescPacks = rewards }).ToArray();
        menu.creatorButton.SimulateClick();
        // Opening the shop sends 205 with an empty body and shows the lock.
        Assert.Equal(0, Next(205).BaseStream.Length);
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        Send(205, 12, "", packs);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        // Run lets the closed shop go before the button is pressed again, and the instance is read
        // only after reopening.
        GroupCreatorShop.Instance.Close();
        Run(0.04f);
        menu.creatorButton.SimulateClick();
        Next(205);
        GroupCreatorShop shop = GroupCreatorShop.Instance;
        // Two answers arrive for one request, and afterwards pack 20 is the one shown as bought.
        Send(205, 12, "20", packs);
        Send(205, 12, "", packs);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        ItemCreatorShop[] items = Items<ItemCreatorShop>(shop.listCreator);
        Assert.Equal(new[] { "P1", "P2", "P3" }, items.Select(i => i.nameLabel.text));
        Assert.Equal("300", items[2].costLabel.text);
        Assert.Equal(new[] { true, false, true }, items.Select(i => i.canBuy));
        Assert.True(items[1].bought.activeSelf);

        // Buy sends 205 with the pack id 30. The answer marks it bought and resets index to -1.
        Click(items[2], "Buy");
        Asked(205, 30);
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        Send(205, 12, "", packs);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        items = Items<ItemCreatorShop>(shop.listCreator);
        Assert.True(items[2].bought.activeSelf);
        Assert.Equal(-1, shop.index);

        // A second ShowInfo on the same pack leaves the popup open rather than closing it.
        Click(items[0], "ShowInfo");
        Click(items[0], "ShowInfo");
        Assert.True(shop.popupReward.gameObject.activeSelf);
        Assert.True(shop.buttonReceive.activeSelf);
        Assert.Equal("Pack P1", shop.textHeader.text);
        RewardInfoItem[] shown = Items<RewardInfoItem>(shop.list);
        // Type 1 shows Gold, type 2 is named by its star, and type 3 by its spec. A fourth slot
        // exists but stays hidden because rewards are laid out two a row.
        Assert.Equal(new[] { "Gold", "Card 4*", "God 12", "" }, new[] { 0, 1, 2, 3 }.Select(i => shown[i].nameLabel.text));
        Assert.Equal((true, false, true), (shown[2].gameObject.activeInHierarchy, shown[3].gameObject.activeSelf, shown[0].transform.parent.gameObject.activeSelf));
        // The popup's buy sends the shown pack's id 10 and closes the popup.
        shop.BuyShopCreatorPopup();
        Assert.Equal(10, Body(Request()).ReadInt32());
        Assert.False(shop.popupReward.gameObject.activeSelf);
    }

    [Fact]
    public void DragsTurnClanPagesMapsAndCampaignPagesPastTheirBoundsAndTapsOpenTheMapOnThePageShown()
    {
        Connect();
        ClanScreenNew clan = EngineLoop.Spawn<ClanScreenNew>();
        Data(1001, new[] { new CampaignMap { id = 2 }, new CampaignMap { id = 3 } }, 1);
        CampaignScreen campaign = EngineLoop.Spawn<CampaignScreen>();
        EngineLoop.Step(0.02f);
        GameObject clanItem = clan.GetComponentInChildren<DragItemClan>().gameObject;
        // A 150 move is too short to turn the clan page. The three 250 moves add up to one page
        // forward.
        Drag(clanItem, 0, -150);
        Assert.Equal(0, clan.itemPage);
        Drag(clanItem, 0, -250);
        Drag(clanItem, 0, -250);
        Drag(clanItem, 0, 250);
        Assert.Equal(1, clan.itemPage);
        Assert.Equal(new Vector3(0, 5, 0), clanItem.transform.parent.localPosition);
        // The clan's own request is consumed, so the timed TryTake proves the tap sent nothing.
        Next(318);
        Tap(clanItem);
        Assert.False(server.requests.TryTake(out _, 200));

        GameObject map = campaign.GetComponentInChildren<DragMap>().gameObject;
        // Two maps give pages 0 and 1, so the second drag can't go past page 1, which sits at x =
        // -400. One drag back returns to page 0.
        Drag(map, 0, -250);
        Drag(map, 0, -250);
        Assert.Equal((1, -400f), (campaign.page, campaign.listPage.localPosition.x));
        Assert.Equal(new Vector3(0, 45, 0), map.transform.parent.localPosition);
        Drag(map, 0, 250);
        Assert.Equal(0, campaign.page);

        GameObject page = GameObject.Find("map 2");
        // Two 120 drags on a map page turn it only as far as the last page. An 80 drag back is too
        // short, so the page and its x stay put.
        Drag(page, 0, -120);
        Drag(page, 0, -120);
        Assert.Equal(1, campaign.page);
        Assert.Equal(-400f, campaign.listPage.localPosition.x);
        Drag(page, 0, 80);
        Assert.Equal(1, campaign.page);
        Assert.Equal(-400f, campaign.listPage.localPosition.x);
        // Tapping map 3 sends 131 with its id. Every entry in the reply is placed within one
        // page's width.
        Tap(GameObject.Find("map 3"));
        Assert.Equal(3, Next(131).ReadInt32());
        Scene.Bundles();
        Send(131, new[] { new Net.CampaignItem { id = 8, mapId = 3, avatarId = 24 }, new Net.CampaignItem { id = 9, mapId = 3, avatarId = 24 } }, 0);
        Assert.All(campaign.entries, e => Assert.InRange(e.transform.position.x, 0f, campaign.pageWidth));
    }

    sealed class Listener : HonGameInterface
    {
        public string log = string.Empty;
        public void On_DragStart() { log += "start "; }
        public void On_Drag(float moveX) { log += "drag " + moveX + " "; }
        public void On_DragEnd(float moveX) { log += "end " + moveX + " "; }
        public void On_DoubleTap(TowerRecruit t) { log += "double " + t.level + " "; }
        public void On_SimpleTap(int id) { log += "tap " + id; }
    }

    [Fact]
    public void TowerSoulTileShowsItsRecruitForwardsTouchesAndKeepsItsClaimedMark()
    {
        AssassinScreen tower = EngineLoop.Spawn<AssassinScreen>();
        // With 50 on the screen and 40 on the recruit, the count label takes this green.
        tower.countRecruits = 50;
        Scene.Bundles();
        Data(1002, (object)new[] { new Net.CardBase { id = 901, name = "Tiger", star = 3, rectWidth = 30, rectHeight = 20 } });
        HonGame tile = EngineLoop.Spawn<HonGame>();
        Listener listener = new Listener();
        tile.setListener(listener);
        tile.SetID(2);
        tile.setDaNhan(false);
        tile.setHonGame(new TowerRecruit { level = 7, number_recruits = 40, cardId = 901 });
        Assert.Equal(new[] { "40 Hồn", "Tầng 7", "Tiger" }, new[] { tile.soluongHon.text, tile.levelHon.text, tile.txtName.text });
        Assert.Equal(2, tile.stars.Count(s => s.gameObject.activeSelf));
        Assert.Equal(new Color(11 / 255f, 135 / 255f, 15 / 255f), tile.soluongHon.color);
        Assert.Equal(106f / 99.9f, tile.avatar.scale.x, 3);

        // While the tower scrolls, the drag is not forwarded, so the log holds only the second
        // drag.
        tower.isScroll = true;
        Drag(tile.gameObject, 0, 30);
        tower.isScroll = false;
        Drag(tile.gameObject, 0, 30);
        EasyTouch.RaiseDoubleTap(new Gesture { pickObject = tile.gameObject });
        Tap(tile.gameObject);
        Assert.Equal("start drag 30 end 30 double 7 tap 2", listener.log);
        Assert.True(tile.choice.gameObject.activeSelf);
        // setNotTap with the tile's own id hides its choice mark.
        tile.setNotTap(2);
        Assert.False(tile.choice.gameObject.activeSelf);

        // The claimed mark shows only when the given id matches the tile's id 2. It then turns the
        // level label black, and later taps are no longer forwarded.
        tile.setDaNhan(true, 3);
        Assert.False(tile.daNhan.gameObject.activeSelf);
        tile.setDaNhan(true, 2);
        Assert.True(tile.daNhan.gameObject.activeSelf);
        Assert.Equal(Color.black, tile.levelHon.color);
        Tap(tile.gameObject);
        Assert.Equal("start drag 30 end 30 double 7 tap 2", listener.log);
        Assert.False(tile.choice.gameObject.activeSelf);
    }

    [Fact]
    public void TowerLevelsAreClaimedUpToThePassClaimableUpToTheLevelAndOnlyAClaimableUnclaimedOneSendsTheClaim()
    {
        Connect();
        AssassinScreen screen = EngineLoop.Spawn<AssassinScreen>();
        Run(0.04f);
        // After the screen's opening request is consumed, the 850 answer builds three levels: 1
        // claimed, 2 claimable, 3 grey.
        Next(855);
        Send(850, 3, 3, 1, 0, 2, new[] { 1 }, new[] { 2 }, 1, 2);
        ItemAssassinGame[] levels = screen.levelList.GetComponentsInChildren<ItemAssassinGame>();
        Assert.Equal(new[] { 1, 2, 3 }, levels.Select(l => l.level));
        Assert.Equal(new[] { true, false, false }, levels.Select(l => l.daNhan.activeSelf));
        Assert.Equal(new[] { false, true, true }, levels.Select(l => l.button.enabled));
        Assert.Equal(new[] { Color.white, Color.white, Color.gray }, levels.Select(l => l.icon.color));
        // Clicks on the claimed level and the grey one send nothing. Only level 2 sends 857.
        levels[0].button.SimulateClick();
        levels[2].button.SimulateClick();
        Assert.False(server.requests.TryTake(out _, 200));
        levels[1].button.SimulateClick();
        Asked(857, 2);
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        Send(857, 2);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        Assert.True(LockScene.Instance.popupBuyTicketSuccess.activeInHierarchy);
        Click(LockScene.Instance, "ClosePopupBuyTicketSuccess");
        Assert.False(LockScene.Instance.popupBuyTicketSuccess.activeSelf);
        // The same answer with its second-to-last value 2 marks level 2 claimed, and the three
        // rows are updated in place.
        Send(850, 3, 3, 1, 0, 2, new[] { 1 }, new[] { 2 }, 2, 2);
        Assert.Equal(new[] { true, true, false }, levels.Select(l => l.daNhan.activeSelf));
        Assert.Equal(3, screen.levelList.childCount);
    }

    [Fact]
    public void MailRowShowsItsMailSelectsAloneTogglesDeleteAndOpens()
    {
        MailScreen screen = EngineLoop.Spawn<MailScreen>();
        Scene.Bundles();
        Data(1008, new[] { new ItemData { itemID = 3, x_axis = 30, y_axis = 10, textureWidth = 25, textureHeight = 20 } }.ToList());
        MailItemScripts first = EngineLoop.Spawn<MailItemScripts>(), row = EngineLoop.Spawn<MailItemScripts>();
        EngineLoop.Step(0.02f);
        // The timestamp is seconds since the Unix epoch taken from a local time, so the title
        // shows that same local time in any time zone.
        long date = (long)(new DateTime(2026, 3, 4, 5, 6, 7, DateTimeKind.Local).ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        Invitation mail = new Invitation { title = "Friend", content = "\n\n" + new string('a', 120) + "\nsecond", dateTime = date, senderAvatar = 3 };
        row.setItem(mail);
        Assert.Equal("Friend  04-03-2026 5:06:07", row.title.text);
        // The two leading empty lines are skipped, and the first text line is cut to 114
        // characters followed by " ...".
        Assert.Equal(new string('a', 114) + " ...", row.content.text);
        Assert.True(row.newMail.activeSelf);
        Assert.Equal(83f / (25 * 3.33f), row.avatar.transform.localScale.x, 3);
        Assert.Equal(99.9f, ((tk2dSpriteCollectionData)row.avatar.Collection).region.x, 3);

        // Selecting the second row makes it the one current selection.
        first.setSelect();
        row.setSelect();
        Assert.Same(row, MailItemScripts.currentSelect);
        // selectDelete leaves the flag as setSelectDelete set it in both states. setSelectDelete
        // switches the icon between chon and kochon.
        row.selectDelete();
        Assert.False(row.isSelectDelete);
        row.setSelectDelete(true);
        row.selectDelete();
        Assert.True(row.isSelectDelete);
        Assert.Equal("chon", row.iconDelete.spriteName);
        row.setSelectDelete(false);
        Assert.False(row.isSelectDelete);
        Assert.Equal("kochon", row.iconDelete.spriteName);

        Assert.False(screen.contentPopup.activeSelf);
        // Opening marks the mail read (state 1) and hides the new badge. The screen's popup then
        // shows this mail with the row's avatar collection.
        row.showContent();
        Assert.Equal(1, mail.state);
        Assert.False(row.newMail.activeSelf);
        Assert.Same(mail, screen.currentMail);
        Assert.True(screen.contentPopup.activeSelf);
        Assert.Same(row.avatar.Collection, screen.contentAvatar.Collection);
    }
}
