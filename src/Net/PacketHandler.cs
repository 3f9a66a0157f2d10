/*
 * Dispatches each packet from the server by its type number. One switch reads the body with
 * PacketBody in the order the server wrote it, stores session, user, hero, match, balance, card
 * and chat state in ClientState and MessageLogs, and passes the values to screen singletons such
 * as LoginScreen, WarScreen and ClanScreenNew. Some cases call a screen at once; others queue a
 * delegate through ThreadControl.QueueOnMainThread after every value has been read. Many cases act
 * only when LockScene.currentScreen names a given screen, and a reader opened by a case is closed
 * when the switch ends.
 */
using System;
using System.IO;
using System.Linq;

namespace Net {
    /// <summary>
    /// Has no state of its own. Whatever a packet leaves behind goes into ClientState, MessageLogs
    /// or the screens, so the order in which packets arrive decides what later cases see, such as
    /// the route, the hero or the turn count.
    /// </summary>
    public sealed class PacketHandler {
        /// <summary>
        /// Handles one packet. A null packet is logged and ignored, and a type with no case is
        /// logged as read with no other effect. Cases that parse through a reader over the body set
        /// memoryStream and binaryReader, so the cleanup after the switch can close them. Cases
        /// that pass the raw byte array to PacketBody or to a screen leave both null.
        /// </summary>
        public static void packetListened(Packet pack) {
            if (pack == null) {
                UnityEngine.Debug.Log("Packet null");
                return;
            }

            var memoryStream = default(MemoryStream);
            var binaryReader = default(BinaryReader);
            UnityEngine.Debug.Log("Read <<<<<<< " + pack.type);
            var packetType = pack.type;

            // The cases are in no numeric order, and nothing read in one case is visible to
            // another unless it is stored in ClientState or handed to a screen. Within a case,
            // reads must follow the server's order exactly, because each read advances the same
            // reader. Reading one value too many or too few shifts every value after it.
            switch (packetType) {
                // First packet of a connection. The session id is stored before any request goes
                // out, then LoginScreen.loginSeq picks the next step. Sequence 0 logs in with the
                // text in the login screen's fields, and 1 asks for the version. Any other value
                // logs in again with saved credentials: the name comes from ClientState.user in
                // the macOS and Windows editors and the Windows player, and from
                // ClientState.username elsewhere, with ClientState.password in both cases.
                case 10: {
                    UnityEngine.Debug.Log("server connected");
                    ClientState.sessionId = pack.sessionId;

                    if (LoginScreen.loginSeq == 0) {
                        Requests.login(LoginScreen.Instance.usernameLabel.Text, LoginScreen.Instance.passwordLabel.Text);
                    } else if (LoginScreen.loginSeq == 1) {
                        LoginScreen.Instance.GetVersion();
                    } else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor
                               || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor
                               || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer) {
                        Requests.login(ClientState.user.username, ClientState.password);
                    } else {
                        Requests.login(ClientState.username, ClientState.password);
                    }

                    break;
                }
                // The two version ints are read and passed to SaveVersion in the same order; the
                // body holds nothing else.
                case 10005: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var version1 = PacketBody.readInt(binaryReader);
                    var version2 = PacketBody.readInt(binaryReader);
                    LoginScreen.Instance.SaveVersion(version1, version2);
                    break;
                }
                // A login result of 0 ends the case and leaves the stored session, route and user
                // unchanged. Any other value is followed by the User record, and session id, route
                // and user are then all replaced from this packet. loginSeq picks the next
                // request: 0 asks for the hero, 1 gives DataConfig the current hero's id as text
                // (hero 42 gives "42") or an empty string when no hero is held yet, and 2 asks for
                // the hero on ClientState.serverId. Any other sequence sends nothing.
                case 30: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var loginResult = PacketBody.readInt(binaryReader);
                    if (loginResult != 0) {
                        var user = (User)PacketBody.read(binaryReader, typeof(User));
                        ClientState.sessionId = pack.sessionId;
                        ClientState.route = pack.to;
                        ClientState.user = user;
                        UnityEngine.Debug.Log("userId = " + ClientState.user.userId + ", username = " + ClientState.user.username + ", sessionId = " + ClientState.sessionId);

                        if (LoginScreen.loginSeq == 0) {
                            Requests.getHero();
                        } else if (LoginScreen.loginSeq == 1) {
                            if (ClientState.hero != null) {
                                LoginScreen.Instance.DataConfig(ClientState.hero.id + string.Empty);
                            } else {
                                LoginScreen.Instance.DataConfig(string.Empty);
                            }
                        } else if (LoginScreen.loginSeq == 2) {
                            Requests.getHero(ClientState.serverId);
                        }
                    }

                    break;
                }
                // The body is one HeroData record, which is null when its presence flag is false.
                // The route is taken from the packet header; when a hero came, its id and name
                // overwrite the header's, so later packets are addressed to this hero. loginSeq 0
                // opens the server choice, 1 enters the game and 2 asks to play the hero by id. An
                // exception in any of these steps, including one from a null hero under sequence
                // 2, is only logged.
                case 53: {
                    try {
                        ClientState.hero = (HeroData)PacketBody.read(pack.getBody(), typeof(HeroData));
                        ClientState.route = pack.to;

                        if (ClientState.hero != null) {
                            ClientState.route.heroId = ClientState.hero.id;
                            ClientState.route.heroName = ClientState.hero.name;
                        }

                        if (LoginScreen.loginSeq == 0) {
                            LoginScreen.Instance.ConnectToServerChoice();
                        } else if (LoginScreen.loginSeq == 1) {
                            Requests.enterGame();
                        } else if (LoginScreen.loginSeq == 2) {
                            Requests.playHero(ClientState.hero.id);
                        }
                    } catch (Exception exception) {
                        UnityEngine.Debug.Log(exception.ToString());
                    }

                    break;
                }
                // A hero record is followed by the tutorial flag. Setting ConfigTutorial.tutFinish
                // turns tutorial mode on only when the flag is 0 and copies the flag into every
                // tutorial step of DataMaster; the log then reads it back from the first step. On
                // any screen other than the login screen the hero's data is requested; on the
                // login screen its hero config is reset instead.
                case 50: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    ClientState.hero = (HeroData)PacketBody.read(binaryReader, typeof(HeroData));
                    ConfigTutorial.tutFinish = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("AAAAAAAAAAAAAAAAAAAAAAAAAAAA ConfigTutorial.tutFinish=====" + ConfigTutorial.tutFinish);

                    if (!LockScene.currentScreen.Equals("LoginScreen")) {
                        Requests.getHeroData();
                    }
                    else {
                        LoginScreen.Instance.ResetConfigHero();
                    }

                    break;
                }
                // The reset result int goes to the login screen unchanged.
                case 10013: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var resetResult = PacketBody.readInt(binaryReader);
                    LoginScreen.Instance.SetResetConfigHero(resetResult);
                    break;
                }
                // The body is one MatchData record. Assigning ClientState.match goes through its
                // property, which also sets turnCount back to 0. The card-draw case below relies
                // on that reset to keep the opening card apart from later draws. The type is
                // logged before the campaign screen moves on to the match against the bot.
                case 100: {
                    ClientState.match = (MatchData)PacketBody.read(pack.getBody(), typeof(MatchData));
                    UnityEngine.Debug.Log("mat type" + ClientState.match.type);
                    CampaignScreen.Instance.ShowNextScreenVsBot();
                    break;
                }
                // While turnCount is 0, as a new match leaves it, the card is only stored in
                // ClientState.firstCard and no screen is told. Once turns are being counted, each
                // card goes straight to WarScreen.DrawCard.
                case 102: {
                    var card = (Card)PacketBody.read(pack.getBody(), typeof(Card));
                    if (ClientState.turnCount == 0) {
                        ClientState.firstCard = card;
                    } else {
                        WarScreen.Instance.DrawCard(card);
                    }

                    break;
                }
                // A CampaignReward record, null when its flag is false, goes to WarScreen.Finish.
                case 101: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var finish = (CampaignReward)PacketBody.read(binaryReader, typeof(CampaignReward));
                    WarScreen.Instance.Finish(finish);
                    break;
                }
                // One TurnData record per packet, passed straight to WarScreen.Battle. The whole
                // list of turns arrives in a separate packet type below.
                case 104: {
                    var turn = (TurnData)PacketBody.read(pack.getBody(), typeof(TurnData));
                    WarScreen.Instance.Battle(turn);
                    break;
                }
                // The whole body is one int array read by the byte-array overload of readInts: a
                // count, then the values.
                case 103: {
                    var castData = PacketBody.readInts(pack.getBody());
                    WarScreen.Instance.Cast(castData);
                    break;
                }
                // readRecords returns IRecord[], so the turns are copied into a TurnData[] one
                // cast at a time before WarScreen.ShowAuto gets them. An element whose presence
                // flag was false stays null in both arrays. The same copy-and-cast pattern recurs
                // below for servers, maps, clans, items and fighters.
                case 109: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var turnItems = PacketBody.readRecords(binaryReader, typeof(TurnData));
                    UnityEngine.Debug.Log("get list turns " + turnItems.Length);
                    var turns = new TurnData[turnItems.Length];
                    for (var i = 0; i < turnItems.Length; i++) {
                        turns[i] = (TurnData)turnItems[i];
                    }

                    WarScreen.Instance.ShowAuto(turns);
                    break;
                }
                // The server list is copied into a ServerInfo[], and each entry's id and name is
                // logged before the login screen receives the whole list.
                case 45: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var serverItems = PacketBody.readRecords(binaryReader, typeof(ServerInfo));
                    UnityEngine.Debug.Log("get list servers" + serverItems.Length);
                    var servers = new ServerInfo[serverItems.Length];
                    for (var i = 0; i < serverItems.Length; i++) {
                        servers[i] = (ServerInfo)serverItems[i];
                        UnityEngine.Debug.Log(servers[i].id + " " + servers[i].name);
                    }

                    LoginScreen.Instance.getListServer(servers);
                    break;
                }
                // The whole packet, not a parsed body, goes to RoomSeq.ShowMessage inside a queued
                // delegate. The delegate tests pack again because it captures the variable,
                // although the method already rejected a null packet at its start.
                case 130: {
                    ThreadControl.QueueOnMainThread(delegate() {
                        if (pack != null) {
                            RoomSeq.Instance.ShowMessage(pack);
                        }
                    });
                    break;
                }
                // Answer to the request MapGame.GoToCampaign sends: a count-prefixed array of
                // CampaignItem records, then one int passed along with the list. The int has to be
                // read after the array, because its position in the body depends on how many
                // campaigns came.
                case 131: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var mapItems = PacketBody.readRecords(binaryReader, typeof(CampaignItem));
                    UnityEngine.Debug.Log("get list map " + mapItems.Length);
                    var maps = new CampaignItem[mapItems.Length];
                    for (var i = 0; i < mapItems.Length; i++) {
                        maps[i] = (CampaignItem)mapItems[i];
                    }

                    var mapValue = PacketBody.readInt(binaryReader);
                    CampaignScreen.Instance.ShowListCampaign(maps.ToList(), mapValue);
                    break;
                }
                // Same layout as the map list above, with CampaignRuaItem records and
                // ShowListCampaignRua as the receiver.
                case 3500: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var mapItems = PacketBody.readRecords(binaryReader, typeof(CampaignRuaItem));
                    UnityEngine.Debug.Log("get list map " + mapItems.Length);
                    var maps = new CampaignRuaItem[mapItems.Length];
                    for (var i = 0; i < mapItems.Length; i++) {
                        maps[i] = (CampaignRuaItem)mapItems[i];
                    }

                    var mapValue = PacketBody.readInt(binaryReader);
                    CampaignScreen.Instance.ShowListCampaignRua(maps.ToList(), mapValue);
                    break;
                }
                // Dungeons come as a plain int array followed by one more int, and both go to the
                // campaign screen in that order.
                case 6000: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var dungeons = PacketBody.readInts(binaryReader);
                    var dungeonValue = PacketBody.readInt(binaryReader);
                    CampaignScreen.Instance.ShowListCampaignDungeon(dungeons, dungeonValue);
                    break;
                }
                // Handled exactly like the bot match packet above: the match replaces
                // ClientState.match, which resets turnCount, and the campaign screen opens the
                // match.
                case 133: {
                    ClientState.match = (MatchData)PacketBody.read(pack.getBody(), typeof(MatchData));
                    UnityEngine.Debug.Log("mat type" + ClientState.match.type);
                    CampaignScreen.Instance.ShowNextScreenVsBot();
                    break;
                }
                // No body is read; the packet only tells the campaign screen to explore.
                case 135: {
                    CampaignScreen.Instance.CampaignExplore();
                    break;
                }
                // An int comes before the match record and is passed to ShowNextScreenReplay. A
                // present match is marked WarScreen.REPLAY whatever type the server sent. A null
                // match stays null in ClientState, and the campaign screen is still told to show
                // the replay.
                case 134: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var replayValue = PacketBody.readInt(binaryReader);
                    ClientState.match = (MatchData)PacketBody.read(binaryReader, typeof(MatchData));
                    if (ClientState.match != null) {
                        ClientState.match.type = WarScreen.REPLAY;
                    }

                    CampaignScreen.Instance.ShowNextScreenReplay(replayValue);
                    break;
                }
                // A count is followed by that many pairs of strings read interleaved (id, name,
                // id, name) rather than as two separate arrays. A count of 0 gives two empty
                // arrays.
                case 136: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var replayCount = PacketBody.readInt(binaryReader);
                    var replayIds = new string[replayCount];
                    var replayNames = new string[replayCount];
                    for (var i = 0; i < replayCount; i++) {
                        replayIds[i] = PacketBody.readString(binaryReader);
                        replayNames[i] = PacketBody.readString(binaryReader);
                    }

                    CampaignScreen.Instance.ShowListReplay(replayIds, replayNames);
                    break;
                }
                // Read the same way as the replay packet above: an int, then a match forced to
                // WarScreen.REPLAY when present.
                case 137: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var replayValue = PacketBody.readInt(binaryReader);
                    ClientState.match = (MatchData)PacketBody.read(binaryReader, typeof(MatchData));
                    if (ClientState.match != null) {
                        ClientState.match.type = WarScreen.REPLAY;
                    }

                    CampaignScreen.Instance.ShowNextScreenReplay(replayValue);
                    break;
                }
                // Unlike the login answers, this keeps the current route object and changes only
                // its hero id, so heroName keeps whatever the route last held. The hero's full
                // data is then requested.
                case 51: {
                    ClientState.hero = (HeroData)PacketBody.read(pack.getBody(), typeof(HeroData));
                    ClientState.route.heroId = ClientState.hero.id;
                    Requests.getHeroData();
                    break;
                }
                // No body; the hero-select screen is told the deletion went through.
                case 58: {
                    HeroSelectScreen.Instance.deleteHeroSuccess();
                    break;
                }
                // From here the master data packets pass the raw body to a LoginScreen save
                // method, which parses it itself. Each is called at once from this method, except
                // the material data and the rune data below, which go through ThreadControl. These
                // cases open no reader, so the cleanup after the switch has nothing to close for
                // them.
                case 1000: {
                    LoginScreen.Instance.SaveDataCondition(pack.getBody());
                    break;
                }
                case 1001: {
                    LoginScreen.Instance.SaveDataCampaign(pack.getBody());
                    break;
                }
                case 1024: {
                    LoginScreen.Instance.SaveDataCityPage(pack.getBody());
                    break;
                }
                case 1022: {
                    LoginScreen.Instance.SaveDataCity(pack.getBody());
                    break;
                }
                case 1023: {
                    LoginScreen.Instance.SaveDataMine(pack.getBody());
                    break;
                }
                case 1002: {
                    LoginScreen.Instance.SaveDataBaseCard(pack.getBody());
                    break;
                }
                case 1003: {
                    LoginScreen.Instance.SaveDataSkill(pack.getBody());
                    break;
                }
                case 39: {
                    LoginScreen.Instance.SaveBundleLink(pack.getBody());
                    break;
                }
                case 1008: {
                    LoginScreen.Instance.SaveDataItem(pack.getBody());
                    break;
                }
                case 1005: {
                    // Queued, unlike its neighbours. The delegate calls pack.getBody() when it
                    // runs and gets the same byte array the packet holds.
                    ThreadControl.QueueOnMainThread(delegate() {
                        LoginScreen.Instance.SaveDataMaterial(pack.getBody());
                    });
                    break;
                }
                // Three screens read this type. On the edit deck screen it checks which card slots
                // unlock, and on the login and hero-creation screens it saves the deck. On any
                // other screen the packet is dropped.
                case 1006: {
                    if (LockScene.currentScreen.Equals("EditDeckScreen")) {
                        EditDeckScreen.Instance.CheckUnlockSlotCard(pack.getBody());
                    } else if (LockScene.currentScreen.Equals("LoginScreen")) {
                        LoginScreen.Instance.SaveDataDeck(pack.getBody());
                    } else if (LockScene.currentScreen.Equals("CreateHeroScreen")) {
                        CreateHeroScreen.Instance.SaveDataDeck(pack.getBody());
                    }

                    break;
                }
                // The card update result goes to EditDeckScreen unchanged; the god update result
                // further down follows the same pattern.
                case 1007: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var updateResult = PacketBody.readInt(binaryReader);
                    EditDeckScreen.Instance.SetResultUpdateCard(updateResult);
                    break;
                }
                // The rune data handler receives the whole packet, not only its body, and is
                // called from the queue.
                case 1015: {
                    ThreadControl.QueueOnMainThread(delegate() {
                        LoginScreen.Instance.SaveDataRuneDatas(pack);
                    });
                    break;
                }
                case 121: {
                    LoginScreen.Instance.SaveSkillImage(pack.getBody());
                    break;
                }
                case 708: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var updateResult = PacketBody.readInt(binaryReader);
                    EditDeckScreen.Instance.SetResultUpdateGod(updateResult);
                    break;
                }
                case 1014: {
                    LoginScreen.Instance.SaveDataGod(pack.getBody());
                    break;
                }
                case 10011: {
                    LoginScreen.Instance.SaveImageEvent(pack.getBody());
                    break;
                }
                // Shop items are stored by their id in DataMaster's shopItems, so an id sent again
                // replaces the earlier item. Nothing is removed here for ids missing from this
                // list.
                case 200: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var shopItems = PacketBody.readRecords(binaryReader, typeof(ShopItem));
                    UnityEngine.Debug.Log("get list shop item length = " + shopItems.Length);
                    foreach (ShopItem shopItem in shopItems) DataMaster.instance.shopItems[shopItem.id] = shopItem;
                    break;
                }
                case 208: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var rewardResult = PacketBody.readInt(binaryReader);

                    ThreadControl.QueueOnMainThread(delegate() {
                        ShopItemScreen.Instance.BuyReward();
                    });
                    break;
                }
                // The value is read now and used inside the delegate. A positive value replaces
                // hero.opens; 0 or a negative value keeps the old count.
                case 201: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var openValue = PacketBody.readInt(binaryReader);

                    ThreadControl.QueueOnMainThread(delegate() {
                        if (openValue > 0) {
                            ClientState.hero.opens = openValue;
                        }

                        // The screen test runs inside the delegate, so it checks whichever screen
                        // is current when the delegate runs, not when the packet arrived.
                        if (LockScene.currentScreen.Equals("ShopItemScreen")) {
                            ShopItemScreen.Instance.CanOpen();
                        }
                    });
                    break;
                }
                case 202: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var itemList = PacketBody.readRecords(binaryReader, typeof(HeroItem));
                    UnityEngine.Debug.Log("get list map " + itemList.Length);
                    var items = new HeroItem[itemList.Length];
                    for (var i = 0; i < itemList.Length; i++) {
                        items[i] = (HeroItem)itemList[i];
                    }

                    break;
                }
                case 205: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var shopType = PacketBody.readInt(binaryReader);
                    IRecord[] boughtItems = null;
                    IRecord[] vipItems = null;
                    // What follows the shop type depends on it. Types 5 and 7 bring BoughtItem
                    // records. ShopItemScreen.VIP and ShopItemScreen.SHOP_CREATOR bring a string,
                    // passed at once to the shop or the main menu screen, followed by VipPack
                    // records. Any other type brings nothing more and leaves both arrays null. The
                    // 5-or-7 test comes first, so it takes precedence if either number equals one
                    // of those constants.
                    if (shopType == 5 || shopType == 7) {
                        boughtItems = PacketBody.readRecords(binaryReader, typeof(BoughtItem));
                    } else if (shopType == ShopItemScreen.VIP) {
                        var vipCurrentBuy = PacketBody.readString(binaryReader);
                        ShopItemScreen.Instance.setVipCurrentBuy(vipCurrentBuy);
                        vipItems = PacketBody.readRecords(binaryReader, typeof(VipPack));
                    } else if (shopType == ShopItemScreen.SHOP_CREATOR) {
                        var creatorCurrentBuy = PacketBody.readString(binaryReader);
                        MainMenuScreen.Instance.setCreatorCurrentBuy(creatorCurrentBuy);
                        vipItems = PacketBody.readRecords(binaryReader, typeof(VipPack));
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
                        // Because && binds tighter than ||, the second test reads as (not VIP and
                        // CREATOR) or (not VIP and RENTAL). Bought items go to ShopItemScreen only
                        // for types other than VIP, CREATOR and RENTAL. Creator and rental
                        // purchases go to the main menu, with the packs when any were read.
                        // Everything else ends in BuyItemVipSuccess, with the packs when present.
                        // For example, a type that is none of 5, 7, VIP, CREATOR or RENTAL reads
                        // nothing more and ends in the parameterless BuyItemVipSuccess().
                        if (shopType != ShopItemScreen.VIP && shopType != ShopItemScreen.SHOP_CREATOR
                                                           && shopType != ShopItemScreen.SHOP_RENTAL
                                                           && boughtItems != null) {
                            ShopItemScreen.Instance.BuyItemListSuccess(boughtItems);
                        } else if (shopType != ShopItemScreen.VIP
                                   && shopType == ShopItemScreen.SHOP_CREATOR || shopType != ShopItemScreen.VIP
                                   && shopType == ShopItemScreen.SHOP_RENTAL) {
                            if (vipItems != null) {
                                MainMenuScreen.Instance.BuyItemListSuccess(vipItems, shopType);
                            } else {
                                MainMenuScreen.Instance.BuyItemListSuccess(shopType);
                            }
                        } else if (vipItems != null) {
                            ShopItemScreen.Instance.BuyItemVipSuccess(vipItems);
                        } else {
                            ShopItemScreen.Instance.BuyItemVipSuccess();
                        }
                    });
                    break;
                }
                // No body. The auction screen is switched to tab 5, reloaded and has its tab
                // buttons refreshed, in that order, from the queue.
                case 206: {
                    ThreadControl.QueueOnMainThread(delegate() {
                        AuctionScreen.Instance.tabType = 5;
                        AuctionScreen.Instance.reloadData();
                        AuctionScreen.Instance.setStateBtnTab();
                    });
                    break;
                }
                // No body; the shop screen is told the VIP purchase succeeded.
                case 209: {
                    ThreadControl.QueueOnMainThread(delegate() {
                        ShopItemScreen.Instance.BuyVipSuccess();
                    });
                    break;
                }
                // Only logged; nothing is read or shown.
                case 221: {
                    UnityEngine.Debug.Log("OKIE OKIE ...");
                    break;
                }
                // The open reader is handed to AuctionScreen, which reads the trading items
                // itself. The reader is closed right after the switch, so getMarketTradingItem
                // must finish reading before it returns and cannot keep the reader for later.
                case 222: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    UnityEngine.Debug.Log("get list market trading item");
                    AuctionScreen.Instance.getMarketTradingItem(binaryReader);
                    break;
                }
                // Removing an item and buying one both end in the same list refresh, and neither
                // reads a body.
                case 223: {
                    UnityEngine.Debug.Log("remove item");
                    AuctionScreen.Instance.refreshList();
                    break;
                }
                case 224: {
                    UnityEngine.Debug.Log("buy item");
                    AuctionScreen.Instance.refreshList();
                    break;
                }
                // Accepted without any effect.
                case 304: {
                    break;
                }
                // Body order: attack position, defence position, a string array of names, then one
                // player id. All four are read before the delegate is queued, because the reader
                // is closed when the switch ends and the delegate can only use the captured
                // values.
                case 301: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var attPosition = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("attPosition" + attPosition);
                    var defPosition = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("defPosition" + defPosition);
                    var names = PacketBody.readStrings(binaryReader);
                    var player1Id = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarClanScreen.Instance.ShowPosition(attPosition, defPosition, names, player1Id);
                    });
                    break;
                }
                // Same layout as the clan war position packet above, for the tower view; the log
                // lines reuse the attack and defence labels.
                case 302: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var tower1Position = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("attPosition" + tower1Position);
                    var tower2Position = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("defPosition" + tower2Position);
                    var names = PacketBody.readStrings(binaryReader);
                    var player1Id = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarClanScreen.Instance.ShowPositionTower(tower1Position, tower2Position, names, player1Id);
                    });
                    break;
                }
                // Same layout again, for the city view.
                case 303: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var city4Position = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("attPosition" + city4Position);
                    var city5Position = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("defPosition" + city5Position);
                    var names = PacketBody.readStrings(binaryReader);
                    var player1Id = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarClanScreen.Instance.ShowPositionCity(city4Position, city5Position, names, player1Id);
                    });
                    break;
                }
                // The int is divided by 1000 with integer division before it reaches the screen,
                // so 4500 becomes 4 and anything under 1000 becomes 0.
                case 305: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var moveTime = PacketBody.readInt(binaryReader) / 1000;
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarClanScreen.Instance.ShowPositionMove(moveTime);
                    });
                    break;
                }
                // Only WarClanScreen reacts, and only while it is the current screen. A positive
                // result, -7 or -5 hides the lane choice. -6 carries one more int, which goes to
                // the HiddenChoiceLane overload, and -4 shows the choice again. Any other value, 0
                // included, does nothing. The extra int after -6 is read even when another screen
                // is current.
                case 307: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var laneResult = PacketBody.readInt(binaryReader);
                    if (laneResult > 0) {
                        if (LockScene.currentScreen.Equals("WarClanScreen")) {
                            WarClanScreen.Instance.HiddenChoiceLane();
                        }
                    } else if (laneResult == -7 || laneResult == -5) {
                        if (LockScene.currentScreen.Equals("WarClanScreen")) {
                            WarClanScreen.Instance.HiddenChoiceLane();
                        }
                    } else if (laneResult == -6) {
                        var laneValue = PacketBody.readInt(binaryReader);
                        if (LockScene.currentScreen.Equals("WarClanScreen")) {
                            WarClanScreen.Instance.HiddenChoiceLane(laneValue);
                        }
                    } else if (laneResult == -4 && LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowChoiceLane();
                    }

                    break;
                }
                // The start hour arrives as a string and the minute as an int, and both go to
                // ShowStartTour in that order.
                case 308: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var startHours = PacketBody.readString(binaryReader);
                    var startMinute = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarClanScreen.Instance.ShowStartTour(startHours, startMinute);
                    });
                    break;
                }
                // killBy is read first and name second, but showKill receives name first and
                // killBy second. The read order must match the server's and the call order must
                // match the screen's, so neither can simply be swapped to match the other.
                case 309: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var killBy = PacketBody.readString(binaryReader);
                    var name = PacketBody.readString(binaryReader);
                    UnityEngine.Debug.Log(killBy + "kill by " + name);
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanBattleScreenNew.Instance.showKill(name, killBy);
                    });
                    break;
                }
                // Two score ints, logged and passed in the order read.
                case 310: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var trungLa = PacketBody.readInt(binaryReader);
                    var kiemBac = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("score " + trungLa + " " + kiemBac);
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanBattleScreenNew.Instance.showScore(trungLa, kiemBac);
                    });
                    break;
                }
                // The player's own cities come as an int array for the world screen; the next case
                // sends all cities the same way.
                case 5007: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var myCities = PacketBody.readInts(binaryReader);
                    WorldScreen.Instance.ShowListMyCity(myCities);
                    break;
                }
                case 322: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var allCities = PacketBody.readInts(binaryReader);
                    WorldScreen.Instance.ShowListAllCity(allCities);
                    break;
                }
                // Type 0 carries an error: a code, then a message. The code is logged as an error
                // before the message is read. Both reach LoginScreen.CancelConnect from the queue,
                // whatever screen is showing.
                case 0: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var errorCode = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.LogError("error code = " + errorCode);
                    var message = PacketBody.readString(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        LoginScreen.Instance.CancelConnect(errorCode, message);
                    });
                    break;
                }
                // A kind int comes before the message. The message goes to ThongBao.ShowInfo,
                // which is called directly here, while the error case above queues its call.
                case 8: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var infoType = PacketBody.readInt(binaryReader);
                    var message = PacketBody.readString(binaryReader);
                    ThongBao.Instance.ShowInfo(message);
                    break;
                }
                // No body; the clan battle ranking is opened from the queue.
                case 300: {
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanBattleScreenNew.Instance.rankClanBattle();
                    });
                    break;
                }
                // The player's own clan comes first as one record (null when its flag is false),
                // then the list of all clans. The own clan is read before the list, so the two
                // cannot be read in the other order.
                case 315: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var myClan = (Clan)PacketBody.read(binaryReader, typeof(Clan));
                    var clanItems = PacketBody.readRecords(binaryReader, typeof(Clan));
                    // A null own clan leaves hero.clanId unchanged and is only logged. A present
                    // one overwrites clanId, and both cases pass the possibly null clan on to
                    // getClanSuccess.
                    if (myClan == null) {
                        UnityEngine.Debug.LogError("clan null");
                    } else {
                        ClientState.hero.clanId = myClan.id;
                        UnityEngine.Debug.LogError("current clanid = " + myClan.id);
                    }

                    UnityEngine.Debug.Log("get list clan " + clanItems.Length);
                    var clans = new Clan[clanItems.Length];
                    for (var i = 0; i < clanItems.Length; i++) {
                        var clan = (Clan)clanItems[i];
                        clans[i] = clan;
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanScreenNew.Instance.getClanSuccess(clans, myClan);
                    });
                    break;
                }
                // The new clan record goes to createClanSuccess directly, not through the queue.
                case 314: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var clan = (Clan)PacketBody.read(binaryReader, typeof(Clan));
                    ClanScreenNew.Instance.createClanSuccess(clan);
                    break;
                }
                // Members are copied into a typed array for setListMember, and an entry can be
                // null.
                case 317: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var memberItems = PacketBody.readRecords(binaryReader, typeof(ClanMemberInfo));
                    UnityEngine.Debug.Log("get list member " + memberItems.Length);
                    var members = new ClanMemberInfo[memberItems.Length];
                    for (var i = 0; i < memberItems.Length; i++) {
                        members[i] = (ClanMemberInfo)memberItems[i];
                    }

                    ClanScreenNew.Instance.setListMember(members);
                    break;
                }
                // Join requests follow the same copy-and-cast pattern for setListRequest.
                case 318: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var requestItems = PacketBody.readRecords(binaryReader, typeof(ClanRequest));
                    UnityEngine.Debug.Log("get list waiting " + requestItems.Length);
                    var requests = new ClanRequest[requestItems.Length];
                    for (var i = 0; i < requestItems.Length; i++) {
                        requests[i] = (ClanRequest)requestItems[i];
                    }

                    ClanScreenNew.Instance.setListRequest(requests);
                    break;
                }
                // A nonzero result counts as success and 0 does nothing; the reject answer below
                // uses the same rule.
                case 319: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var acceptResult = PacketBody.readInt(binaryReader);
                    if (acceptResult != 0) {
                        ClanScreenNew.Instance.acceptSuccess();
                    }

                    break;
                }
                case 324: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var rejectResult = PacketBody.readInt(binaryReader);
                    if (rejectResult != 0) {
                        ClanScreenNew.Instance.rejectSuccess();
                    }

                    break;
                }
                // After the result int, the current screen decides the follow-up. On ClanScreenNew
                // the kick is reported at once. On any other screen, ClanSettingScreen is set to
                // tab 1, reloaded and has its tab buttons refreshed from the queue.
                case 325: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var kickResult = PacketBody.readInt(binaryReader);
                    if (LockScene.currentScreen.Equals("ClanScreenNew")) {
                        ClanScreenNew.Instance.kickMemberSuccess();
                    } else {
                        ThreadControl.QueueOnMainThread(delegate() {
                            ClanSettingScreen.Instance.tabType = 1;
                            ClanSettingScreen.Instance.reloadData();
                            ClanSettingScreen.Instance.setStateBtnTab();
                        });
                    }

                    break;
                }
                // These two answers go to ClanScreen rather than ClanScreenNew, and only on a
                // nonzero result; 0 changes nothing.
                case 326: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var promoteResult = PacketBody.readInt(binaryReader);
                    if (promoteResult != 0) {
                        ClanScreen.Instance.UpdateThangCap();
                    }

                    break;
                }
                case 327: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var demoteResult = PacketBody.readInt(binaryReader);
                    if (demoteResult != 0) {
                        ClanScreen.Instance.UpdateHaCap();
                    }

                    break;
                }
                // The clan answers from here to the leader change carry either no body, one int or
                // one clan record, and they call ClanScreenNew directly.
                case 316: {
                    ClanScreenNew.Instance.applyClanSuccess();
                    break;
                }
                // The upgraded clan record, possibly null, goes to upgradeSuccess.
                case 328: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var clan = (Clan)PacketBody.read(binaryReader, typeof(Clan));
                    ClanScreenNew.Instance.upgradeSuccess(clan);
                    break;
                }
                case 332: {
                    ClanScreenNew.Instance.changeSloganSuccess();
                    break;
                }
                case 333: {
                    ClanScreenNew.Instance.donateSuccess();
                    break;
                }
                // Clan shop items stay IRecord[] and are passed without a typed copy.
                case 329: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var shopClanItems = PacketBody.readRecords(binaryReader, typeof(ClanShopItem));
                    ClanScreenNew.Instance.setListShopClanItem(shopClanItems);
                    break;
                }
                // The buy result is passed on whatever its value.
                case 334: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var buyResult = PacketBody.readInt(binaryReader);
                    ClanScreenNew.Instance.buyItemSuccess(buyResult);
                    break;
                }
                case 335: {
                    ClanScreenNew.Instance.resetCDBuySuccess();
                    break;
                }
                case 336: {
                    ClanScreenNew.Instance.outClanSuccess();
                    break;
                }
                // The clan record after the leader change goes to changeLeaderSuccess.
                case 323: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var clan = (Clan)PacketBody.read(binaryReader, typeof(Clan));
                    ClanScreenNew.Instance.changeLeaderSuccess(clan);
                    break;
                }
                // Clan war room state, led by a room type that decides how much of the body
                // follows. Type 0 brings one int. Type 1 brings a countdown, three position
                // arrays, a position and possibly a fight state. Type 2 brings nothing. Type 3
                // brings a room id, names and a race. Type 4 brings a player type, names, race ids
                // and a room id. Type 5 brings a room id, names, icons, race ids and a time. Any
                // other type reads nothing more.
                case 404: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var roomType = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("JOIN_FIGHTING_ROOM " + roomType);
                    // Every nonzero room type first queues the countdown flag and an exit from the
                    // room list. This delegate is queued before any type-specific delegate further
                    // down.
                    if (roomType != 0) {
                        ThreadControl.QueueOnMainThread(delegate() {
                            WarClanListRoomScreen.Instance.isCountDown = true;
                            WarClanListRoomScreen.Instance.ExitRoom();
                        });
                    }

                    // Type 0 reads one more int and queues NoRoom with it; the countdown delegate
                    // above is not queued for it.
                    if (roomType == 0) {
                        UnityEngine.Debug.Log("No room");
                        var noRoomValue = PacketBody.readInt(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            WarClanListRoomScreen.Instance.NoRoom(noRoomValue);
                        });
                    } else if (roomType == 1) {
                        // The countdown gets its own delegate, queued before the three position
                        // arrays are read. The arrays then get a separate delegate, and each
                        // delegate uses only values already read.
                        var timeCountDown = PacketBody.readInt(binaryReader);
                        UnityEngine.Debug.Log("TIME CON LAI:" + timeCountDown);
                        ThreadControl.QueueOnMainThread(delegate() {
                            WarClanListRoomScreen.Instance.ShowTimeCountDown(timeCountDown);
                        });
                        var positionRoom1 = PacketBody.readInts(binaryReader);
                        var positionRoom2 = PacketBody.readInts(binaryReader);
                        var positionRoom3 = PacketBody.readInts(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            WarClanListRoomScreen.Instance.UpdatePositionRoom(positionRoom1, positionRoom2, positionRoom3);
                        });
                        // When position is 0, no fight state follows and ShowPosition is queued
                        // with 0. Any other position is followed by a fight state int.
                        var position = PacketBody.readInt(binaryReader);
                        UnityEngine.Debug.Log("position in ROom:" + position);
                        if (position != 0) {
                            var fightState = PacketBody.readInt(binaryReader);
                            // Fight state 0: the room list is left again. For positions 1 to 3,
                            // every entry of WarClanAccessScreen's TopList and BotList has its
                            // game object destroyed, while the entries stay in the lists. The
                            // choose screen then gets the three position arrays, and position 1, 2
                            // or 3 picks initGiao, initChinh or initTrach.
                            if (fightState == 0) {
                                UnityEngine.Debug.Log("Dang ngoi 1 mnh");
                                ThreadControl.QueueOnMainThread(delegate() {
                                    WarClanListRoomScreen.Instance.ExitRoom();
                                    UnityEngine.Debug.Log("onExitRoom : " + position);
                                    if (position == 1 || position == 2 || position == 3) {
                                        for (var top = 0; top < WarClanAccessScreen.Instance.TopList.Count; top++) {
                                            UnityEngine.Debug.Log("TOPTOP 22222");
                                            UnityEngine.Object.Destroy(
                                                WarClanAccessScreen.Instance.TopList[top].gameObject);
                                        }

                                        for (var bottom = 0; bottom < WarClanAccessScreen.Instance.BotList.Count;
                                             bottom++) {
                                            UnityEngine.Debug.Log("BOTBOT 22222");
                                            UnityEngine.Object.Destroy(
                                                WarClanAccessScreen.Instance.BotList[bottom].gameObject);
                                        }
                                    }

                                    ChooseClanWarScreen.Instance.UpdatePositionRoom(positionRoom1, positionRoom2,
                                        positionRoom3);
                                    if (position == 1) {
                                        ChooseClanWarScreen.Instance.initGiao();
                                    }

                                    if (position == 2) {
                                        ChooseClanWarScreen.Instance.initChinh();
                                    }

                                    // This return only ends the queued delegate, so positions
                                    // other than 3 skip initTrach and the handler itself is not
                                    // affected.
                                    if (position != 3) {
                                        return;
                                    }

                                    ChooseClanWarScreen.Instance.initTrach();
                                });
                            } else {
                                // Any nonzero fight state: the invite popup is hidden and the room
                                // list left. Unless NodeControllerBase.currentScreen is 3, the
                                // scene then goes back to the clan war choice screen and enters
                                // the clan war from there.
                                UnityEngine.Debug.Log("Dang danh nhau");
                                ThreadControl.QueueOnMainThread(delegate() {
                                    InviteJoinRoomPopup.Instance.hide();
                                    WarClanListRoomScreen.Instance.ExitRoom();
                                    if (NodeControllerBase.currentScreen != 3) {
                                        LockScene.Instance.BackChoiceWarClanScreen();
                                        ChooseClanWarScreen.Instance.goToClanWar();
                                    }
                                });
                            }
                        } else {
                            ThreadControl.QueueOnMainThread(delegate() {
                                WarClanListRoomScreen.Instance.ShowPosition(position);
                            });
                        }
                    } else if (roomType == 2) {
                        // Type 2 is only logged; nothing more is read.
                        UnityEngine.Debug.Log("typeRoom  2222222222");
                    } else if (roomType == 3) {
                        UnityEngine.Debug.Log("333333333333333333333333333333333333333333");
                        // Type 3 feeds the three-argument UpdatePositionRoom overload a room id,
                        // the player names and one race id.
                        var roomId = PacketBody.readInt(binaryReader);
                        UnityEngine.Debug.Log("RoomiD :   " + roomId);
                        var namePlayer1 = PacketBody.readStrings(binaryReader);
                        var raceIdPlayer = PacketBody.readInt(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            WarClanListRoomScreen.Instance.UpdatePositionRoom(roomId, namePlayer1, raceIdPlayer);
                        });
                    } else if (roomType == 4) {
                        // The room id is read last here but passed first to ShowChoice, ahead of
                        // the player type and the name and race arrays.
                        var typePlayerRoom = PacketBody.readInt(binaryReader);
                        var listNameRace1Join = PacketBody.readStrings(binaryReader);
                        var listRaceIdRace1Join = PacketBody.readInts(binaryReader);
                        var roomId = PacketBody.readInt(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            ChooseClanWarScreen.Instance.ShowChoice(roomId, typePlayerRoom, listNameRace1Join,
                                listRaceIdRace1Join);
                        });
                    } else if (roomType == 5) {
                        // Type 5 reads the room id first. The debug lines between the reads
                        // consume nothing from the body.
                        var roomId = PacketBody.readInt(binaryReader);
                        UnityEngine.Debug.Log("roomID_T5roomID_T5: " + roomId);
                        var namePlayers = PacketBody.readStrings(binaryReader);
                        UnityEngine.Debug.Log("Test 1: " + roomId);
                        var icons = PacketBody.readInts(binaryReader);
                        UnityEngine.Debug.Log("Test 2: " + roomId);
                        var raceIdPlayers = PacketBody.readInts(binaryReader);
                        var timeTour8 = PacketBody.readInt(binaryReader);
                        UnityEngine.Debug.Log("time_tour8_T5: " + timeTour8);
                        ThreadControl.QueueOnMainThread(delegate() {
                            WarClanListRoomScreen.Instance.ShowChoice8(roomId, namePlayers, icons, raceIdPlayers,
                                timeTour8);
                        });
                    }

                    break;
                }
                // Fight updates for BestJoinScreen, led by a type. -1 goes back with nothing more
                // read, and 0 brings a seat position. 1, 2 and 5 each bring one countdown value
                // for ShowTimeCountDown, and 3 brings a win point and two strings for the result.
                // Any other type, 4 included, reads nothing and changes nothing.
                case 405: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var typeFight = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("FIGHT_FIGHTING typeFight==" + typeFight);
                    if (typeFight == -1) {
                        ThreadControl.QueueOnMainThread(delegate() {
                            BestJoinScreen.Instance.GoBack();
                        });
                    } else if (typeFight == 0) {
                        var positionToJoin = PacketBody.readInt(binaryReader);
                        UnityEngine.Debug.Log("Dang ngoi phong :" + positionToJoin);
                        ThreadControl.QueueOnMainThread(delegate() {
                            BestJoinScreen.Instance.updatePosition(positionToJoin);
                        });
                    } else if (typeFight == 1) {
                        var readyCountDown = PacketBody.readInt(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            UnityEngine.Debug.Log("TIME CHUAN BI DAU:" + readyCountDown);
                            BestJoinScreen.Instance.ShowTimeCountDown(readyCountDown);
                        });
                    } else if (typeFight == 2) {
                        var roundTime = PacketBody.readInt(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            UnityEngine.Debug.Log("thoi gian danh trong 1 vong :" + roundTime);
                            BestJoinScreen.Instance.ShowTimeCountDown(roundTime);
                        });
                    } else if (typeFight == 3) {
                        var winPoint = PacketBody.readInt(binaryReader);
                        var namePlayerWin = PacketBody.readString(binaryReader);
                        var resultFight = PacketBody.readString(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            UnityEngine.Debug.Log("xem het tran dau");
                            BestJoinScreen.Instance.ShowResultFight(winPoint, namePlayerWin, resultFight);
                        });
                    } else if (typeFight == 5) {
                        var waitTime = PacketBody.readInt(binaryReader);
                        UnityEngine.Debug.Log("typeFight55555555555555 :" + waitTime);
                        ThreadControl.QueueOnMainThread(delegate() {
                            BestJoinScreen.Instance.ShowTimeCountDown(waitTime);
                        });
                    }

                    break;
                }
                // An update notice: a version int, a link and a message, all read before the popup
                // is queued. The first delegate given to the popup opens the link with "#"
                // appended. It goes through ChooseClanWarScreen.InstallWars when the platform is
                // not iPhone and NativeUtil.isAvaiable is true, and through Application.OpenURL
                // otherwise. The install and close labels come from the I2 localisation strings.
                case 403: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var versionClient = PacketBody.readInt(binaryReader);
                    var urlUpdateClient = PacketBody.readString(binaryReader);
                    var messageUpdateClient = PacketBody.readString(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        UnityEngine.Debug.Log("SERVER_INFO : update");
                        PopupManager.Instance.Show("", messageUpdateClient,
                            PopupManager.PopupType.TWO_BUTTON_ONE_ACTION, delegate(UnityEngine.GameObject arg) {
                                if (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.IPhonePlayer &&
                                    NativeUtil.isAvaiable) {
                                    ChooseClanWarScreen.Instance.InstallWars(urlUpdateClient += "#");
                                } else {
                                    UnityEngine.Application.OpenURL(urlUpdateClient + "#");
                                }
                            }, delegate { },
                            delegate { },
                            I2.Loc.ScriptLocalization.install, I2.Loc.ScriptLocalization.close, string.Empty);
                    });
                    break;
                }
                // Two room-list updates share an int-array body: this one goes to the room list
                // screen and the next to the access screen.
                case 407: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var rooms = PacketBody.readInts(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarClanListRoomScreen.Instance.UpdateRoom(rooms);
                    });
                    break;
                }
                case 408: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var rooms = PacketBody.readInts(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarClanAccessScreen.Instance.UpdateRoom(rooms);
                    });
                    break;
                }
                // Two totals read in order and passed in that order to BestJoinScreen.ShowHP.
                case 401: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var huyTong1 = PacketBody.readInt(binaryReader);
                    var huyTong2 = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        BestJoinScreen.Instance.ShowHP(huyTong1, huyTong2);
                    });
                    break;
                }
                // A string array, then a race id, both for ChooseClanWarScreen.Oke_Dau.
                case 412: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var messages = PacketBody.readStrings(binaryReader);
                    var raceId = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        ChooseClanWarScreen.Instance.Oke_Dau(messages, raceId);
                    });
                    break;
                }
                // Each room number is raised by one before use, so a 0 from the server reaches
                // Battle_Tour32 as 1 and a 1 as 2. The log lines show the raised values.
                case 409: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var room1 = PacketBody.readInt(binaryReader) + 1;
                    UnityEngine.Debug.Log("ROOM1:" + room1);
                    var room2 = PacketBody.readInt(binaryReader) + 1;
                    UnityEngine.Debug.Log("ROOM2:" + room2);
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanScreenNew.Instance.Battle_Tour32(room1, room2);
                    });
                    break;
                }
                // Round result: an int array of totals, a win point, an icon id read as an int,
                // the winner's name and a string array of match lines, read in that order and
                // queued to result32. The later tour cases read their icon as a string instead.
                // The next case has this same layout and goes to result16.
                case 410: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var sumTotal = PacketBody.readInts(binaryReader);
                    for (var i = 0; i < sumTotal.Length; i++) {
                        UnityEngine.Debug.Log("FIGHTING_TOUR32_RESULT :" + sumTotal[i]);
                    }

                    var winPoint = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("FIGHTING_TOUR32_RESULT" + winPoint);
                    var idIcon = PacketBody.readInt(binaryReader);
                    var nameMemberWin = PacketBody.readString(binaryReader);
                    var messMatchs = PacketBody.readStrings(binaryReader);
                    UnityEngine.Debug.Log("messMatchs32            :" + messMatchs.Length);
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanScreenNew.Instance.result32(sumTotal, winPoint, idIcon, nameMemberWin, messMatchs);
                    });
                    break;
                }
                case 413: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var sumTotal = PacketBody.readInts(binaryReader);
                    for (var i = 0; i < sumTotal.Length; i++) {
                        UnityEngine.Debug.Log("FIGHTING_TOUR16_RESULT :" + sumTotal[i]);
                    }

                    var winPoint = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("FIGHTING_TOUR16_RESULT" + winPoint);
                    var idIcon = PacketBody.readInt(binaryReader);
                    var nameMemberWin = PacketBody.readString(binaryReader);
                    var messMatchs = PacketBody.readStrings(binaryReader);
                    UnityEngine.Debug.Log("messMatchs16            :" + messMatchs.Length);
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanScreenNew.Instance.result16(sumTotal, winPoint, idIcon, nameMemberWin, messMatchs);
                    });
                    break;
                }
                // No body; the tour 32 view opens from the queue.
                case 414: {
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanScreenNew.Instance.Tour32();
                    });
                    break;
                }
                // Any tour type other than -1 first queues ClanScreenNew.Tour2, ahead of the
                // result delegates below. -1 skips it and goes straight to the end result. Types
                // other than 1, 2 and -1 read nothing after the type.
                case 415: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var tourType = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("FIGHTING_TOUR_2:   " + tourType);
                    if (tourType != -1) {
                        ThreadControl.QueueOnMainThread(delegate() {
                            ClanScreenNew.Instance.Tour2();
                        });
                    }

                    // Type 1: a win point (logged as a time), the fighter records, then one round
                    // message. All three go to ClanScreenNew.result from the queue.
                    if (tourType == 1) {
                        UnityEngine.Debug.Log("FIGHTING_TOUR_2:   " + tourType);
                        var winPoint = PacketBody.readInt(binaryReader);
                        UnityEngine.Debug.Log("TIME   : " + winPoint);
                        var fighterItems = PacketBody.readRecords(binaryReader, typeof(ClanWarFighter));
                        var fighters = new ClanWarFighter[fighterItems.Length];
                        for (var i = 0; i < fighters.Length; i++) {
                            fighters[i] = (ClanWarFighter)fighterItems[i];
                            UnityEngine.Debug.Log("FIGHTING_TOUR_2 Fighter:" + fighters[i].name +
                                                           "  raceId:" + fighters[i].race);
                        }

                        var messRoundResult = PacketBody.readString(binaryReader);
                        UnityEngine.Debug.Log(
                            "22222222222222222222222222222222222222 " + messRoundResult);
                        ThreadControl.QueueOnMainThread(delegate() {
                            ClanScreenNew.Instance.result(winPoint, fighters, messRoundResult);
                        });
                    } else if (tourType == 2) {
                        // Type 2: fighters, two int arrays of totals, the winning race, a win
                        // point, the icon as a string, three string arrays of matches and the
                        // current clan id. They are passed to resultTour2 in that same order.
                        UnityEngine.Debug.Log("FIGHTING_TOUR_2 HHHHHHHHHHHHHHHHHHHHHHHHHHHH:   " +
                                                       tourType);
                        var fighterItems = PacketBody.readRecords(binaryReader, typeof(ClanWarFighter));
                        var fighters = new ClanWarFighter[fighterItems.Length];
                        for (var i = 0; i < fighters.Length; i++) {
                            fighters[i] = (ClanWarFighter)fighterItems[i];
                            UnityEngine.Debug.Log("FIGHTING_TOUR_2 Fighter: " + fighters[i].name +
                                                           "  raceId:" + fighters[i].race);
                        }

                        var sumTotal1 = PacketBody.readInts(binaryReader);
                        for (var i = 0; i < sumTotal1.Length; i++) {
                            UnityEngine.Debug.Log("ROUND14424234  :  " + sumTotal1[i]);
                        }

                        var sumTotal2 = PacketBody.readInts(binaryReader);
                        for (var i = 0; i < sumTotal2.Length; i++) {
                            UnityEngine.Debug.Log("ROUND1234242  :  " + sumTotal2[i]);
                        }

                        var winRace = PacketBody.readInt(binaryReader);
                        UnityEngine.Debug.Log("Win123 " + winRace);
                        var winPoint = PacketBody.readInt(binaryReader);
                        var idIcon = PacketBody.readString(binaryReader);
                        var match14 = PacketBody.readStrings(binaryReader);
                        UnityEngine.Debug.Log("match14R_2   " + match14.Length);
                        var match12 = PacketBody.readStrings(binaryReader);
                        UnityEngine.Debug.Log("match12R_2   " + match12.Length);
                        var match11 = PacketBody.readStrings(binaryReader);
                        UnityEngine.Debug.Log("match11R_2   " + match11.Length);
                        var currentClanId = PacketBody.readInt(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            ClanScreenNew.Instance.resultTour2(fighters, sumTotal1, sumTotal2, winRace, winPoint,
                                idIcon, match14, match12, match11, currentClanId);
                        });
                    } else if (tourType == -1) {
                        // Type -1 matches type 2 up to the icon. After it comes one string array
                        // of end matches where type 2 has three, then the clan id, and resultEnd
                        // receives them.
                        UnityEngine.Debug.Log("FIGHTING_TOUR_2:   " + tourType);
                        var fighterItems = PacketBody.readRecords(binaryReader, typeof(ClanWarFighter));
                        var fighters = new ClanWarFighter[fighterItems.Length];
                        for (var i = 0; i < fighters.Length; i++) {
                            fighters[i] = (ClanWarFighter)fighterItems[i];
                            UnityEngine.Debug.Log("FIGHTING_TOUR_2 Fighter: " + fighters[i].name +
                                                           "  raceId:" + fighters[i].race);
                        }

                        var sumTotal1 = PacketBody.readInts(binaryReader);
                        for (var i = 0; i < sumTotal1.Length; i++) {
                            UnityEngine.Debug.Log("ROUND14424234  :  " + sumTotal1[i]);
                        }

                        var sumTotal2 = PacketBody.readInts(binaryReader);
                        for (var i = 0; i < sumTotal2.Length; i++) {
                            UnityEngine.Debug.Log("ROUND1234242  :  " + sumTotal2[i]);
                        }

                        var winRace = PacketBody.readInt(binaryReader);
                        UnityEngine.Debug.Log("Win123 " + winRace);
                        var winPoint = PacketBody.readInt(binaryReader);
                        var idIcon = PacketBody.readString(binaryReader);
                        var matchEnds = PacketBody.readStrings(binaryReader);
                        UnityEngine.Debug.Log("matchsEnd   " + matchEnds.Length);
                        var currentClanId = PacketBody.readInt(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            ClanScreenNew.Instance.resultEnd(fighters, sumTotal1, sumTotal2, winRace, winPoint, idIcon,
                                matchEnds, currentClanId);
                        });
                    }

                    break;
                }
                // The betting result goes to successBetting from the queue.
                case 416: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var resultBetting = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("successBettingsuccessBetting  " + resultBetting);
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanScreenNew.Instance.successBetting(resultBetting);
                    });
                    break;
                }
                // Same shape as tour type 2 without the fighters and the clan id: two total
                // arrays, the winning race, a win point, the icon string and three string arrays.
                // isTour3 takes the icon last, after the three arrays, although it was read before
                // them.
                case 417: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var sumTotal1 = PacketBody.readInts(binaryReader);
                    for (var i = 0; i < sumTotal1.Length; i++) {
                        UnityEngine.Debug.Log("ROUND14 GGGG :  " + sumTotal1[i]);
                    }

                    var sumTotal2 = PacketBody.readInts(binaryReader);
                    for (var i = 0; i < sumTotal2.Length; i++) {
                        UnityEngine.Debug.Log("ROUND12 GGGG :  " + sumTotal2[i]);
                    }

                    var winRace = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("winR :  " + winRace);
                    var winPoint = PacketBody.readInt(binaryReader);
                    var idIcon = PacketBody.readString(binaryReader);
                    var match14 = PacketBody.readStrings(binaryReader);
                    UnityEngine.Debug.Log("match14R   " + match14.Length);
                    var match12 = PacketBody.readStrings(binaryReader);
                    UnityEngine.Debug.Log("match12R   " + match12.Length);
                    var match11 = PacketBody.readStrings(binaryReader);
                    UnityEngine.Debug.Log("match11R   " + match11.Length);
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanScreenNew.Instance.isTour3(sumTotal1, sumTotal2, winRace, winPoint, match14, match12,
                            match11, idIcon);
                    });
                    break;
                }
                // A replay for an arena or the clan war: an int, then a match marked
                // WarScreen.REPLAY when present. The current screen decides who opens it: the free
                // arena, the arena champion or the clan war screen. On any other screen the match
                // is still stored in ClientState, but nothing is shown.
                case 418: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var replayValue = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log(replayValue + "????????????????????????");
                    ClientState.match = (MatchData)PacketBody.read(binaryReader, typeof(MatchData));
                    if (ClientState.match != null) {
                        ClientState.match.type = WarScreen.REPLAY;
                    }

                    if (LockScene.currentScreen.Equals("FreeArenaScreen")) {
                        FreeArenaScreenScript.Instance.ShowNextScreenReplay(replayValue);
                    } else if (LockScene.currentScreen.Equals("FreeArenaChampionScreen")) {
                        FreeArenaChampionScript.Instance.ShowNextScreenReplay(replayValue);
                    } else if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowNextScreenReplay(replayValue);
                    }

                    break;
                }
                // Any exception while reading the time is swallowed, so a short body has no
                // effect. The time is queued to the main menu only if it is the current screen
                // when the packet is handled.
                case 420: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    try {
                        var timeTakePlace = PacketBody.readInt(binaryReader);
                        UnityEngine.Debug.Log("timeTakePlace:" + timeTakePlace);
                        if (LockScene.currentScreen.Equals("MainMenuScreen")) {
                            ThreadControl.QueueOnMainThread(delegate() {
                                MainMenuScreen.Instance.ShowTime(timeTakePlace);
                            });
                        }
                    } catch (Exception) {
                    }

                    break;
                }
                // Accepted and ignored, like 70 further down.
                case 54:
                case 55:
                    break;
                // The balance record replaces ClientState.balance as a whole object (null if its
                // flag is false), and the shop screen refreshes from the queue.
                case 59: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    ClientState.balance = (Balance)PacketBody.read(binaryReader, typeof(Balance));
                    UnityEngine.Debug.Log("get balance");
                    ThreadControl.QueueOnMainThread(delegate() {
                        ShopItemScreen.Instance.getBalance();
                    });
                    break;
                }
                // Energy, its maximum and its timer, read in that order and set on EnergyCount
                // directly.
                case 60: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var energy = PacketBody.readInt(binaryReader);
                    var maxEnergy = PacketBody.readInt(binaryReader);
                    var energyTime = PacketBody.readInt(binaryReader);
                    EnergyCount.Instance.setEnergy(energy, maxEnergy, energyTime);
                    break;
                }
                // Activity points, the quest records, then a separate int that is written to the
                // log, then a reward int array with its own count. The quests go on as a list and
                // the rewards as the array, from the queue.
                case 62: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var activityPoint = PacketBody.readInt(binaryReader);
                    var questItems = PacketBody.readRecords(binaryReader, typeof(Quest));
                    UnityEngine.Debug.Log("activitypoint = " + activityPoint +
                                                   ", get list quest length = " + questItems.Length);
                    var quests = new Quest[questItems.Length];
                    for (var i = 0; i < quests.Length; i++) {
                        quests[i] = (Quest)questItems[i];
                    }

                    var rewardCount = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("list reward : " + rewardCount);
                    var rewards = PacketBody.readInts(binaryReader);

                    ThreadControl.QueueOnMainThread(delegate() {
                        QuestScreenScript.Instance.receiveQuestList(activityPoint, quests.ToList(), rewards);
                    });
                    break;
                }
                // The reward is kept as a plain object, so a null from a false flag is passed to
                // the quest screen as it is; the log line prints whether it is null.
                case 65: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var questReward = PacketBody.read(binaryReader, typeof(QuestReward));
                    UnityEngine.Debug.Log(questReward == null);
                    ThreadControl.QueueOnMainThread(delegate() {
                        QuestScreenScript.Instance.receiveQuestReward(questReward);
                    });
                    break;
                }
                // Activity points for receiveQuestSuccess, from the queue.
                case 66: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var activityPoint = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        QuestScreenScript.Instance.receiveQuestSuccess(activityPoint);
                    });
                    break;
                }
                // Upgrade screen data, led by an info type. Type 1 brings item records, three
                // material counts and one more int; types 2 and 3 bring a single int each. Any
                // other type reads nothing more.
                case 700: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var infoType = PacketBody.readInt(binaryReader);
                    if (infoType == 1) {
                        var itemList = PacketBody.readRecords(binaryReader, typeof(HeroItem));
                        var items = new HeroItem[itemList.Length];
                        for (var i = 0; i < itemList.Length; i++) {
                            items[i] = (HeroItem)itemList[i];
                        }

                        // The three material ints are keyed 0, 1 and 2 in the order they are read.
                        var materials = new System.Collections.Generic.Dictionary<int, int>();
                        var material0 = PacketBody.readInt(binaryReader);
                        materials.Add(0, material0);
                        var material1 = PacketBody.readInt(binaryReader);
                        materials.Add(1, material1);
                        var material2 = PacketBody.readInt(binaryReader);
                        materials.Add(2, material2);
                        var itemValue = PacketBody.readInt(binaryReader);
                        UpgradeItemScreen.Instance.ShowListAllItem(items.ToList(), materials, itemValue);
                        // This break, and the one in the type 2 block, leaves the whole case,
                        // which is how the later type tests are skipped.
                        break;
                    }

                    if (infoType == 2) {
                        var nguyenThach = PacketBody.readInt(binaryReader);
                        UpgradeItemScreen.Instance.ShowNguyenThach(nguyenThach);
                        break;
                    }

                    if (infoType == 3) {
                        var dungHopKhoang = PacketBody.readInt(binaryReader);
                        UpgradeItemScreen.Instance.ShowDungHopKhoang(dungHopKhoang);
                    }

                    break;
                }
                // The upgrade and create results from here to 707 each pass one int to the
                // matching UpgradeItemScreen method, called directly.
                case 701: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var upgradeResult = PacketBody.readInt(binaryReader);
                    UpgradeItemScreen.Instance.UpgradeItemSuccess(upgradeResult);
                    break;
                }
                case 702: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var upgradeResult = PacketBody.readInt(binaryReader);
                    UpgradeItemScreen.Instance.UpgradeCardSuccess(upgradeResult);
                    break;
                }
                case 703: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var createResult = PacketBody.readInt(binaryReader);
                    UpgradeItemScreen.Instance.CreateCardSuccess(createResult);
                    break;
                }
                case 707: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var upgradeResult = PacketBody.readInt(binaryReader);
                    UpgradeItemScreen.Instance.UpgradeGodSuccess(upgradeResult);
                    break;
                }
                // The inventory list body is passed on only while InventorScreen is current;
                // otherwise it is dropped.
                case 600: {
                    if (LockScene.currentScreen.Equals("InventorScreen")) {
                        InventorScreenScript.Instance.inventor_List(pack.getBody());
                    }

                    break;
                }
                // A result of 1 is followed by the changed item records, which are queued to
                // Inventory_Use_Equipment_Resutl. Any other result reads nothing more and queues a
                // short notice instead. Entries can be null, so each log line is guarded. The
                // split and join answers below follow the same pattern and feed the same method.
                case 603: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var useResult = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("INVENTORY_USE_EQUIPMENT CheckSUccess:" + useResult);
                    if (useResult == 1) {
                        var equipmentItems = PacketBody.readRecords(binaryReader, typeof(HeroItem));
                        var equipments = new HeroItem[equipmentItems.Length];
                        UnityEngine.Debug.Log(" Lenght       :" + equipmentItems.Length);
                        for (var i = 0; i < equipments.Length; i++) {
                            equipments[i] = (HeroItem)equipmentItems[i];
                            if (equipmentItems[i] != null) {
                                UnityEngine.Debug.Log("INVENTORY_USE_EQUIPMENT:" + equipments[i].inventoryId +
                                                               "  level:" + equipments[i].level + " amount:" +
                                                               equipments[i].amount);
                            }
                        }

                        ThreadControl.QueueOnMainThread(delegate() {
                            InventorScreenScript.Instance.Inventory_Use_Equipment_Resutl(equipments);
                        });
                        break;
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
                        ThongBao.Instance.ShowInfo("USE_EQUIPMENT:");
                    });
                    break;
                }
                case 602: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var splitResult = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("INVENTORY_ITEM_SPLIT CheckSUccess:" + splitResult);
                    if (splitResult == 1) {
                        var equipmentItems = PacketBody.readRecords(binaryReader, typeof(HeroItem));
                        var equipments = new HeroItem[equipmentItems.Length];
                        UnityEngine.Debug.Log(" Lenght       :" + equipmentItems.Length);
                        for (var i = 0; i < equipments.Length; i++) {
                            equipments[i] = (HeroItem)equipmentItems[i];
                            if (equipments[i] != null) {
                                UnityEngine.Debug.Log("INVENTORY_USE_EQUIPMENT:" + equipments[i].inventoryId +
                                                               "  level:" + equipments[i].level + " amount:" +
                                                               equipments[i].amount);
                            }
                        }

                        ThreadControl.QueueOnMainThread(delegate() {
                            InventorScreenScript.Instance.Inventory_Use_Equipment_Resutl(equipments);
                        });
                        break;
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
                        ThongBao.Instance.ShowInfo("ITEM_SPLIT:");
                    });
                    break;
                }
                case 601: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var joinResult = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("INVENTORY_ITEM_JOIN CheckSUccess:" + joinResult);
                    if (joinResult == 1) {
                        var equipmentItems = PacketBody.readRecords(binaryReader, typeof(HeroItem));
                        var equipments = new HeroItem[equipmentItems.Length];
                        UnityEngine.Debug.Log(" Lenght       :" + equipmentItems.Length);
                        for (var i = 0; i < equipments.Length; i++) {
                            equipments[i] = (HeroItem)equipmentItems[i];
                            if (equipments[i] != null) {
                                UnityEngine.Debug.Log("INVENTORY_USE_EQUIPMENT:" + equipments[i].inventoryId +
                                                               "  level:" + equipments[i].level + " amount:" +
                                                               equipments[i].amount);
                            }
                        }

                        ThreadControl.QueueOnMainThread(delegate() {
                            InventorScreenScript.Instance.Inventory_Use_Equipment_Resutl(equipments);
                        });
                        break;
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
                        ThongBao.Instance.ShowInfo("ITEM_JOIN:");
                    });
                    break;
                }
                // The box, piece, pack, explode, remove and delete answers that follow pass the
                // raw body to InventorScreenScript directly, without checking the current screen.
                case 604: {
                    InventorScreenScript.Instance.OpenBoxSuccess(pack.getBody());
                    break;
                }
                case 611: {
                    InventorScreenScript.Instance.PieceCardSuccess(pack.getBody());
                    break;
                }
                case 607: {
                    InventorScreenScript.Instance.OpenNewBoxSuccess(pack.getBody());
                    break;
                }
                case 605: {
                    InventorScreenScript.Instance.Inventory_Open_Pack_Card(pack.getBody());
                    break;
                }
                case 606: {
                    InventorScreenScript.Instance.Inventory_Explode_Equipment(pack.getBody());
                    break;
                }
                case 608: {
                    InventorScreenScript.Instance.Inventory_Equipment_Remove(pack.getBody());
                    break;
                }
                case 609: {
                    InventorScreenScript.Instance.Inventory_Item_Delete(pack.getBody());
                    break;
                }
                // Equipment info is routed by screen, to the inventory or the upgrade screen, and
                // dropped on any other.
                case 610: {
                    if (LockScene.currentScreen.Equals("InventorScreen")) {
                        InventorScreenScript.Instance.Inventory_Equipment_Info(pack.getBody());
                    } else if (LockScene.currentScreen.Equals("UpgradeItemScreen")) {
                        UpgradeItemScreen.Instance.Inventory_Equipment_Info(pack.getBody());
                    }

                    break;
                }
                // Level reward records, then the current level, exp and crystal. A failure while
                // reading is logged as an error, and nothing is queued for the award screen.
                case 800: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);

                    try {
                        var rewardInfos = PacketBody.readRecords(binaryReader, typeof(LevelReward));
                        var currentLevel = PacketBody.readInt(binaryReader);
                        var currentExp = PacketBody.readInt(binaryReader);
                        var currentCrystal = PacketBody.readInt(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            AwardScreen.Instance.ReciveListGiftAward(rewardInfos, currentLevel, currentExp, currentCrystal);
                        });
                    } catch (Exception exception) {
                        UnityEngine.Debug.LogError(exception.ToString());
                    }

                    break;
                }
                // The login value goes to GiftCode.DangNhapSuccess from the queue.
                case 802: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var winLogin = PacketBody.readInt(binaryReader);

                    ThreadControl.QueueOnMainThread(delegate() {
                        GiftCode.Instance.DangNhapSuccess(winLogin);
                    });
                    break;
                }
                // Top-up gift records and a score. As with the level rewards, a read failure is
                // only logged.
                case 803: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);

                    try {
                        var giftCodeInfos = PacketBody.readRecords(binaryReader, typeof(TopUpGift));
                        var score = PacketBody.readInt(binaryReader);

                        ThreadControl.QueueOnMainThread(delegate() {
                            AwardNapThe.Instance.ReciveListGiftCode(giftCodeInfos, score);
                        });
                    } catch (Exception exception) {
                        UnityEngine.Debug.LogError(exception.ToString());
                    }

                    break;
                }
                case 805: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var total = PacketBody.readInt(binaryReader);

                    ThreadControl.QueueOnMainThread(delegate() {
                        GiftCode.Instance.GetTotalSuccess(total);
                    });

                    break;
                }
                // Card type 1 brings Card records and 2 brings SkillCard records. Any other type
                // reads nothing more and passes null with its type to setCardAfterBuy.
                case 207: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var cardType = PacketBody.readInt(binaryReader);
                    IRecord[] cards = null;
                    if (cardType == 1) {
                        cards = PacketBody.readRecords(binaryReader, typeof(Card));
                    } else if (cardType == 2) {
                        cards = PacketBody.readRecords(binaryReader, typeof(SkillCard));
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
                        ShopItemScreen.Instance.setCardAfterBuy(cardType, cards);
                    });
                    break;
                }
                // Tower data in read order: current level, max level, daily reward, reward index,
                // ticket count, two image int arrays, last pass time and a level. ShowTower takes
                // the two arrays before the ticket count. The final level goes only to
                // AssassinScreen.showPass, together with the last pass time, and both screens are
                // updated in one delegate.
                case 850: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var currentLevel = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("TOWER_MAIN AUTO" + currentLevel);
                    var maxLevel = PacketBody.readInt(binaryReader);
                    var dailyReward = PacketBody.readInt(binaryReader);
                    var rewardIndex = PacketBody.readInt(binaryReader);
                    var ticketCurrent = PacketBody.readInt(binaryReader);
                    var imageW1 = PacketBody.readInts(binaryReader);
                    var imageW2 = PacketBody.readInts(binaryReader);
                    var lastTimePass = PacketBody.readInt(binaryReader);
                    var level = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        TowerMainScreen.Instance.ShowTower(currentLevel, maxLevel, dailyReward, rewardIndex, imageW1,
                            imageW2, ticketCurrent, lastTimePass);
                        AssassinScreen.Instance.showPass(lastTimePass, level);
                    });
                    break;
                }
                // Only the current level, for the tower screen.
                case 851: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var currentLevel = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        TowerMainScreen.Instance.ShowTowerCurrentLevel(currentLevel);
                    });
                    break;
                }
                // Two sort strings, god first and spell second.
                case 852: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var sortGod = PacketBody.readString(binaryReader);
                    var sortSpell = PacketBody.readString(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        TowerMainScreen.Instance.TowerSort(sortGod, sortSpell);
                    });
                    break;
                }
                // No body; the recruit screen refreshes its time.
                case 853: {
                    ThreadControl.QueueOnMainThread(delegate() {
                        TowerRecruitScreen.Instance.UpdateTime();
                    });
                    break;
                }
                // Tower shop records are copied to a typed array for AssassinScreen.initListShop.
                case 854: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var shopItems = PacketBody.readRecords(binaryReader, typeof(TowerShopItem));
                    var items = new TowerShopItem[shopItems.Length];
                    for (var i = 0; i < items.Length; i++) {
                        items[i] = (TowerShopItem)shopItems[i];
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
                        AssassinScreen.Instance.initListShop(items);
                    });
                    break;
                }
                // A soul count, the recruitable hero records, then an int array of what was
                // already received, each logged. ShowHero receives the heroes first, although they
                // were read second.
                case 855: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    UnityEngine.Debug.Log("AAAAAAAABBBBBBBBBBBBBBBBBBBBBBBBBbb");
                    var soulCount = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("BBBBBBBB So Hon tuong:" + soulCount);
                    var heroItems = PacketBody.readRecords(binaryReader, typeof(TowerHero));
                    UnityEngine.Debug.Log("AAAAAAAA So luong:" + heroItems.Length);
                    var received = PacketBody.readInts(binaryReader);
                    UnityEngine.Debug.Log("Da Nhan bao nhieu :" + received.Length);
                    for (var i = 0; i < received.Length; i++) {
                        UnityEngine.Debug.Log("Da Nhan:" + received[i]);
                    }

                    var heroes = new TowerHero[heroItems.Length];
                    for (var i = 0; i < heroes.Length; i++) {
                        heroes[i] = (TowerHero)heroItems[i];
                        UnityEngine.Debug.Log("TowerRecruit: " + heroes[i].cardId + " Sohonthe:" +
                                                       heroes[i].number_recruits);
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
                        TowerRecruitScreen.Instance.ShowHero(heroes, soulCount, received);
                    });
                    break;
                }
                // The level updates two screens in one delegate: the room tower screen and the
                // assassin screen.
                case 856: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var currentLevel = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        RoomTowerScreen.Instance.towerShowItem(currentLevel);
                        AssassinScreen.Instance.towerKilled(currentLevel);
                    });
                    break;
                }
                // The single level int is passed to showPass for both of its parameters, before
                // the ticket success popup is shown.
                case 857: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var level = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("TOWER_PASSTOWER_PASSTOWER_PASS:" + level);
                    ThreadControl.QueueOnMainThread(delegate() {
                        AssassinScreen.Instance.showPass(level, level);
                        LockScene.Instance.ShowPopupBuyTickerSuccess();
                    });
                    break;
                }
                // The ticket answer body goes raw to AssassinScreen.
                case 858: {
                    AssassinScreen.Instance.TowerBuyTicket(pack.getBody());
                    break;
                }
                // One new card record and an int. ClientState.add wraps the card in a one-element
                // array and appends it to ClientState.cards; a record whose flag was false appends
                // null.
                case 1009: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var card = (Card)PacketBody.read(binaryReader, typeof(Card));
                    var cardValue = PacketBody.readInt(binaryReader);
                    ClientState.add(card, cardValue);
                    break;
                }
                // Several new cards at once. Each card's base is looked up in
                // ClientState.cardBases by baseId, and bases of 3 stars or fewer are skipped for
                // sharing. Higher ones are collected in FbShareCard.lshareCards on the inventory,
                // login and shop screens. On any other screen they are offered for sharing at
                // once, with a running count.
                case 1011: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var cardItems = PacketBody.readRecords(binaryReader, typeof(Card));
                    var cards = new Card[cardItems.Length];
                    UnityEngine.Debug.Log(" Lenght       :" + cardItems.Length);
                    var shareCount = 0;
                    for (var i = 0; i < cardItems.Length; i++) {
                        cards[i] = (Card)cardItems[i];
                        var cardSheet = ClientState.getCardBase(cards[i].baseId);
                        if (cardSheet.star <= 3) {
                            continue;
                        }

                        if (LockScene.currentScreen.Equals("InventorScreen") || LockScene.currentScreen.Equals("LoginScreen")) {
                            FbShareCard.lshareCards.Add(cards[i]);
                            continue;
                        }

                        if (LockScene.currentScreen.Equals("ShopItemScreen")) {
                            FbShareCard.lshareCards.Add(cards[i]);
                            continue;
                        }

                        // The count rises only for cards offered here. With three 4-star cards
                        // arriving on the main menu, the calls get 1, 2 and 3; cards collected for
                        // later do not advance it.
                        shareCount += 1;
                        LockScene.Instance.showFbCardShare(cards[i].id, cardSheet.id, false, shareCount);
                    }

                    // The int after the card array can only be read after the loop, because it
                    // sits behind the records. All cards are then appended, including those
                    // skipped for sharing.
                    var cardValue = PacketBody.readInt(binaryReader);
                    ClientState.add(cards, cardValue);
                    break;
                }
                // One card id and two ints. The id is wrapped in an array, and every card in
                // ClientState.cards with that id is removed, so all duplicates of the id go. The
                // next case removes a whole int array of ids the same way.
                case 1012: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var cardId = PacketBody.readInt(binaryReader);
                    var cardValue = PacketBody.readInt(binaryReader);
                    var extraValue = PacketBody.readInt(binaryReader);
                    ClientState.removeCards(cardId, cardValue, extraValue);
                    break;
                }
                case 1031: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var cardIds = PacketBody.readInts(binaryReader);
                    var cardValue = PacketBody.readInt(binaryReader);
                    var extraValue = PacketBody.readInt(binaryReader);
                    ClientState.removeCards(cardIds, cardValue, extraValue);
                    break;
                }
                case 1013: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var card = (Card)PacketBody.read(binaryReader, typeof(Card));
                    var cardValue = PacketBody.readInt(binaryReader);
                    ClientState.add(card, cardValue);
                    break;
                }
                // The skill cards mirror the card cases: one record or an array is added to
                // ClientState.skills, and one id or an id array is removed, taking out every
                // matching entry.
                case 1016: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var skill = (SkillCard)PacketBody.read(binaryReader, typeof(SkillCard));
                    var skillValue = PacketBody.readInt(binaryReader);
                    ClientState.add(skill, skillValue);
                    break;
                }
                case 1017: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var skillItems = PacketBody.readRecords(binaryReader, typeof(SkillCard));
                    var skills = new SkillCard[skillItems.Length];
                    UnityEngine.Debug.Log(" Lenght       :" + skillItems.Length);
                    for (var i = 0; i < skillItems.Length; i++) {
                        skills[i] = (SkillCard)skillItems[i];
                    }

                    var skillValue = PacketBody.readInt(binaryReader);
                    ClientState.add(skills, skillValue);
                    break;
                }
                case 1018: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var skillId = PacketBody.readInt(binaryReader);
                    var skillValue = PacketBody.readInt(binaryReader);
                    var extraValue = PacketBody.readInt(binaryReader);
                    ClientState.removeSkills(skillId, skillValue, extraValue);
                    break;
                }
                case 1032: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var skillIds = PacketBody.readInts(binaryReader);
                    var skillValue = PacketBody.readInt(binaryReader);
                    var extraValue = PacketBody.readInt(binaryReader);
                    ClientState.removeSkills(skillIds, skillValue, extraValue);
                    break;
                }
                case 1019: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var skill = (SkillCard)PacketBody.read(binaryReader, typeof(SkillCard));
                    var skillValue = PacketBody.readInt(binaryReader);
                    ClientState.add(skill, skillValue);
                    break;
                }
                // The current room id for the tower room screen, from the queue.
                case 750: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var currentRoomId = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        RoomTowerScreen.Instance.showCurrentRoom(currentRoomId);
                    });
                    break;
                }
                // A chat line: room id, text, sender name, an int and an icon. The line is stored
                // under the room whose id matches, tested global first, then private, then race. A
                // line for any other room, including the one kept in roomLienDau, is dropped. All
                // ids start at 0 until the room packet below sets them, so before that a line for
                // room 0 lands in the global log.
                case 751: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var roomId = PacketBody.readInt(binaryReader);
                    var message = PacketBody.readString(binaryReader);
                    var senderName = PacketBody.readString(binaryReader);
                    var senderValue = PacketBody.readInt(binaryReader);
                    var senderIcon = PacketBody.readString(binaryReader);
                    var nickName = senderName;

                    var log = new ChatLine();
                    log.message = message;
                    log.nickName = nickName;
                    log.icon = senderIcon;

                    if (roomId == MessageLogs.roomGlobalId) {
                        MessageLogs.logGlobals.Add(log);
                    } else if (roomId == MessageLogs.roomPrivateId) {
                        MessageLogs.logPrivates.Add(log);
                    } else if (roomId == MessageLogs.roomRaceId) {
                        MessageLogs.logRaces.Add(log);
                    }

                    // An empty delegate is queued; nothing runs for it.
                    ThreadControl.QueueOnMainThread(delegate() { });
                    break;
                }
                // A room's backlog: its kind, its id, then ChatLine records. Kind 1 records the id
                // as the global room and appends the lines, kind 3 does the same for private and
                // kind 4 for race. Kind 2 only records the id in roomLienDau and drops the lines.
                // Lines are appended, not replaced, so the same backlog sent again adds its lines
                // again.
                case 752: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var roomKind = PacketBody.readInt(binaryReader);
                    var roomId = PacketBody.readInt(binaryReader);
                    var logItems = PacketBody.readRecords(binaryReader, typeof(ChatLine));
                    var logs = new ChatLine[logItems.Length];
                    for (var i = 0; i < logs.Length; i++) {
                        logs[i] = (ChatLine)logItems[i];
                    }

                    if (roomKind == 1) {
                        MessageLogs.roomGlobalId = roomId;
                        MessageLogs.logGlobals.AddRange(logs);
                    } else if (roomKind == 3) {
                        MessageLogs.roomPrivateId = roomId;
                        MessageLogs.logPrivates.AddRange(logs);
                    } else if (roomKind == 4) {
                        MessageLogs.roomRaceId = roomId;
                        MessageLogs.logRaces.AddRange(logs);
                    } else if (roomKind == 2) {
                        MessageLogs.roomLienDau = roomId;
                    }

                    ThreadControl.QueueOnMainThread(delegate() { });
                    break;
                }
                // The whole body is one array of HeroData records, passed uncast as IRecord[] to
                // TestDeck.
                case 10000: {
                    var heroes = PacketBody.readRecords(pack.getBody(), typeof(HeroData));
                    TestDeck.Instance.getListHeroTest(heroes);
                    break;
                }
                // A test match replaces ClientState.match and is marked WarScreen.TEST before
                // TestDeck starts it.
                case 10002: {
                    ClientState.match = (MatchData)PacketBody.read(pack.getBody(), typeof(MatchData));
                    ClientState.match.type = WarScreen.TEST;
                    TestDeck.Instance.goToTestMatch();
                    break;
                }
                // The lucky box and event packets pass their raw bodies to MainMenuScreen
                // directly.
                case 256: {
                    MainMenuScreen.Instance.receiveEventBoxLuckyShow(pack.getBody());
                    break;
                }
                case 257: {
                    MainMenuScreen.Instance.receiveEventBoxLuckySubmit(pack.getBody());
                    break;
                }
                // Gold, then rank records, for the system rank screen from the queue.
                case 252: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var gold = PacketBody.readInt(binaryReader);
                    var ranks = PacketBody.readRecords(binaryReader, typeof(SystemRankLine));
                    ThreadControl.QueueOnMainThread(delegate() {
                        SystemRankScreen.Instance.reciveInfoRank(gold, ranks);
                    });
                    break;
                }
                case 253: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var gold = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        SystemRankScreen.Instance.reciveGoldUpdateBoss(gold);
                    });
                    break;
                }
                // Boss hp, the sender's icon, a rank, the max hp and an attack count, read and
                // passed in that order.
                case 254: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var hp = PacketBody.readInt(binaryReader);
                    var iconSender = PacketBody.readString(binaryReader);
                    var rank = PacketBody.readInt(binaryReader);
                    var hpMax = PacketBody.readInt(binaryReader);
                    var numAttack = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        SystemRankScreen.Instance.reciveBossHPUpdate(hp, iconSender, rank, hpMax, numAttack);
                    });
                    break;
                }
                case 255: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var goldAdd = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        SystemRankScreen.Instance.reciveGoldUpdate(goldAdd);
                    });
                    break;
                }
                // Announcement records stay IRecord[] and are passed from the queue.
                case 250: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var announcements = PacketBody.readRecords(binaryReader, typeof(Announcement));
                    ThreadControl.QueueOnMainThread(delegate() {
                        SystemRankScreen.Instance.reciveListAnnouncement(announcements);
                    });
                    break;
                }
                case 251: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var currentPosition = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        SystemRankScreen.Instance.reciveScrollTop(currentPosition);
                    });
                    break;
                }
                case 258: {
                    MainMenuScreen.Instance.receiveEventBoxLuckyRank(pack.getBody());
                    break;
                }
                // The rank screen packets pass raw bodies. The change-info and buy-count ones are
                // passed only while RankScreen is current, and the challenge buy count only on
                // ThachDau2Screen.
                case 502: {
                    RankScreenScript.Instance.receiveRankList(pack.getBody());
                    break;
                }
                case 503: {
                    RankScreenScript.Instance.receiveRankMatch(pack.getBody());
                    break;
                }
                case 504: {
                    RankScreenScript.Instance.receiveRankGift(pack.getBody());
                    break;
                }
                case 505: {
                    if (LockScene.currentScreen.Equals("RankScreen")) {
                        RankScreenScript.Instance.receiveRankChangeInfo(pack.getBody());
                    }

                    break;
                }
                case 507: {
                    if (LockScene.currentScreen.Equals("RankScreen")) {
                        RankScreenScript.Instance.receiveRankBuyCount(pack.getBody());
                    }

                    break;
                }
                case 508: {
                    if (LockScene.currentScreen.Equals("ThachDau2Screen")) {
                        ThachDau2Screen.Instance.receiveChallengeBuyCount(pack.getBody());
                    }

                    break;
                }
                case 259: {
                    MainMenuScreen.Instance.receiveEventLuckyBuy(pack.getBody());
                    break;
                }
                // The stock and the required amount, both ints, for the upgrade screen; the next
                // case has the same shape.
                case 705: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var nguyenThach = PacketBody.readInt(binaryReader);
                    var required = PacketBody.readInt(binaryReader);
                    UpgradeItemScreen.Instance.ShowNguyenThachToUpgrade(nguyenThach, required);
                    break;
                }
                case 710: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var dungHopKhoang = PacketBody.readInt(binaryReader);
                    var required = PacketBody.readInt(binaryReader);
                    UpgradeItemScreen.Instance.ShowDungHopKhoangToUpgrade(dungHopKhoang, required);
                    break;
                }
                // Deck and god results from the edit deck screen, each a single int passed
                // directly.
                case 706: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var processResult = PacketBody.readInt(binaryReader);
                    EditDeckScreen.Instance.TeCardProcessContinues(processResult);
                    break;
                }
                case 709: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var destroyResult = PacketBody.readInt(binaryReader);
                    EditDeckScreen.Instance.ShowDestroyGodSuccess(destroyResult);
                    break;
                }
                // Mine records and four ints for WarAssetScreen.UpdateInfos, which the single-mine
                // case below also calls with one record.
                case 2000: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var mineItems = PacketBody.readRecords(binaryReader, typeof(Mine));
                    UnityEngine.Debug.Log("get list mineInfo " + mineItems.Length);
                    var mines = new Mine[mineItems.Length];
                    for (var i = 0; i < mineItems.Length; i++) {
                        mines[i] = (Mine)mineItems[i];
                    }

                    var mineValue1 = PacketBody.readInt(binaryReader);
                    var mineValue2 = PacketBody.readInt(binaryReader);
                    var mineValue3 = PacketBody.readInt(binaryReader);
                    var mineValue4 = PacketBody.readInt(binaryReader);
                    WarAssetScreen.Instance.UpdateInfos(mines, mineValue1, mineValue2, mineValue3, mineValue4);
                    break;
                }
                // Replays of the asset war carry no leading int, only the match, which is marked
                // REPLAY when present; the next case is identical.
                case 2002: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    ClientState.match = (MatchData)PacketBody.read(binaryReader, typeof(MatchData));
                    if (ClientState.match != null) {
                        ClientState.match.type = WarScreen.REPLAY;
                    }

                    WarAssetScreen.Instance.ShowNextScreenReplay();
                    break;
                }
                case 2003: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    ClientState.match = (MatchData)PacketBody.read(binaryReader, typeof(MatchData));
                    if (ClientState.match != null) {
                        ClientState.match.type = WarScreen.REPLAY;
                    }

                    WarAssetScreen.Instance.ShowNextScreenReplay();
                    break;
                }
                // A single mine updates the asset screen only while it is current; otherwise the
                // record is dropped.
                case 2001: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var mine = (Mine)PacketBody.read(binaryReader, typeof(Mine));
                    if (LockScene.currentScreen.Equals("WarAssetScreen")) {
                        WarAssetScreen.Instance.UpdateInfos(mine);
                    }

                    break;
                }
                // The money int goes to ChangeMineSuccess from the queue.
                case 2006: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var money = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarAssetScreen.Instance.ChangeMineSuccess(money);
                    });
                    break;
                }
                // Boss info: five ints, a string and two more ints, passed to getBossInfo in the
                // order read and called directly.
                case 650: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var bossValue1 = PacketBody.readInt(binaryReader);
                    var bossValue2 = PacketBody.readInt(binaryReader);
                    var bossValue3 = PacketBody.readInt(binaryReader);
                    var bossValue4 = PacketBody.readInt(binaryReader);
                    var bossValue5 = PacketBody.readInt(binaryReader);
                    var bossText = PacketBody.readString(binaryReader);
                    var bossValue6 = PacketBody.readInt(binaryReader);
                    var bossValue7 = PacketBody.readInt(binaryReader);
                    DemonScreen.Instance.getBossInfo(bossValue1, bossValue2, bossValue3, bossValue4, bossValue5,
                        bossText, bossValue6, bossValue7);
                    break;
                }
                // The boss hp is written to ClientState.bossHp at once, and only the attack value
                // goes with the queued update.
                case 651: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var bossHp = PacketBody.readInt(binaryReader);
                    var attack = PacketBody.readInt(binaryReader);
                    ClientState.bossHp = bossHp;
                    ThreadControl.QueueOnMainThread(delegate() {
                        DemonScreen.Instance.updateHpBossAndHpUser(attack);
                    });
                    break;
                }
                // Three fight ints, passed directly to DemonScreen.fighting.
                case 652: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var fightValue1 = PacketBody.readInt(binaryReader);
                    var fightValue2 = PacketBody.readInt(binaryReader);
                    var fightValue3 = PacketBody.readInt(binaryReader);
                    DemonScreen.Instance.fighting(fightValue1, fightValue2, fightValue3);
                    break;
                }
                case 653: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var hoi = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("hihohohohihi-----" + hoi);
                    ThreadControl.QueueOnMainThread(delegate() {
                        DemonScreen.Instance.showHoi(hoi);
                    });
                    break;
                }
                case 655: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var refreshValue = PacketBody.readInt(binaryReader);
                    DemonScreen.Instance.getRefresh(refreshValue);
                    break;
                }
                // A boss match: the match record, then exp, silver and soul stored in ClientState,
                // then the demon screen enters the match. If anything throws, the exception is
                // logged, and fields set before it keep their new values.
                case 656: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);

                    try {
                        ClientState.match = (MatchData)PacketBody.read(binaryReader, typeof(MatchData));
                        ClientState.bossExp = PacketBody.readInt(binaryReader);
                        ClientState.bossSilver = PacketBody.readInt(binaryReader);
                        ClientState.bossSoul = PacketBody.readInt(binaryReader);
                        DemonScreen.Instance.goToMatch();
                    } catch (Exception exception) {
                        UnityEngine.Debug.LogException(exception);
                    }

                    break;
                }
                // Rank names, then three ints, for DemonScreen.showRank.
                case 657: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var rankNames = PacketBody.readStrings(binaryReader);
                    var rankValue1 = PacketBody.readInt(binaryReader);
                    var rankValue2 = PacketBody.readInt(binaryReader);
                    var rankValue3 = PacketBody.readInt(binaryReader);
                    DemonScreen.Instance.showRank(rankNames, rankValue1, rankValue2, rankValue3);
                    break;
                }
                // Two gift lists of different record types, read back to back.
                case 658: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var giftItems1 = PacketBody.readRecords(binaryReader, typeof(DemonGift));
                    var giftItems2 = PacketBody.readRecords(binaryReader, typeof(DemonTopGift));
                    DemonScreen.Instance.showGift(giftItems1, giftItems2);
                    break;
                }
                // Friend lists all come as string arrays. 900 and 909 both call getListFriend, 901
                // calls the search list and 910 the find list, and the request lists go to their
                // own methods.
                case 900: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var friends = PacketBody.readStrings(binaryReader);
                    FriendScreen.Instance.getListFriend(friends);
                    break;
                }
                case 901: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var friends = PacketBody.readStrings(binaryReader);
                    FriendScreen.Instance.getListFriendSearch(friends);
                    break;
                }
                // The single-result friend answers each pass one int directly to FriendScreen.
                case 903: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var sendResult = PacketBody.readInt(binaryReader);
                    FriendScreen.Instance.sendEnergySuccess(sendResult);
                    break;
                }
                case 904: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var receiveResult = PacketBody.readInt(binaryReader);
                    FriendScreen.Instance.receiveEnergySuccess(receiveResult);
                    break;
                }
                case 906: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var requests = PacketBody.readStrings(binaryReader);
                    FriendScreen.Instance.getListRequestFriend(requests);
                    break;
                }
                case 907: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var acceptResult = PacketBody.readInt(binaryReader);
                    FriendScreen.Instance.acceptRequestSuccess(acceptResult);
                    break;
                }
                case 908: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var deleteResult = PacketBody.readInt(binaryReader);
                    FriendScreen.Instance.deleteRequestSuccess(deleteResult);
                    break;
                }
                case 912: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var sendResult = PacketBody.readInt(binaryReader);
                    FriendScreen.Instance.sendRequestSuccess(sendResult);
                    break;
                }
                case 909: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var friends = PacketBody.readStrings(binaryReader);
                    FriendScreen.Instance.getListFriend(friends);
                    break;
                }
                case 910: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var friends = PacketBody.readStrings(binaryReader);
                    FriendScreen.Instance.getListFindFriend(friends);
                    break;
                }
                case 914: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var requests = PacketBody.readStrings(binaryReader);
                    FriendScreen.Instance.getListRequestFriendBySearch(requests);
                    break;
                }
                // A friend match replaces ClientState.match as sent, with no replay mark, before
                // the friend screen enters it.
                case 915: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    ClientState.match = (MatchData)PacketBody.read(binaryReader, typeof(MatchData));
                    FriendScreen.Instance.goToMatch();
                    break;
                }
                case 902: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var info = PacketBody.readStrings(binaryReader);
                    FriendScreen.Instance.getInfo(info);
                    break;
                }
                case 905: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var deleteResult = PacketBody.readInt(binaryReader);
                    FriendScreen.Instance.deleteFriendSuccess(deleteResult);
                    break;
                }
                // A mail value, then Mail records, for MailScreen.getMail.
                case 780: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var mailValue = PacketBody.readInt(binaryReader);
                    var mails = PacketBody.readRecords(binaryReader, typeof(Mail));
                    MailScreen.Instance.getMail(mailValue, mails);
                    break;
                }
                case 782: {
                    MailScreen.Instance.deleteMailSuccess();
                    break;
                }
                // A mail button answer, led by a button type. Type 3 brings a friend's name, and
                // type 1 brings an int and a match marked REPLAY when present. Types 2, 4 and 5
                // bring nothing and only call their screen method. Other button types read nothing
                // and call nothing.
                case 781: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var buttonType = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log("button type = " + buttonType);
                    switch (buttonType) {
                        case 3: {
                            var friendName = PacketBody.readString(binaryReader);
                            MailScreen.Instance.acceptFriendSuccess(friendName);
                            break;
                        }
                        case 4:
                            MailScreen.Instance.rejectFriendSuccess();
                            break;
                        case 1: {
                            var replayValue = PacketBody.readInt(binaryReader);
                            ClientState.match = (MatchData)PacketBody.read(binaryReader, typeof(MatchData));
                            if (ClientState.match != null) {
                                ClientState.match.type = WarScreen.REPLAY;
                            }

                            MailScreen.Instance.replayMatch();
                            break;
                        }
                        case 2:
                            MailScreen.Instance.revenge();
                            break;
                        case 5:
                            MailScreen.Instance.receiveSuccess();
                            break;
                    }

                    break;
                }
                // The value is stored in ClientState.menuLast before the menu is shown from the
                // queue.
                case 783: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    ClientState.menuLast = PacketBody.readInt(binaryReader);
                    UnityEngine.Debug.Log(ClientState.menuLast);
                    ThreadControl.QueueOnMainThread(delegate() {
                        MenuLastScreen.Instance.showMenuLast();
                    });
                    break;
                }
                // A boss war match is given type 5 when present. turnCount is set to 0 here as
                // well as by the match setter, so the match's first card is again stored rather
                // than drawn.
                case 2007: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    ClientState.match = (MatchData)PacketBody.read(binaryReader, typeof(MatchData));
                    ClientState.turnCount = 0;
                    if (ClientState.match != null) {
                        ClientState.match.type = 5;
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
                        WarBossScreen.Instance.goToMatch();
                    });
                    break;
                }
                // The avatar result goes to SettingScreen directly.
                case 68: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var avatarResult = PacketBody.readInt(binaryReader);
                    SettingScreen.Instance.ShowChoiceAvatarResult(avatarResult);
                    break;
                }
                // Deck selection answers, one for the edit deck screen and one for the asset
                // screen. Each reads an int and then calls a method that takes no arguments.
                case 1025: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var selectResult = PacketBody.readInt(binaryReader);
                    EditDeckScreen.Instance.ResultSelectDeck();
                    break;
                }
                case 1026: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var selectResult = PacketBody.readInt(binaryReader);
                    WarAssetScreen.Instance.ResultSelectDeck();
                    break;
                }
                // The rank time goes to the rank screen from the queue.
                case 506: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var times = PacketBody.readInt(binaryReader);

                    ThreadControl.QueueOnMainThread(delegate() {
                        RankScreenScript.Instance.receiveRankTime(times);
                    });
                    break;
                }
                // The hero's level is saved before the record is replaced. levelUp becomes true
                // only when the new level is higher, and nothing here sets it back to false. Level
                // 9 then 10 sets it; 10 then 10 leaves it as it was. The edit deck, main menu or
                // world screen then refreshes the hero, whichever is current.
                case 71: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    ClientState.lastLevel = ClientState.hero.level;
                    ClientState.hero = (HeroData)PacketBody.read(binaryReader, typeof(HeroData));
                    if (ClientState.lastLevel < ClientState.hero.level) {
                        ClientState.levelUp = true;
                    }

                    if (LockScene.currentScreen.Equals("EditDeckScreen")) {
                        EditDeckScreen.Instance.UpdateHero();
                    } else if (LockScene.currentScreen.Equals("MainMenuScreen")) {
                        MainMenuScreen.Instance.UpdateHero();
                    } else if (LockScene.currentScreen.Equals("WorldScreen")) {
                        WorldScreen.Instance.UpdateHero();
                    }

                    break;
                }
                // Three patrol strings, then an int, given to getListPatrol. Reward records follow
                // only when the first string is not empty; otherwise setReward gets null and
                // nothing more is read.
                case 510: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var patrols = new string[3];
                    var patrol1 = PacketBody.readString(binaryReader);
                    var patrol2 = PacketBody.readString(binaryReader);
                    var patrol3 = PacketBody.readString(binaryReader);
                    var patrolValue = PacketBody.readInt(binaryReader);
                    patrols[0] = patrol1;
                    patrols[1] = patrol2;
                    patrols[2] = patrol3;
                    Tuantra.Instance.getListPatrol(patrols, patrolValue);
                    if (!string.Empty.Equals(patrol1)) {
                        var rewards = PacketBody.readRecords(binaryReader, typeof(RewardItem));
                        Tuantra.Instance.setReward(rewards);
                    } else {
                        Tuantra.Instance.setReward(null);
                    }

                    break;
                }
                // Same shape as the patrol list above without the trailing int, for the shuffled
                // list.
                case 511: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var patrols = new string[3];
                    var patrol1 = PacketBody.readString(binaryReader);
                    var patrol2 = PacketBody.readString(binaryReader);
                    var patrol3 = PacketBody.readString(binaryReader);
                    patrols[0] = patrol1;
                    patrols[1] = patrol2;
                    patrols[2] = patrol3;
                    Tuantra.Instance.getListPatrolShuffle(patrols);
                    if (!string.Empty.Equals(patrol1)) {
                        var rewards = PacketBody.readRecords(binaryReader, typeof(RewardItem));
                        Tuantra.Instance.setReward(rewards);
                    } else {
                        Tuantra.Instance.setReward(null);
                    }

                    break;
                }
                // Read like the patrol list, with -1 in place of the int, inside a try. Any
                // exception is shown to the player as text through ThongBao from the queue, not
                // only logged.
                case 512: {
                    try {
                        memoryStream = new MemoryStream(pack.getBody());
                        binaryReader = new BinaryReader(memoryStream);
                        var patrol1 = PacketBody.readString(binaryReader);
                        var patrol2 = PacketBody.readString(binaryReader);
                        var patrol3 = PacketBody.readString(binaryReader);
                        var patrols = new string[3];
                        patrols[0] = patrol1;
                        patrols[1] = patrol2;
                        patrols[2] = patrol3;
                        Tuantra.Instance.getListPatrol(patrols, -1);
                        if (!string.Empty.Equals(patrol1)) {
                            var rewards = PacketBody.readRecords(binaryReader, typeof(RewardItem));
                            Tuantra.Instance.setReward(rewards);
                        } else {
                            Tuantra.Instance.setReward(null);
                        }
                    } catch (Exception exception) {
                        ThreadControl.QueueOnMainThread(delegate() {
                            ThongBao.Instance.ShowInfo(string.Empty + exception);
                        });
                    }

                    break;
                }
                // The exchange result int is passed directly; the reward answer after it has no
                // body.
                case 513: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var exchangeResult = PacketBody.readInt(binaryReader);
                    Tuantra.Instance.exchangeSuccess(exchangeResult);
                    break;
                }
                case 514: {
                    Tuantra.Instance.getReward();
                    break;
                }
                // Type 1 is a check: its raw body goes to Requests.answerCheck.
                case 1: {
                    Requests.answerCheck(pack.getBody());
                    break;
                }
                // No body; the campaign screen turns off its lock.
                case 138: {
                    CampaignScreen.Instance.DisableLockScreen();
                    break;
                }
                // Only a result of 1 unlocks the card view.
                case 1027: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var lockResult = PacketBody.readInt(binaryReader);
                    if (lockResult == 1) {
                        CardView.Instance.DisableLock();
                    }

                    break;
                }
                // Two mine timers for EnergyCount.
                case 2009: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var mineTime1 = PacketBody.readInt(binaryReader);
                    var mineTime2 = PacketBody.readInt(binaryReader);
                    EnergyCount.Instance.setTimeMine(mineTime1, mineTime2);
                    break;
                }
                // The deck value for the asset screen's deck choice popup.
                case 1028: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var deckValue = PacketBody.readInt(binaryReader);
                    WarAssetScreen.Instance.ShowChoiceDeckPopup(deckValue);
                    break;
                }
                // A sale title, RewardItem records and a VIP level, read in that order and queued
                // to HeroInfoScreenScript.ShowInfo.
                case 73: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var saleTitle = PacketBody.readString(binaryReader);
                    var saleItems = PacketBody.readRecords(binaryReader, typeof(RewardItem));
                    var items = new RewardItem[saleItems.Length];
                    for (var i = 0; i < saleItems.Length; i++) {
                        items[i] = (RewardItem)saleItems[i];
                    }

                    var vipLevel = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        HeroInfoScreenScript.Instance.ShowInfo(saleTitle, items, vipLevel);
                    });
                    break;
                }
                // Four prices are read in order, but ShowPriceUpdateItem receives the second
                // before the first; the third and fourth keep their places.
                case 711: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var price1 = PacketBody.readInt(binaryReader);
                    var price2 = PacketBody.readInt(binaryReader);
                    var price3 = PacketBody.readInt(binaryReader);
                    var price4 = PacketBody.readInt(binaryReader);
                    UpgradeItemScreen.Instance.ShowPriceUpdateItem(price2, price1, price3, price4);
                    break;
                }
                // VIP level, the hero's opens and VIP points are stored as they are read. The
                // offers then replace ClientState.vipOffers as a new typed array; readRecords
                // always returns an array, empty for a count of 0, so the offers are replaced
                // every time. The shop screen refreshes only while it is current.
                case 74: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    ClientState.vipLevel = PacketBody.readInt(binaryReader);
                    ClientState.hero.opens = PacketBody.readInt(binaryReader);
                    ClientState.vipPoint = PacketBody.readInt(binaryReader);
                    var vipItems = PacketBody.readRecords(binaryReader, typeof(VipOffer));
                    if (vipItems != null) {
                        ClientState.vipOffers = new VipOffer[vipItems.Length];
                        for (var i = 0; i < vipItems.Length; i++) {
                            ClientState.vipOffers[i] = (VipOffer)vipItems[i];
                        }
                    }

                    var currentScreen = LockScene.currentScreen;
                    if (currentScreen.Equals("ShopItemScreen")) {
                        ShopItemScreen.Instance.setCurrentVip();
                    }

                    break;
                }
                // The old event list is cleared before a new list is built from the records, so
                // any code still holding the old list sees it empty. The event values case below
                // replaces its list the same way.
                case 10006: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var itemList = PacketBody.readRecords(binaryReader, typeof(EventItem));
                    var items = new EventItem[itemList.Length];
                    for (var i = 0; i < items.Length; i++) {
                        items[i] = (EventItem)itemList[i];
                    }

                    ClientState.eventItems.Clear();
                    ClientState.eventItems = new System.Collections.Generic.List<EventItem>(items);
                    break;
                }
                case 10007: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var values = PacketBody.readInts(binaryReader);
                    ClientState.eventValues.Clear();
                    ClientState.eventValues = new System.Collections.Generic.List<int>(values);
                    break;
                }
                case 659: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var bossValue1 = PacketBody.readInt(binaryReader);
                    var bossValue2 = PacketBody.readInt(binaryReader);
                    var bossValue3 = PacketBody.readInt(binaryReader);
                    var bossValue4 = PacketBody.readInt(binaryReader);
                    CardView.Instance.UpdateBossInfo(bossValue1, bossValue2, bossValue3, bossValue4);
                    break;
                }
                // The level percent is stored, then shown on the main menu or the world screen,
                // whichever is current.
                case 10008: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    ClientState.levelPercent = PacketBody.readInt(binaryReader);
                    if (LockScene.currentScreen.Equals("MainMenuScreen")) {
                        MainMenuScreen.Instance.UpdatePercentLevel(ClientState.levelPercent);
                    } else if (LockScene.currentScreen.Equals("WorldScreen")) {
                        WorldScreen.Instance.UpdatePercentLevel(ClientState.levelPercent);
                    }

                    break;
                }
                // The notice and hero box packets below pass raw bodies to MainMenuScreen only
                // while it is current.
                case 4001: {
                    if (LockScene.currentScreen.Equals("MainMenuScreen")) {
                        MainMenuScreen.Instance.receiveNotice(pack.getBody());
                    }

                    break;
                }
                case 76: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var inviteValue = PacketBody.readInt(binaryReader);
                    var inviteItems = PacketBody.readRecords(binaryReader, typeof(InviteInfo));
                    var invites = new InviteInfo[inviteItems.Length];
                    for (var i = 0; i < invites.Length; i++) {
                        invites[i] = (InviteInfo)inviteItems[i];
                    }

                    SettingScreen.Instance.getInviteInfo(inviteValue, invites);
                    break;
                }
                case 1029: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var code = PacketBody.readString(binaryReader);
                    var data = PacketBody.readString(binaryReader);
                    data = data.Replace("\\n", "\n");
                    UnityEngine.Debug.LogError(code);
                    UnityEngine.Debug.LogError(data);
                    ThreadControl.QueueOnMainThread(delegate() {
                        HeroInfoScreenScript.Instance.ShowUpdateMessage(code, data);
                    });
                    break;
                }
                // Unlike the event lists, the owned item list is emptied and refilled in place, so
                // references to ClientState.ownedItems stay valid.
                case 27: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var itemList = PacketBody.readRecords(binaryReader, typeof(OwnedItem));
                    ClientState.ownedItems.Clear();
                    for (var i = 0; i < itemList.Length; i++) {
                        ClientState.ownedItems.Add((OwnedItem)itemList[i]);
                    }

                    break;
                }
                // Accepted and ignored.
                case 70:
                    break;
                case 79: {
                    if (LockScene.currentScreen.Equals("MainMenuScreen")) {
                        MainMenuScreen.Instance.HeroBoxShopSpecialNotify(pack.getBody());
                    }

                    break;
                }
                case 77: {
                    if (LockScene.currentScreen.Equals("MainMenuScreen")) {
                        MainMenuScreen.Instance.HeroBoxShopSpecial(pack.getBody());
                    }

                    break;
                }
                case 78: {
                    if (LockScene.currentScreen.Equals("MainMenuScreen")) {
                        MainMenuScreen.Instance.HeroBoxShopSpecialBuy(pack.getBody());
                    }

                    break;
                }
                // Two skill values for the card view, called directly.
                case 704: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var skillValue1 = PacketBody.readInt(binaryReader);
                    var skillValue2 = PacketBody.readInt(binaryReader);
                    CardView.Instance.ShowSkillLevel15(skillValue1, skillValue2);
                    break;
                }
                // The challenge packets act only on ThachDau2Screen.
                case 3000: {
                    if (LockScene.currentScreen.Equals("ThachDau2Screen")) {
                        ThachDau2Screen.Instance.Re_ListChallenge(pack.getBody());
                    }

                    break;
                }
                case 3001: {
                    if (LockScene.currentScreen.Equals("ThachDau2Screen")) {
                        ThachDau2Screen.Instance.Re_ChallengeFighting(pack.getBody());
                    }

                    break;
                }
                case 80: {
                    if (LockScene.currentScreen.Equals("MainMenuScreen")) {
                        MainMenuScreen.Instance.HeroBoxOnlineNotify(pack.getBody());
                    }

                    break;
                }
                case 81: {
                    if (LockScene.currentScreen.Equals("MainMenuScreen")) {
                        MainMenuScreen.Instance.Re_BoxOnline(pack.getBody());
                    }

                    break;
                }
                // The event time and message are kept as strings in SGNSDK; no screen is told.
                case 10010: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var timeEvent = PacketBody.readString(binaryReader);
                    var messageEvent = PacketBody.readString(binaryReader);
                    SGNSDK.timeEvent = timeEvent;
                    SGNSDK.messageEvent = messageEvent;
                    break;
                }
                // No body; the link account popup is hidden when one exists.
                case 10012: {
                    if (PopupLinkAccount.Instance != null) {
                        PopupLinkAccount.Instance.hide();
                    }

                    break;
                }
                // Type 1 turns showEveryDay off and any other value turns it on, then the list is
                // shown from the queue.
                case 10015: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var everyDayType = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        if (everyDayType == 1) {
                            ShopItemScreen.Instance.showEveryDay = false;
                        } else {
                            ShopItemScreen.Instance.showEveryDay = true;
                        }

                        ShopItemScreen.Instance.showListItemEveryDay();
                    });
                    break;
                }
                // A zero or negative state reads nothing else and passes zeros. A positive state
                // brings eight ints, and a flag of 1 among them adds four more; without it the
                // extra four stay 0. The whole body is read even when WarClanScreen is not
                // current.
                case 5000: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var seqState = PacketBody.readInt(binaryReader);
                    var seqValue1 = 0;
                    var seqValue2 = 0;
                    var seqValue3 = 0;
                    var seqFlag = 0;
                    var extraValue1 = 0;
                    var extraValue2 = 0;
                    var extraValue3 = 0;
                    var extraValue4 = 0;
                    var seqValue4 = 0;
                    var seqValue5 = 0;
                    var seqValue6 = 0;
                    var seqValue7 = 0;
                    if (seqState > 0) {
                        seqValue1 = PacketBody.readInt(binaryReader);
                        seqValue2 = PacketBody.readInt(binaryReader);
                        seqValue3 = PacketBody.readInt(binaryReader);
                        seqFlag = PacketBody.readInt(binaryReader);
                        seqValue4 = PacketBody.readInt(binaryReader);
                        seqValue5 = PacketBody.readInt(binaryReader);
                        seqValue6 = PacketBody.readInt(binaryReader);
                        seqValue7 = PacketBody.readInt(binaryReader);
                        if (seqFlag == 1) {
                            extraValue1 = PacketBody.readInt(binaryReader);
                            extraValue2 = PacketBody.readInt(binaryReader);
                            extraValue3 = PacketBody.readInt(binaryReader);
                            extraValue4 = PacketBody.readInt(binaryReader);
                        }
                    }

                    // ShowLoriaSeq receives the values in a different order from the reads. The
                    // first value and the flag come before values four to seven, values two and
                    // three follow them, and the four extras come last.
                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowLoriaSeq(seqState, seqValue1, seqFlag, seqValue4, seqValue5,
                            seqValue6, seqValue7, seqValue2, seqValue3, extraValue1, extraValue2, extraValue3,
                            extraValue4);
                    }

                    break;
                }
                // Four choice ints, passed in read order, only on the clan war screen.
                case 5001: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var choiceValue1 = PacketBody.readInt(binaryReader);
                    var choiceValue2 = PacketBody.readInt(binaryReader);
                    var choiceValue3 = PacketBody.readInt(binaryReader);
                    var choiceValue4 = PacketBody.readInt(binaryReader);
                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowChoiceLoria(choiceValue1, choiceValue2, choiceValue3, choiceValue4);
                    }

                    break;
                }
                // The clan war packets from lane start to chat act only on WarClanScreen. They
                // read their whole body regardless of the screen and call it directly.
                case 5002: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var laneValue1 = PacketBody.readInt(binaryReader);
                    var laneValue2 = PacketBody.readInt(binaryReader);
                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowStartLane(laneValue1, laneValue2);
                    }

                    break;
                }
                // The cup value goes to the statistics screen from the queue.
                case 330: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var cup = PacketBody.readInt(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        PerformanceStatisticsScreen.Instance.getCup(cup);
                    });
                    break;
                }
                case 5003: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var covu1 = PacketBody.readInt(binaryReader);
                    var covu2 = PacketBody.readInt(binaryReader);
                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.SetCovu(covu1, covu2);
                    }

                    break;
                }
                case 5004: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    // Rank lines are copied into a ClanWarRankLine array for the clan war screen.
                    var rankItems = PacketBody.readRecords(binaryReader, typeof(ClanWarRankLine));
                    UnityEngine.Debug.Log("get list ranks " + rankItems.Length);
                    var ranks = new ClanWarRankLine[rankItems.Length];
                    for (var i = 0; i < rankItems.Length; i++) {
                        ranks[i] = (ClanWarRankLine)rankItems[i];
                    }

                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowRankItem(ranks);
                    }

                    break;
                }
                case 5005: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var match = PacketBody.readString(binaryReader);
                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowMatch(match);
                    }

                    break;
                }
                case 5006: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var endValue1 = PacketBody.readInt(binaryReader);
                    var endValue2 = PacketBody.readInt(binaryReader);
                    var endValue3 = PacketBody.readInt(binaryReader);
                    var endValue4 = PacketBody.readInt(binaryReader);
                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowEnd(endValue1, endValue2, endValue3, endValue4);
                    }

                    break;
                }
                // A city name and three ints, shown only on the world screen.
                case 2011: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var cityName = PacketBody.readString(binaryReader);
                    var cityValue1 = PacketBody.readInt(binaryReader);
                    var cityValue2 = PacketBody.readInt(binaryReader);
                    var cityValue3 = PacketBody.readInt(binaryReader);
                    if (LockScene.currentScreen.Equals("WorldScreen")) {
                        WorldScreen.Instance.ShowCity(cityName, cityValue1, cityValue2, cityValue3);
                    }

                    break;
                }
                // Four strings are read, and the first is shown from the queue.
                case 515: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var mess = PacketBody.readString(binaryReader);
                    var text1 = PacketBody.readString(binaryReader);
                    var text2 = PacketBody.readString(binaryReader);
                    var text3 = PacketBody.readString(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        ThongBao.Instance.ShowInfo(mess);
                    });
                    break;
                }
                // Two ints and a text for the clan war chat.
                case 5009: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var chatValue1 = PacketBody.readInt(binaryReader);
                    var chatValue2 = PacketBody.readInt(binaryReader);
                    var chatText = PacketBody.readString(binaryReader);
                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowChat(chatValue1, chatValue2, chatText);
                    }

                    break;
                }
                // The gift code button state for the setting screen, only while it is current.
                case 10014: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var giftCodeButton = PacketBody.readInt(binaryReader);
                    if (LockScene.currentScreen.Equals("SettingScreen")) {
                        SettingScreen.Instance.ShowGiftCodeButton(giftCodeButton);
                    }

                    break;
                }
            }

            // Cleanup runs once, for whatever reader a case opened: the reader is closed first,
            // then the stream. Cases that gave the body to PacketBody's byte-array methods never
            // set these variables, and a queued delegate must not rely on the reader once it is
            // closed.
            if (binaryReader != null) {
                binaryReader.Close();
            }

            if (memoryStream != null) {
                memoryStream.Close();
                memoryStream.Dispose();
            }
        }
    }
}
