using System;
using System.IO;
using System.Linq;

namespace A {
    public sealed class ae {
        public ae() {
        }

        public static void packetListened(el pack) {
            if (pack == null) {
                UnityEngine.Debug.Log((object)"Packet null");
                return;
            }

            var memoryStream = default(MemoryStream);
            var binaryReader = default(BinaryReader);
            UnityEngine.Debug.Log((object)("Read <<<<<<< " + pack.type));
            var packetType = pack.type;

            switch (packetType) {
                case 10: {
                    UnityEngine.Debug.Log((object)"server connected");
                    k.yt = pack.sessionId;

                    if (LoginScreen.loginSeq == 0) {
                        ad.aij(LoginScreen.Instance.usernameLabel.Text, LoginScreen.Instance.passwordLabel.Text);
                    } else if (LoginScreen.loginSeq == 1) {
                        LoginScreen.Instance.GetVersion();
                    } else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor
                               || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor
                               || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer) {
                        ad.aij(k.yu.etm, k.aap);
                    } else {
                        ad.aij(k.aaq, k.aap);
                    }

                    break;
                }
                case 10005: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var version1 = eh.izh(binaryReader);
                    var version2 = eh.izh(binaryReader);
                    LoginScreen.Instance.SaveVersion(version1, version2);
                    break;
                }
                case 30: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var loginResult = eh.izh(binaryReader);
                    if (loginResult != 0) {
                        var user = (ec)eh.euv(binaryReader, typeof(ec));
                        k.yt = pack.sessionId;
                        k.ze = pack.to;
                        k.yu = user;
                        UnityEngine.Debug.Log((object)("userId = " + k.yu.etl + ", username = " + k.yu.etm + ", sessionId = " + k.yt));

                        if (LoginScreen.loginSeq == 0) {
                            ad.ain();
                        } else if (LoginScreen.loginSeq == 1) {
                            if (k.yv != null) {
                                LoginScreen.Instance.DataConfig(k.yv.eoj + string.Empty);
                            } else {
                                LoginScreen.Instance.DataConfig(string.Empty);
                            }
                        } else if (LoginScreen.loginSeq == 2) {
                            ad.air(k.zf);
                        }
                    }

                    break;
                }
                case 53: {
                    try {
                        k.yv = (dm)eh.euv(pack.getBody(), typeof(dm));
                        k.ze = pack.to;

                        if (k.yv != null) {
                            k.ze.heroId = k.yv.eoj;
                            k.ze.heroName = k.yv.eom;
                        }

                        if (LoginScreen.loginSeq == 0) {
                            LoginScreen.Instance.ConnectToServerChoice();
                        } else if (LoginScreen.loginSeq == 1) {
                            ad.ait();
                        } else if (LoginScreen.loginSeq == 2) {
                            ad.aij(k.yv.eoj);
                        }
                    } catch (Exception exception) {
                        UnityEngine.Debug.Log((object)exception.ToString());
                    }

                    break;
                }
                case 50: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    k.yv = (dm)eh.euv(binaryReader, typeof(dm));
                    ab.ahm = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("AAAAAAAAAAAAAAAAAAAAAAAAAAAA ConfigTutorial.tutFinish=====" + ab.ahm));

                    if (!LockScene.currentScreen.Equals("LoginScreen")) {
                        ad.aiz();
                    }
                    else {
                        LoginScreen.Instance.ResetConfigHero();
                    }

                    break;
                }
                case 10013: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var resetResult = eh.izh(binaryReader);
                    LoginScreen.Instance.SetResetConfigHero(resetResult);
                    break;
                }
                case 100: {
                    k.yx = (dc)eh.euv(pack.getBody(), typeof(dc));
                    UnityEngine.Debug.Log((object)("mat type" + k.yx.elu));
                    CampaignScreen.Instance.ShowNextScreenVsBot();
                    break;
                }
                case 102: {
                    var card = (bq)eh.euv(pack.getBody(), typeof(bq));
                    if (k.yz == 0) {
                        k.yy = card;
                    } else {
                        WarScreen.Instance.DrawCard(card);
                    }

                    break;
                }
                case 101: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var finish = (bk)eh.euv(binaryReader, typeof(bk));
                    WarScreen.Instance.Finish(finish);
                    break;
                }
                case 104: {
                    var turn = (de)eh.euv(pack.getBody(), typeof(de));
                    WarScreen.Instance.Battle(turn);
                    break;
                }
                case 103: {
                    var castData = eh.izd(pack.getBody());
                    WarScreen.Instance.Cast(castData);
                    break;
                }
                case 109: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var turnItems = eh.izc(binaryReader, typeof(de));
                    UnityEngine.Debug.Log((object)("get list turns " + turnItems.Length));
                    var turns = new de[turnItems.Length];
                    for (var i = 0; i < turnItems.Length; i++) {
                        turns[i] = (de)turnItems[i];
                    }

                    WarScreen.Instance.ShowAuto(turns);
                    break;
                }
                case 45: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var serverItems = eh.izc(binaryReader, typeof(eo));
                    UnityEngine.Debug.Log((object)("get list servers" + serverItems.Length));
                    var servers = new eo[serverItems.Length];
                    for (var i = 0; i < serverItems.Length; i++) {
                        servers[i] = (eo)serverItems[i];
                        UnityEngine.Debug.Log((object)(servers[i].evg + " " + servers[i].evh));
                    }

                    LoginScreen.Instance.getListServer(servers);
                    break;
                }
                case 130: {
                    ThreadControl.QueueOnMainThread(delegate() {
                        if (pack != null) {
                            RoomSeq.Instance.ShowMessage(pack);
                        }
                    });
                    break;
                }
                case 131: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var mapItems = eh.izc(binaryReader, typeof(bh));
                    UnityEngine.Debug.Log((object)("get list map " + mapItems.Length));
                    var maps = new bh[mapItems.Length];
                    for (var i = 0; i < mapItems.Length; i++) {
                        maps[i] = (bh)mapItems[i];
                    }

                    var mapValue = eh.izh(binaryReader);
                    CampaignScreen.Instance.ShowListCampaign(maps.ToList<bh>(), mapValue);
                    break;
                }
                case 3500: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var mapItems = eh.izc(binaryReader, typeof(bl));
                    UnityEngine.Debug.Log((object)("get list map " + mapItems.Length));
                    var maps = new bl[mapItems.Length];
                    for (var i = 0; i < mapItems.Length; i++) {
                        maps[i] = (bl)mapItems[i];
                    }

                    var mapValue = eh.izh(binaryReader);
                    CampaignScreen.Instance.ShowListCampaignRua(maps.ToList<bl>(), mapValue);
                    break;
                }
                case 6000: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var dungeons = eh.izf(binaryReader);
                    var dungeonValue = eh.izh(binaryReader);
                    CampaignScreen.Instance.ShowListCampaignDungeon(dungeons, dungeonValue);
                    break;
                }
                case 133: {
                    k.yx = (dc)eh.euv(pack.getBody(), typeof(dc));
                    UnityEngine.Debug.Log((object)("mat type" + k.yx.elu));
                    CampaignScreen.Instance.ShowNextScreenVsBot();
                    break;
                }
                case 135: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    CampaignScreen.Instance.CampaignExplore();
                    break;
                }
                case 134: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var replayValue = eh.izh(binaryReader);
                    k.yx = (dc)eh.euv(binaryReader, typeof(dc));
                    if (k.yx != null) {
                        k.yx.elu = -1;
                    }

                    CampaignScreen.Instance.ShowNextScreenReplay(replayValue);
                    break;
                }
                case 136: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var replayCount = eh.izh(binaryReader);
                    var replayIds = new string[replayCount];
                    var replayNames = new string[replayCount];
                    for (var i = 0; i < replayCount; i++) {
                        replayIds[i] = eh.izj(binaryReader);
                        replayNames[i] = eh.izj(binaryReader);
                    }

                    CampaignScreen.Instance.ShowListReplay(replayIds, replayNames);
                    break;
                }
                case 137: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var replayValue = eh.izh(binaryReader);
                    k.yx = (dc)eh.euv(binaryReader, typeof(dc));
                    if (k.yx != null) {
                        k.yx.elu = -1;
                    }

                    CampaignScreen.Instance.ShowNextScreenReplay(replayValue);
                    break;
                }
                case 51: {
                    k.yv = (dm)eh.euv(pack.getBody(), typeof(dm));
                    k.ze.heroId = k.yv.eoj;
                    ad.aiz();
                    break;
                }
                case 58: {
                    HeroSelectScreen.Instance.deleteHeroSuccess();
                    break;
                }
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
                    ThreadControl.QueueOnMainThread(delegate() {
                        LoginScreen.Instance.SaveDataMaterial(pack.getBody());
                    });
                    break;
                }
                case 1006: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    if (LockScene.currentScreen.Equals("EditDeckScreen")) {
                        EditDeckScreen.Instance.CheckUnlockSlotCard(pack.getBody());
                    } else if (LockScene.currentScreen.Equals("LoginScreen")) {
                        LoginScreen.Instance.SaveDataDeck(pack.getBody());
                    } else if (LockScene.currentScreen.Equals("CreateHeroScreen")) {
                        CreateHeroScreen.Instance.SaveDataDeck(pack.getBody());
                    }

                    break;
                }
                case 1007: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var updateResult = eh.izh(binaryReader);
                    EditDeckScreen.Instance.SetResultUpdateCard(updateResult);
                    break;
                }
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
                    var updateResult = eh.izh(binaryReader);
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
                case 200: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var shopItems = eh.izc(binaryReader, typeof(cv));
                    UnityEngine.Debug.Log((object)("get list shop item length = " + shopItems.Length));
                    foreach (cv shopItem in shopItems) DataMaster.instance.shopItems[shopItem.id] = shopItem;
                    break;
                }
                case 208: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var rewardResult = eh.izh(binaryReader);

                    ThreadControl.QueueOnMainThread(delegate() {
                        ShopItemScreen.Instance.BuyReward();
                    });
                    break;
                }
                case 201: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var openValue = eh.izh(binaryReader);

                    ThreadControl.QueueOnMainThread(delegate() {
                        if (openValue > 0) {
                            k.yv.eor = openValue;
                        }

                        if (LockScene.currentScreen.Equals("ShopItemScreen")) {
                            ShopItemScreen.Instance.CanOpen();
                        }
                    });
                    break;
                }
                case 202: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var itemList = eh.izc(binaryReader, typeof(cu));
                    UnityEngine.Debug.Log((object)("get list map " + itemList.Length));
                    var items = new cu[itemList.Length];
                    for (var i = 0; i < itemList.Length; i++) {
                        items[i] = (cu)itemList[i];
                    }

                    break;
                }
                case 205: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var shopType = eh.izh(binaryReader);
                    ei[] boughtItems = null;
                    ei[] vipItems = null;
                    if (shopType == 5 || shopType == 7) {
                        boughtItems = eh.izc(binaryReader, typeof(eb));
                    } else if (shopType == 6) {
                        var vipCurrentBuy = eh.izj(binaryReader);
                        ShopItemScreen.Instance.setVipCurrentBuy(vipCurrentBuy);
                        vipItems = eh.izc(binaryReader, typeof(ed));
                    } else if (shopType == 12) {
                        var creatorCurrentBuy = eh.izj(binaryReader);
                        MainMenuScreen.Instance.setCreatorCurrentBuy(creatorCurrentBuy);
                        vipItems = eh.izc(binaryReader, typeof(ed));
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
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
                case 206: {
                    ThreadControl.QueueOnMainThread(delegate() {
                        AuctionScreen.Instance.tabType = 5;
                        AuctionScreen.Instance.reloadData();
                        AuctionScreen.Instance.setStateBtnTab();
                    });
                    break;
                }
                case 209: {
                    ThreadControl.QueueOnMainThread(delegate() {
                        ShopItemScreen.Instance.BuyVipSuccess();
                    });
                    break;
                }
                case 221: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    UnityEngine.Debug.Log((object)"OKIE OKIE ...");
                    break;
                }
                case 222: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    UnityEngine.Debug.Log((object)"get list market trading item");
                    AuctionScreen.Instance.getMarketTradingItem(binaryReader);
                    break;
                }
                case 223: {
                    UnityEngine.Debug.Log((object)"remove item");
                    AuctionScreen.Instance.refreshList();
                    break;
                }
                case 224: {
                    UnityEngine.Debug.Log((object)"buy item");
                    AuctionScreen.Instance.refreshList();
                    break;
                }
                case 304: {
                    break;
                }
                case 301: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var attPosition = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("attPosition" + attPosition));
                    var defPosition = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("defPosition" + defPosition));
                    var names = eh.izg(binaryReader);
                    var player1Id = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarClanScreen.Instance.ShowPosition(attPosition, defPosition, names, player1Id);
                    });
                    break;
                }
                case 302: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var tower1Position = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("attPosition" + tower1Position));
                    var tower2Position = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("defPosition" + tower2Position));
                    var names = eh.izg(binaryReader);
                    var player1Id = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarClanScreen.Instance.ShowPositionTower(tower1Position, tower2Position, names, player1Id);
                    });
                    break;
                }
                case 303: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var city4Position = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("attPosition" + city4Position));
                    var city5Position = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("defPosition" + city5Position));
                    var names = eh.izg(binaryReader);
                    var player1Id = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarClanScreen.Instance.ShowPositionCity(city4Position, city5Position, names, player1Id);
                    });
                    break;
                }
                case 305: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var moveTime = eh.izh(binaryReader) / 1000;
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarClanScreen.Instance.ShowPositionMove(moveTime);
                    });
                    break;
                }
                case 307: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var laneResult = eh.izh(binaryReader);
                    if (laneResult > 0) {
                        if (LockScene.currentScreen.Equals("WarClanScreen")) {
                            WarClanScreen.Instance.HiddenChoiceLane();
                        }
                    } else if (laneResult == -7 || laneResult == -5) {
                        if (LockScene.currentScreen.Equals("WarClanScreen")) {
                            WarClanScreen.Instance.HiddenChoiceLane();
                        }
                    } else if (laneResult == -6) {
                        var laneValue = eh.izh(binaryReader);
                        if (LockScene.currentScreen.Equals("WarClanScreen")) {
                            WarClanScreen.Instance.HiddenChoiceLane(laneValue);
                        }
                    } else if (laneResult == -4 && LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowChoiceLane();
                    }

                    break;
                }
                case 308: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var startHours = eh.izj(binaryReader);
                    var startMinute = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarClanScreen.Instance.ShowStartTour(startHours, startMinute);
                    });
                    break;
                }
                case 309: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var killBy = eh.izj(binaryReader);
                    var name = eh.izj(binaryReader);
                    UnityEngine.Debug.Log((object)(killBy + "kill by " + name));
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanBattleScreenNew.Instance.showKill(name, killBy);
                    });
                    break;
                }
                case 310: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var trungLa = eh.izh(binaryReader);
                    var kiemBac = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("score " + trungLa + " " + kiemBac));
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanBattleScreenNew.Instance.showScore(trungLa, kiemBac);
                    });
                    break;
                }
                case 5007: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var myCities = eh.izf(binaryReader);
                    WorldScreen.Instance.ShowListMyCity(myCities);
                    break;
                }
                case 322: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var allCities = eh.izf(binaryReader);
                    WorldScreen.Instance.ShowListAllCity(allCities);
                    break;
                }
                case 0: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var errorCode = eh.izh(binaryReader);
                    UnityEngine.Debug.LogError((object)("error code = " + errorCode));
                    var message = eh.izj(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        LoginScreen.Instance.CancelConnect(errorCode, message);
                    });
                    break;
                }
                case 8: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var infoType = eh.izh(binaryReader);
                    var message = eh.izj(binaryReader);
                    ThongBao.Instance.ShowInfo(message);
                    break;
                }
                case 300: {
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanBattleScreenNew.Instance.rankClanBattle();
                    });
                    break;
                }
                case 315: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var myClan = (cn)eh.euv(binaryReader, typeof(cn));
                    var clanItems = eh.izc(binaryReader, typeof(cn));
                    if (myClan == null) {
                        UnityEngine.Debug.LogError((object)"clan null");
                    } else {
                        k.yv.eow = myClan.eia;
                        UnityEngine.Debug.LogError((object)("current clanid = " + myClan.eia));
                    }

                    UnityEngine.Debug.Log((object)("get list clan " + clanItems.Length));
                    var clans = new cn[clanItems.Length];
                    for (var i = 0; i < clanItems.Length; i++) {
                        var clan = (cn)clanItems[i];
                        clans[i] = clan;
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanScreenNew.Instance.getClanSuccess(clans, myClan);
                    });
                    break;
                }
                case 314: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var clan = (cn)eh.euv(binaryReader, typeof(cn));
                    ClanScreenNew.Instance.createClanSuccess(clan);
                    break;
                }
                case 317: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var memberItems = eh.izc(binaryReader, typeof(co));
                    UnityEngine.Debug.Log((object)("get list member " + memberItems.Length));
                    var members = new co[memberItems.Length];
                    for (var i = 0; i < memberItems.Length; i++) {
                        members[i] = (co)memberItems[i];
                    }

                    ClanScreenNew.Instance.setListMember(members);
                    break;
                }
                case 318: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var requestItems = eh.izc(binaryReader, typeof(cs));
                    UnityEngine.Debug.Log((object)("get list waiting " + requestItems.Length));
                    var requests = new cs[requestItems.Length];
                    for (var i = 0; i < requestItems.Length; i++) {
                        requests[i] = (cs)requestItems[i];
                    }

                    ClanScreenNew.Instance.setListRequest(requests);
                    break;
                }
                case 319: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var acceptResult = eh.izh(binaryReader);
                    if (acceptResult != 0) {
                        ClanScreenNew.Instance.acceptSuccess();
                    }

                    break;
                }
                case 324: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var rejectResult = eh.izh(binaryReader);
                    if (rejectResult != 0) {
                        ClanScreenNew.Instance.rejectSuccess();
                    }

                    break;
                }
                case 325: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var kickResult = eh.izh(binaryReader);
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
                case 326: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var promoteResult = eh.izh(binaryReader);
                    if (promoteResult != 0) {
                        ClanScreen.Instance.UpdateThangCap();
                    }

                    break;
                }
                case 327: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var demoteResult = eh.izh(binaryReader);
                    if (demoteResult != 0) {
                        ClanScreen.Instance.UpdateHaCap();
                    }

                    break;
                }
                case 316: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    ClanScreenNew.Instance.applyClanSuccess();
                    break;
                }
                case 328: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var clan = (cn)eh.euv(binaryReader, typeof(cn));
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
                case 329: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var shopClanItems = eh.izc(binaryReader, typeof(cq));
                    ClanScreenNew.Instance.setListShopClanItem(shopClanItems);
                    break;
                }
                case 334: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var buyResult = eh.izh(binaryReader);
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
                case 323: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var clan = (cn)eh.euv(binaryReader, typeof(cn));
                    ClanScreenNew.Instance.changeLeaderSuccess(clan);
                    break;
                }
                case 404: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var roomType = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("JOIN_FIGHTING_ROOM " + roomType));
                    if (roomType != 0) {
                        ThreadControl.QueueOnMainThread(delegate() {
                            WarClanListRoomScreen.Instance.isCountDown = true;
                            WarClanListRoomScreen.Instance.ExitRoom();
                        });
                    }

                    if (roomType == 0) {
                        UnityEngine.Debug.Log((object)"No room");
                        var noRoomValue = eh.izh(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            WarClanListRoomScreen.Instance.NoRoom(noRoomValue);
                        });
                    } else if (roomType == 1) {
                        var timeCountDown = eh.izh(binaryReader);
                        UnityEngine.Debug.Log((object)("TIME CON LAI:" + timeCountDown));
                        ThreadControl.QueueOnMainThread(delegate() {
                            WarClanListRoomScreen.Instance.ShowTimeCountDown(timeCountDown);
                        });
                        var positionRoom1 = eh.izf(binaryReader);
                        var positionRoom2 = eh.izf(binaryReader);
                        var positionRoom3 = eh.izf(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            WarClanListRoomScreen.Instance.UpdatePositionRoom(positionRoom1, positionRoom2, positionRoom3);
                        });
                        var position = eh.izh(binaryReader);
                        UnityEngine.Debug.Log((object)("position in ROom:" + position));
                        if (position != 0) {
                            var fightState = eh.izh(binaryReader);
                            if (fightState == 0) {
                                UnityEngine.Debug.Log((object)"Dang ngoi 1 mnh");
                                ThreadControl.QueueOnMainThread(delegate() {
                                    WarClanListRoomScreen.Instance.ExitRoom();
                                    UnityEngine.Debug.Log((object)("onExitRoom : " + position));
                                    if (position == 1 || position == 2 || position == 3) {
                                        for (var top = 0; top < WarClanAccessScreen.Instance.TopList.Count; top++) {
                                            UnityEngine.Debug.Log((object)"TOPTOP 22222");
                                            UnityEngine.Object.Destroy(
                                                WarClanAccessScreen.Instance.TopList[top].gameObject);
                                        }

                                        for (var bottom = 0; bottom < WarClanAccessScreen.Instance.BotList.Count;
                                             bottom++) {
                                            UnityEngine.Debug.Log((object)"BOTBOT 22222");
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

                                    if (position != 3) {
                                        return;
                                    }

                                    ChooseClanWarScreen.Instance.initTrach();
                                });
                            } else {
                                UnityEngine.Debug.Log((object)"Dang danh nhau");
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
                        UnityEngine.Debug.Log((object)"typeRoom  2222222222");
                    } else if (roomType == 3) {
                        UnityEngine.Debug.Log((object)"333333333333333333333333333333333333333333");
                        var roomId = eh.izh(binaryReader);
                        UnityEngine.Debug.Log((object)("RoomiD :   " + roomId));
                        var namePlayer1 = eh.izg(binaryReader);
                        var raceIdPlayer = eh.izh(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            WarClanListRoomScreen.Instance.UpdatePositionRoom(roomId, namePlayer1, raceIdPlayer);
                        });
                    } else if (roomType == 4) {
                        var typePlayerRoom = eh.izh(binaryReader);
                        var listNameRace1Join = eh.izg(binaryReader);
                        var listRaceIdRace1Join = eh.izf(binaryReader);
                        var roomId = eh.izh(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            ChooseClanWarScreen.Instance.ShowChoice(roomId, typePlayerRoom, listNameRace1Join,
                                listRaceIdRace1Join);
                        });
                    } else if (roomType == 5) {
                        var roomId = eh.izh(binaryReader);
                        UnityEngine.Debug.Log((object)("roomID_T5roomID_T5: " + roomId));
                        var namePlayers = eh.izg(binaryReader);
                        UnityEngine.Debug.Log((object)("Test 1: " + roomId));
                        var icons = eh.izf(binaryReader);
                        UnityEngine.Debug.Log((object)("Test 2: " + roomId));
                        var raceIdPlayers = eh.izf(binaryReader);
                        var timeTour8 = eh.izh(binaryReader);
                        UnityEngine.Debug.Log((object)("time_tour8_T5: " + timeTour8));
                        ThreadControl.QueueOnMainThread(delegate() {
                            WarClanListRoomScreen.Instance.ShowChoice8(roomId, namePlayers, icons, raceIdPlayers,
                                timeTour8);
                        });
                    }

                    break;
                }
                case 405: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var typeFight = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("FIGHT_FIGHTING typeFight==" + typeFight));
                    if (typeFight == -1) {
                        ThreadControl.QueueOnMainThread(delegate() {
                            BestJoinScreen.Instance.GoBack();
                        });
                    } else if (typeFight == 0) {
                        var positionToJoin = eh.izh(binaryReader);
                        UnityEngine.Debug.Log((object)("Dang ngoi phong :" + positionToJoin));
                        ThreadControl.QueueOnMainThread(delegate() {
                            BestJoinScreen.Instance.updatePosition(positionToJoin);
                        });
                    } else if (typeFight == 1) {
                        var readyCountDown = eh.izh(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            UnityEngine.Debug.Log((object)("TIME CHUAN BI DAU:" + readyCountDown));
                            BestJoinScreen.Instance.ShowTimeCountDown(readyCountDown);
                        });
                    } else if (typeFight == 2) {
                        var roundTime = eh.izh(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            UnityEngine.Debug.Log((object)("thoi gian danh trong 1 vong :" + roundTime));
                            BestJoinScreen.Instance.ShowTimeCountDown(roundTime);
                        });
                    } else if (typeFight == 3) {
                        var winPoint = eh.izh(binaryReader);
                        var namePlayerWin = eh.izj(binaryReader);
                        var resultFight = eh.izj(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            UnityEngine.Debug.Log((object)"xem het tran dau");
                            BestJoinScreen.Instance.ShowResultFight(winPoint, namePlayerWin, resultFight);
                        });
                    } else if (typeFight == 5) {
                        var waitTime = eh.izh(binaryReader);
                        UnityEngine.Debug.Log((object)("typeFight55555555555555 :" + waitTime));
                        ThreadControl.QueueOnMainThread(delegate() {
                            BestJoinScreen.Instance.ShowTimeCountDown(waitTime);
                        });
                    }

                    break;
                }
                case 403: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var versionClient = eh.izh(binaryReader);
                    var urlUpdateClient = eh.izj(binaryReader);
                    var messageUpdateClient = eh.izj(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        UnityEngine.Debug.Log((object)"SERVER_INFO : update");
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
                case 407: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var rooms = eh.izf(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarClanListRoomScreen.Instance.UpdateRoom(rooms);
                    });
                    break;
                }
                case 408: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var rooms = eh.izf(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarClanAccessScreen.Instance.UpdateRoom(rooms);
                    });
                    break;
                }
                case 401: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var huyTong1 = eh.izh(binaryReader);
                    var huyTong2 = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        BestJoinScreen.Instance.ShowHP(huyTong1, huyTong2);
                    });
                    break;
                }
                case 412: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var messages = eh.izg(binaryReader);
                    var raceId = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        ChooseClanWarScreen.Instance.Oke_Dau(messages, raceId);
                    });
                    break;
                }
                case 409: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var room1 = eh.izh(binaryReader) + 1;
                    UnityEngine.Debug.Log((object)("ROOM1:" + room1));
                    var room2 = eh.izh(binaryReader) + 1;
                    UnityEngine.Debug.Log((object)("ROOM2:" + room2));
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanScreenNew.Instance.Battle_Tour32(room1, room2);
                    });
                    break;
                }
                case 410: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var sumTotal = eh.izf(binaryReader);
                    for (var i = 0; i < sumTotal.Length; i++) {
                        UnityEngine.Debug.Log((object)("FIGHTING_TOUR32_RESULT :" + sumTotal[i]));
                    }

                    var winPoint = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("FIGHTING_TOUR32_RESULT" + winPoint));
                    var idIcon = eh.izh(binaryReader);
                    var nameMemberWin = eh.izj(binaryReader);
                    var messMatchs = eh.izg(binaryReader);
                    UnityEngine.Debug.Log((object)("messMatchs32            :" + messMatchs.Length));
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanScreenNew.Instance.result32(sumTotal, winPoint, idIcon, nameMemberWin, messMatchs);
                    });
                    break;
                }
                case 413: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var sumTotal = eh.izf(binaryReader);
                    for (var i = 0; i < sumTotal.Length; i++) {
                        UnityEngine.Debug.Log((object)("FIGHTING_TOUR16_RESULT :" + sumTotal[i]));
                    }

                    var winPoint = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("FIGHTING_TOUR16_RESULT" + winPoint));
                    var idIcon = eh.izh(binaryReader);
                    var nameMemberWin = eh.izj(binaryReader);
                    var messMatchs = eh.izg(binaryReader);
                    UnityEngine.Debug.Log((object)("messMatchs16            :" + messMatchs.Length));
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanScreenNew.Instance.result16(sumTotal, winPoint, idIcon, nameMemberWin, messMatchs);
                    });
                    break;
                }
                case 414: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanScreenNew.Instance.Tour32();
                    });
                    break;
                }
                case 415: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var tourType = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("FIGHTING_TOUR_2:   " + tourType));
                    if (tourType != -1) {
                        ThreadControl.QueueOnMainThread(delegate() {
                            ClanScreenNew.Instance.Tour2();
                        });
                    }

                    if (tourType == 1) {
                        UnityEngine.Debug.Log((object)("FIGHTING_TOUR_2:   " + tourType));
                        var winPoint = eh.izh(binaryReader);
                        UnityEngine.Debug.Log((object)("TIME   : " + winPoint));
                        var fighterItems = eh.izc(binaryReader, typeof(bc));
                        var fighters = new bc[fighterItems.Length];
                        for (var i = 0; i < fighters.Length; i++) {
                            fighters[i] = (bc)fighterItems[i];
                            UnityEngine.Debug.Log((object)("FIGHTING_TOUR_2 Fighter:" + fighters[i].dty +
                                                           "  raceId:" + fighters[i].dtw));
                        }

                        var messRoundResult = eh.izj(binaryReader);
                        UnityEngine.Debug.Log(
                            (object)("22222222222222222222222222222222222222 " + messRoundResult));
                        ThreadControl.QueueOnMainThread(delegate() {
                            ClanScreenNew.Instance.result(winPoint, fighters, messRoundResult);
                        });
                    } else if (tourType == 2) {
                        UnityEngine.Debug.Log((object)("FIGHTING_TOUR_2 HHHHHHHHHHHHHHHHHHHHHHHHHHHH:   " +
                                                       tourType));
                        var fighterItems = eh.izc(binaryReader, typeof(bc));
                        var fighters = new bc[fighterItems.Length];
                        for (var i = 0; i < fighters.Length; i++) {
                            fighters[i] = (bc)fighterItems[i];
                            UnityEngine.Debug.Log((object)("FIGHTING_TOUR_2 Fighter: " + fighters[i].dty +
                                                           "  raceId:" + fighters[i].dtw));
                        }

                        var sumTotal1 = eh.izf(binaryReader);
                        for (var i = 0; i < sumTotal1.Length; i++) {
                            UnityEngine.Debug.Log((object)("ROUND14424234  :  " + sumTotal1[i]));
                        }

                        var sumTotal2 = eh.izf(binaryReader);
                        for (var i = 0; i < sumTotal2.Length; i++) {
                            UnityEngine.Debug.Log((object)("ROUND1234242  :  " + sumTotal2[i]));
                        }

                        var winRace = eh.izh(binaryReader);
                        UnityEngine.Debug.Log((object)("Win123 " + winRace));
                        var winPoint = eh.izh(binaryReader);
                        var idIcon = eh.izj(binaryReader);
                        var match14 = eh.izg(binaryReader);
                        UnityEngine.Debug.Log((object)("match14R_2   " + match14.Length));
                        var match12 = eh.izg(binaryReader);
                        UnityEngine.Debug.Log((object)("match12R_2   " + match12.Length));
                        var match11 = eh.izg(binaryReader);
                        UnityEngine.Debug.Log((object)("match11R_2   " + match11.Length));
                        var currentClanId = eh.izh(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            ClanScreenNew.Instance.resultTour2(fighters, sumTotal1, sumTotal2, winRace, winPoint,
                                idIcon, match14, match12, match11, currentClanId);
                        });
                    } else if (tourType == -1) {
                        UnityEngine.Debug.Log((object)("FIGHTING_TOUR_2:   " + tourType));
                        var fighterItems = eh.izc(binaryReader, typeof(bc));
                        var fighters = new bc[fighterItems.Length];
                        for (var i = 0; i < fighters.Length; i++) {
                            fighters[i] = (bc)fighterItems[i];
                            UnityEngine.Debug.Log((object)("FIGHTING_TOUR_2 Fighter: " + fighters[i].dty +
                                                           "  raceId:" + fighters[i].dtw));
                        }

                        var sumTotal1 = eh.izf(binaryReader);
                        for (var i = 0; i < sumTotal1.Length; i++) {
                            UnityEngine.Debug.Log((object)("ROUND14424234  :  " + sumTotal1[i]));
                        }

                        var sumTotal2 = eh.izf(binaryReader);
                        for (var i = 0; i < sumTotal2.Length; i++) {
                            UnityEngine.Debug.Log((object)("ROUND1234242  :  " + sumTotal2[i]));
                        }

                        var winRace = eh.izh(binaryReader);
                        UnityEngine.Debug.Log((object)("Win123 " + winRace));
                        var winPoint = eh.izh(binaryReader);
                        var idIcon = eh.izj(binaryReader);
                        var matchEnds = eh.izg(binaryReader);
                        UnityEngine.Debug.Log((object)("matchsEnd   " + matchEnds.Length));
                        var currentClanId = eh.izh(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            ClanScreenNew.Instance.resultEnd(fighters, sumTotal1, sumTotal2, winRace, winPoint, idIcon,
                                matchEnds, currentClanId);
                        });
                    }

                    break;
                }
                case 416: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var resultBetting = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("successBettingsuccessBetting  " + resultBetting));
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanScreenNew.Instance.successBetting(resultBetting);
                    });
                    break;
                }
                case 417: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var sumTotal1 = eh.izf(binaryReader);
                    for (var i = 0; i < sumTotal1.Length; i++) {
                        UnityEngine.Debug.Log((object)("ROUND14 GGGG :  " + sumTotal1[i]));
                    }

                    var sumTotal2 = eh.izf(binaryReader);
                    for (var i = 0; i < sumTotal2.Length; i++) {
                        UnityEngine.Debug.Log((object)("ROUND12 GGGG :  " + sumTotal2[i]));
                    }

                    var winRace = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("winR :  " + winRace));
                    var winPoint = eh.izh(binaryReader);
                    var idIcon = eh.izj(binaryReader);
                    var match14 = eh.izg(binaryReader);
                    UnityEngine.Debug.Log((object)("match14R   " + match14.Length));
                    var match12 = eh.izg(binaryReader);
                    UnityEngine.Debug.Log((object)("match12R   " + match12.Length));
                    var match11 = eh.izg(binaryReader);
                    UnityEngine.Debug.Log((object)("match11R   " + match11.Length));
                    ThreadControl.QueueOnMainThread(delegate() {
                        ClanScreenNew.Instance.isTour3(sumTotal1, sumTotal2, winRace, winPoint, match14, match12,
                            match11, idIcon);
                    });
                    break;
                }
                case 418: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var replayValue = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)(replayValue + "????????????????????????"));
                    k.yx = (dc)eh.euv(binaryReader, typeof(dc));
                    if (k.yx != null) {
                        k.yx.elu = -1;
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
                case 420: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    try {
                        var timeTakePlace = eh.izh(binaryReader);
                        UnityEngine.Debug.Log((object)("timeTakePlace:" + timeTakePlace));
                        if (LockScene.currentScreen.Equals("MainMenuScreen")) {
                            ThreadControl.QueueOnMainThread(delegate() {
                                MainMenuScreen.Instance.ShowTime(timeTakePlace);
                            });
                        }
                    } catch (Exception) {
                    }

                    break;
                }
                case 54:
                case 55:
                    break;
                case 59: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    k.aae = (dn)eh.euv(binaryReader, typeof(dn));
                    UnityEngine.Debug.Log((object)"get balance");
                    ThreadControl.QueueOnMainThread(delegate() {
                        ShopItemScreen.Instance.getBalance();
                    });
                    break;
                }
                case 60: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var energy = eh.izh(binaryReader);
                    var maxEnergy = eh.izh(binaryReader);
                    var energyTime = eh.izh(binaryReader);
                    EnergyCount.Instance.setEnergy(energy, maxEnergy, energyTime);
                    break;
                }
                case 62: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var activityPoint = eh.izh(binaryReader);
                    var questItems = eh.izc(binaryReader, typeof(dq));
                    UnityEngine.Debug.Log((object)("activitypoint = " + activityPoint +
                                                   ", get list quest length = " + questItems.Length));
                    var quests = new dq[questItems.Length];
                    for (var i = 0; i < quests.Length; i++) {
                        quests[i] = (dq)questItems[i];
                    }

                    var rewardCount = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("list reward : " + rewardCount));
                    var rewards = eh.izf(binaryReader);

                    ThreadControl.QueueOnMainThread(delegate() {
                        QuestScreenScript.Instance.receiveQuestList(activityPoint, quests.ToList<dq>(), rewards);
                    });
                    break;
                }
                case 65: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var questReward = eh.euv(binaryReader, typeof(dl));
                    UnityEngine.Debug.Log((object)(questReward == null));
                    ThreadControl.QueueOnMainThread(delegate() {
                        QuestScreenScript.Instance.receiveQuestReward(questReward);
                    });
                    break;
                }
                case 66: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var activityPoint = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        QuestScreenScript.Instance.receiveQuestSuccess(activityPoint);
                    });
                    break;
                }
                case 700: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var infoType = eh.izh(binaryReader);
                    if (infoType == 1) {
                        var itemList = eh.izc(binaryReader, typeof(cu));
                        var items = new cu[itemList.Length];
                        for (var i = 0; i < itemList.Length; i++) {
                            items[i] = (cu)itemList[i];
                        }

                        var materials = new System.Collections.Generic.Dictionary<int, int>();
                        var material0 = eh.izh(binaryReader);
                        materials.Add(0, material0);
                        var material1 = eh.izh(binaryReader);
                        materials.Add(1, material1);
                        var material2 = eh.izh(binaryReader);
                        materials.Add(2, material2);
                        var itemValue = eh.izh(binaryReader);
                        UpgradeItemScreen.Instance.ShowListAllItem(items.ToList<cu>(), materials, itemValue);
                        break;
                    }

                    if (infoType == 2) {
                        var nguyenThach = eh.izh(binaryReader);
                        UpgradeItemScreen.Instance.ShowNguyenThach(nguyenThach);
                        break;
                    }

                    if (infoType == 3) {
                        var dungHopKhoang = eh.izh(binaryReader);
                        UpgradeItemScreen.Instance.ShowDungHopKhoang(dungHopKhoang);
                    }

                    break;
                }
                case 701: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var upgradeResult = eh.izh(binaryReader);
                    UpgradeItemScreen.Instance.UpgradeItemSuccess(upgradeResult);
                    break;
                }
                case 702: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var upgradeResult = eh.izh(binaryReader);
                    UpgradeItemScreen.Instance.UpgradeCardSuccess(upgradeResult);
                    break;
                }
                case 703: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var createResult = eh.izh(binaryReader);
                    UpgradeItemScreen.Instance.CreateCardSuccess(createResult);
                    break;
                }
                case 707: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var upgradeResult = eh.izh(binaryReader);
                    UpgradeItemScreen.Instance.UpgradeGodSuccess(upgradeResult);
                    break;
                }
                case 600: {
                    if (LockScene.currentScreen.Equals("InventorScreen")) {
                        InventorScreenScript.Instance.inventor_List(pack.getBody());
                    }

                    break;
                }
                case 603: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var useResult = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("INVENTORY_USE_EQUIPMENT CheckSUccess:" + useResult));
                    if (useResult == 1) {
                        var equipmentItems = eh.izc(binaryReader, typeof(cu));
                        var equipments = new cu[equipmentItems.Length];
                        UnityEngine.Debug.Log((object)(" Lenght       :" + equipmentItems.Length));
                        for (var i = 0; i < equipments.Length; i++) {
                            equipments[i] = (cu)equipmentItems[i];
                            if (equipmentItems[i] != null) {
                                UnityEngine.Debug.Log((object)("INVENTORY_USE_EQUIPMENT:" + equipments[i].ejs +
                                                               "  level:" + equipments[i].ejv + " amount:" +
                                                               equipments[i].ejw));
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
                    var splitResult = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("INVENTORY_ITEM_SPLIT CheckSUccess:" + splitResult));
                    if (splitResult == 1) {
                        var equipmentItems = eh.izc(binaryReader, typeof(cu));
                        var equipments = new cu[equipmentItems.Length];
                        UnityEngine.Debug.Log((object)(" Lenght       :" + equipmentItems.Length));
                        for (var i = 0; i < equipments.Length; i++) {
                            equipments[i] = (cu)equipmentItems[i];
                            if (equipments[i] != null) {
                                UnityEngine.Debug.Log((object)("INVENTORY_USE_EQUIPMENT:" + equipments[i].ejs +
                                                               "  level:" + equipments[i].ejv + " amount:" +
                                                               equipments[i].ejw));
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
                    var joinResult = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("INVENTORY_ITEM_JOIN CheckSUccess:" + joinResult));
                    if (joinResult == 1) {
                        var equipmentItems = eh.izc(binaryReader, typeof(cu));
                        var equipments = new cu[equipmentItems.Length];
                        UnityEngine.Debug.Log((object)(" Lenght       :" + equipmentItems.Length));
                        for (var i = 0; i < equipments.Length; i++) {
                            equipments[i] = (cu)equipmentItems[i];
                            if (equipments[i] != null) {
                                UnityEngine.Debug.Log((object)("INVENTORY_USE_EQUIPMENT:" + equipments[i].ejs +
                                                               "  level:" + equipments[i].ejv + " amount:" +
                                                               equipments[i].ejw));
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
                case 610: {
                    if (LockScene.currentScreen.Equals("InventorScreen")) {
                        InventorScreenScript.Instance.Inventory_Equipment_Info(pack.getBody());
                    } else if (LockScene.currentScreen.Equals("UpgradeItemScreen")) {
                        UpgradeItemScreen.Instance.Inventory_Equipment_Info(pack.getBody());
                    }

                    break;
                }
                case 800: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);

                    try {
                        var rewardInfos = eh.izc(binaryReader, typeof(ds));
                        var currentLevel = eh.izh(binaryReader);
                        var currentExp = eh.izh(binaryReader);
                        var currentCrystal = eh.izh(binaryReader);
                        ThreadControl.QueueOnMainThread(delegate() {
                            AwardScreen.Instance.ReciveListGiftAward(rewardInfos, currentLevel, currentExp, currentCrystal);
                        });
                    } catch (Exception exception) {
                        UnityEngine.Debug.LogError((object)exception.ToString());
                    }

                    break;
                }
                case 802: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var winLogin = eh.izh(binaryReader);

                    ThreadControl.QueueOnMainThread(delegate() {
                        GiftCode.Instance.DangNhapSuccess(winLogin);
                    });
                    break;
                }
                case 803: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);

                    try {
                        var giftCodeInfos = eh.izc(binaryReader, typeof(dw));
                        var score = eh.izh(binaryReader);

                        ThreadControl.QueueOnMainThread(delegate() {
                            AwardNapThe.Instance.ReciveListGiftCode(giftCodeInfos, score);
                        });
                    } catch (Exception exception) {
                        UnityEngine.Debug.LogError((object)exception.ToString());
                    }

                    break;
                }
                case 805: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var total = eh.izh(binaryReader);

                    ThreadControl.QueueOnMainThread(delegate() {
                        GiftCode.Instance.GetTotalSuccess(total);
                    });

                    break;
                }
                case 207: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var cardType = eh.izh(binaryReader);
                    ei[] cards = null;
                    if (cardType == 1) {
                        cards = eh.izc(binaryReader, typeof(bq));
                    } else if (cardType == 2) {
                        cards = eh.izc(binaryReader, typeof(bw));
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
                        ShopItemScreen.Instance.setCardAfterBuy(cardType, cards);
                    });
                    break;
                }
                case 850: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var currentLevel = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("TOWER_MAIN AUTO" + currentLevel));
                    var maxLevel = eh.izh(binaryReader);
                    var dailyReward = eh.izh(binaryReader);
                    var rewardIndex = eh.izh(binaryReader);
                    var ticketCurrent = eh.izh(binaryReader);
                    var imageW1 = eh.izf(binaryReader);
                    var imageW2 = eh.izf(binaryReader);
                    var lastTimePass = eh.izh(binaryReader);
                    var level = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        TowerMainScreen.Instance.ShowTower(currentLevel, maxLevel, dailyReward, rewardIndex, imageW1,
                            imageW2, ticketCurrent, lastTimePass);
                        AssassinScreen.Instance.showPass(lastTimePass, level);
                    });
                    break;
                }
                case 851: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var currentLevel = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        TowerMainScreen.Instance.ShowTowerCurrentLevel(currentLevel);
                    });
                    break;
                }
                case 852: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var sortGod = eh.izj(binaryReader);
                    var sortSpell = eh.izj(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        TowerMainScreen.Instance.TowerSort(sortGod, sortSpell);
                    });
                    break;
                }
                case 853: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    ThreadControl.QueueOnMainThread(delegate() {
                        TowerRecruitScreen.Instance.UpdateTime();
                    });
                    break;
                }
                case 854: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var shopItems = eh.izc(binaryReader, typeof(be));
                    var items = new be[shopItems.Length];
                    for (var i = 0; i < items.Length; i++) {
                        items[i] = (be)shopItems[i];
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
                        AssassinScreen.Instance.initListShop(items);
                    });
                    break;
                }
                case 855: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    UnityEngine.Debug.Log((object)"AAAAAAAABBBBBBBBBBBBBBBBBBBBBBBBBbb");
                    var soulCount = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("BBBBBBBB So Hon tuong:" + soulCount));
                    var heroItems = eh.izc(binaryReader, typeof(bf));
                    UnityEngine.Debug.Log((object)("AAAAAAAA So luong:" + heroItems.Length));
                    var received = eh.izf(binaryReader);
                    UnityEngine.Debug.Log((object)("Da Nhan bao nhieu :" + received.Length));
                    for (var i = 0; i < received.Length; i++) {
                        UnityEngine.Debug.Log((object)("Da Nhan:" + received[i]));
                    }

                    var heroes = new bf[heroItems.Length];
                    for (var i = 0; i < heroes.Length; i++) {
                        heroes[i] = (bf)heroItems[i];
                        UnityEngine.Debug.Log((object)("TowerRecruit: " + heroes[i].dun + " Sohonthe:" +
                                                       heroes[i].dum));
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
                        TowerRecruitScreen.Instance.ShowHero(heroes, soulCount, received);
                    });
                    break;
                }
                case 856: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var currentLevel = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        RoomTowerScreen.Instance.towerShowItem(currentLevel);
                        AssassinScreen.Instance.towerKilled(currentLevel);
                    });
                    break;
                }
                case 857: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var level = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("TOWER_PASSTOWER_PASSTOWER_PASS:" + level));
                    ThreadControl.QueueOnMainThread(delegate() {
                        AssassinScreen.Instance.showPass(level, level);
                        LockScene.Instance.ShowPopupBuyTickerSuccess();
                    });
                    break;
                }
                case 858: {
                    AssassinScreen.Instance.TowerBuyTicket(pack.getBody());
                    break;
                }
                case 1009: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var card = (bq)eh.euv(binaryReader, typeof(bq));
                    var cardValue = eh.izh(binaryReader);
                    k.abp(card, cardValue);
                    break;
                }
                case 1011: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var cardItems = eh.izc(binaryReader, typeof(bq));
                    var cards = new bq[cardItems.Length];
                    UnityEngine.Debug.Log((object)(" Lenght       :" + cardItems.Length));
                    var shareCount = 0;
                    for (var i = 0; i < cardItems.Length; i++) {
                        cards[i] = (bq)cardItems[i];
                        var cardSheet = k.imn(cards[i].dxl);
                        if (cardSheet.dwn <= 3) {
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

                        shareCount += 1;
                        LockScene.Instance.showFbCardShare(cards[i].dxm, cardSheet.dwi, false, shareCount);
                    }

                    var cardValue = eh.izh(binaryReader);
                    k.abp(cards, cardValue);
                    break;
                }
                case 1012: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var cardId = eh.izh(binaryReader);
                    var cardValue = eh.izh(binaryReader);
                    var extraValue = eh.izh(binaryReader);
                    k.abr(cardId, cardValue, extraValue);
                    break;
                }
                case 1031: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var cardIds = eh.izf(binaryReader);
                    var cardValue = eh.izh(binaryReader);
                    var extraValue = eh.izh(binaryReader);
                    k.abr(cardIds, cardValue, extraValue);
                    break;
                }
                case 1013: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var card = (bq)eh.euv(binaryReader, typeof(bq));
                    var cardValue = eh.izh(binaryReader);
                    k.abp(card, cardValue);
                    break;
                }
                case 1016: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var skill = (bw)eh.euv(binaryReader, typeof(bw));
                    var skillValue = eh.izh(binaryReader);
                    k.abp(skill, skillValue);
                    break;
                }
                case 1017: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var skillItems = eh.izc(binaryReader, typeof(bw));
                    var skills = new bw[skillItems.Length];
                    UnityEngine.Debug.Log((object)(" Lenght       :" + skillItems.Length));
                    for (var i = 0; i < skillItems.Length; i++) {
                        skills[i] = (bw)skillItems[i];
                    }

                    var skillValue = eh.izh(binaryReader);
                    k.abp(skills, skillValue);
                    break;
                }
                case 1018: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var skillId = eh.izh(binaryReader);
                    var skillValue = eh.izh(binaryReader);
                    var extraValue = eh.izh(binaryReader);
                    k.abu(skillId, skillValue, extraValue);
                    break;
                }
                case 1032: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var skillIds = eh.izf(binaryReader);
                    var skillValue = eh.izh(binaryReader);
                    var extraValue = eh.izh(binaryReader);
                    k.abu(skillIds, skillValue, extraValue);
                    break;
                }
                case 1019: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var skill = (bw)eh.euv(binaryReader, typeof(bw));
                    var skillValue = eh.izh(binaryReader);
                    k.abp(skill, skillValue);
                    break;
                }
                case 750: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var currentRoomId = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        RoomTowerScreen.Instance.showCurrentRoom(currentRoomId);
                    });
                    break;
                }
                case 751: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var roomId = eh.izh(binaryReader);
                    var message = eh.izj(binaryReader);
                    var senderName = eh.izj(binaryReader);
                    var senderValue = eh.izh(binaryReader);
                    var senderIcon = eh.izj(binaryReader);
                    var nickName = senderName;

                    var log = new df();
                    log.emv = message;
                    log.emw = nickName;
                    log.emz = senderIcon;

                    if (roomId == MessageLogs.roomGlobalId) {
                        MessageLogs.logGlobals.Add(log);
                    } else if (roomId == MessageLogs.roomPrivateId) {
                        MessageLogs.logPrivates.Add(log);
                    } else if (roomId == MessageLogs.roomRaceId) {
                        MessageLogs.logRaces.Add(log);
                    }

                    ThreadControl.QueueOnMainThread(delegate() { });
                    break;
                }
                case 752: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var roomKind = eh.izh(binaryReader);
                    var roomId = eh.izh(binaryReader);
                    var logItems = eh.izc(binaryReader, typeof(df));
                    var logs = new df[logItems.Length];
                    for (var i = 0; i < logs.Length; i++) {
                        logs[i] = (df)logItems[i];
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
                case 10000: {
                    var heroes = eh.izb(pack.getBody(), typeof(dm));
                    TestDeck.Instance.getListHeroTest(heroes);
                    break;
                }
                case 10002: {
                    k.yx = (dc)eh.euv(pack.getBody(), typeof(dc));
                    k.yx.elu = WarScreen.TEST;
                    TestDeck.Instance.goToTestMatch();
                    break;
                }
                case 256: {
                    MainMenuScreen.Instance.receiveEventBoxLuckyShow(pack.getBody());
                    break;
                }
                case 257: {
                    MainMenuScreen.Instance.receiveEventBoxLuckySubmit(pack.getBody());
                    break;
                }
                case 252: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var gold = eh.izh(binaryReader);
                    var ranks = eh.izc(binaryReader, typeof(di));
                    ThreadControl.QueueOnMainThread(delegate() {
                        SystemRankScreen.Instance.reciveInfoRank(gold, ranks);
                    });
                    break;
                }
                case 253: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var gold = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        SystemRankScreen.Instance.reciveGoldUpdateBoss(gold);
                    });
                    break;
                }
                case 254: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var hp = eh.izh(binaryReader);
                    var iconSender = eh.izj(binaryReader);
                    var rank = eh.izh(binaryReader);
                    var hpMax = eh.izh(binaryReader);
                    var numAttack = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        SystemRankScreen.Instance.reciveBossHPUpdate(hp, iconSender, rank, hpMax, numAttack);
                    });
                    break;
                }
                case 255: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var goldAdd = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        SystemRankScreen.Instance.reciveGoldUpdate(goldAdd);
                    });
                    break;
                }
                case 250: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var announcements = eh.izc(binaryReader, typeof(dj));
                    ThreadControl.QueueOnMainThread(delegate() {
                        SystemRankScreen.Instance.reciveListAnnouncement(announcements);
                    });
                    break;
                }
                case 251: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var currentPosition = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        SystemRankScreen.Instance.reciveScrollTop(currentPosition);
                    });
                    break;
                }
                case 258: {
                    MainMenuScreen.Instance.receiveEventBoxLuckyRank(pack.getBody());
                    break;
                }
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
                case 705: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var nguyenThach = eh.izh(binaryReader);
                    var required = eh.izh(binaryReader);
                    UpgradeItemScreen.Instance.ShowNguyenThachToUpgrade(nguyenThach, required);
                    break;
                }
                case 710: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var dungHopKhoang = eh.izh(binaryReader);
                    var required = eh.izh(binaryReader);
                    UpgradeItemScreen.Instance.ShowDungHopKhoangToUpgrade(dungHopKhoang, required);
                    break;
                }
                case 706: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var processResult = eh.izh(binaryReader);
                    EditDeckScreen.Instance.TeCardProcessContinues(processResult);
                    break;
                }
                case 709: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var destroyResult = eh.izh(binaryReader);
                    EditDeckScreen.Instance.ShowDestroyGodSuccess(destroyResult);
                    break;
                }
                case 2000: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var mineItems = eh.izc(binaryReader, typeof(cm));
                    UnityEngine.Debug.Log((object)("get list mineInfo " + mineItems.Length));
                    var mines = new cm[mineItems.Length];
                    for (var i = 0; i < mineItems.Length; i++) {
                        mines[i] = (cm)mineItems[i];
                    }

                    var mineValue1 = eh.izh(binaryReader);
                    var mineValue2 = eh.izh(binaryReader);
                    var mineValue3 = eh.izh(binaryReader);
                    var mineValue4 = eh.izh(binaryReader);
                    WarAssetScreen.Instance.UpdateInfos(mines, mineValue1, mineValue2, mineValue3, mineValue4);
                    break;
                }
                case 2002: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    k.yx = (dc)eh.euv(binaryReader, typeof(dc));
                    if (k.yx != null) {
                        k.yx.elu = -1;
                    }

                    WarAssetScreen.Instance.ShowNextScreenReplay();
                    break;
                }
                case 2003: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    k.yx = (dc)eh.euv(binaryReader, typeof(dc));
                    if (k.yx != null) {
                        k.yx.elu = -1;
                    }

                    WarAssetScreen.Instance.ShowNextScreenReplay();
                    break;
                }
                case 2001: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var mine = (cm)eh.euv(binaryReader, typeof(cm));
                    if (LockScene.currentScreen.Equals("WarAssetScreen")) {
                        WarAssetScreen.Instance.UpdateInfos(mine);
                    }

                    break;
                }
                case 2006: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var money = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        WarAssetScreen.Instance.ChangeMineSuccess(money);
                    });
                    break;
                }
                case 650: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var bossValue1 = eh.izh(binaryReader);
                    var bossValue2 = eh.izh(binaryReader);
                    var bossValue3 = eh.izh(binaryReader);
                    var bossValue4 = eh.izh(binaryReader);
                    var bossValue5 = eh.izh(binaryReader);
                    var bossText = eh.izj(binaryReader);
                    var bossValue6 = eh.izh(binaryReader);
                    var bossValue7 = eh.izh(binaryReader);
                    DemonScreen.Instance.getBossInfo(bossValue1, bossValue2, bossValue3, bossValue4, bossValue5,
                        bossText, bossValue6, bossValue7);
                    break;
                }
                case 651: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var bossHp = eh.izh(binaryReader);
                    var attack = eh.izh(binaryReader);
                    k.aah = bossHp;
                    ThreadControl.QueueOnMainThread(delegate() {
                        DemonScreen.Instance.updateHpBossAndHpUser(attack);
                    });
                    break;
                }
                case 652: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var fightValue1 = eh.izh(binaryReader);
                    var fightValue2 = eh.izh(binaryReader);
                    var fightValue3 = eh.izh(binaryReader);
                    DemonScreen.Instance.fighting(fightValue1, fightValue2, fightValue3);
                    break;
                }
                case 653: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var hoi = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("hihohohohihi-----" + hoi));
                    ThreadControl.QueueOnMainThread(delegate() {
                        DemonScreen.Instance.showHoi(hoi);
                    });
                    break;
                }
                case 655: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var refreshValue = eh.izh(binaryReader);
                    DemonScreen.Instance.getRefresh(refreshValue);
                    break;
                }
                case 656: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);

                    try {
                        k.yx = (dc)eh.euv(binaryReader, typeof(dc));
                        k.aai = eh.izh(binaryReader);
                        k.aaj = eh.izh(binaryReader);
                        k.aak = eh.izh(binaryReader);
                        DemonScreen.Instance.goToMatch();
                    } catch (Exception exception) {
                        UnityEngine.Debug.LogException(exception);
                    }

                    break;
                }
                case 657: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var rankNames = eh.izg(binaryReader);
                    var rankValue1 = eh.izh(binaryReader);
                    var rankValue2 = eh.izh(binaryReader);
                    var rankValue3 = eh.izh(binaryReader);
                    DemonScreen.Instance.showRank(rankNames, rankValue1, rankValue2, rankValue3);
                    break;
                }
                case 658: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var giftItems1 = eh.izc(binaryReader, typeof(dh));
                    var giftItems2 = eh.izc(binaryReader, typeof(dg));
                    DemonScreen.Instance.showGift(giftItems1, giftItems2);
                    break;
                }
                case 900: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var friends = eh.izg(binaryReader);
                    FriendScreen.Instance.getListFriend(friends);
                    break;
                }
                case 901: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var friends = eh.izg(binaryReader);
                    FriendScreen.Instance.getListFriendSearch(friends);
                    break;
                }
                case 903: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var sendResult = eh.izh(binaryReader);
                    FriendScreen.Instance.sendEnergySuccess(sendResult);
                    break;
                }
                case 904: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var receiveResult = eh.izh(binaryReader);
                    FriendScreen.Instance.receiveEnergySuccess(receiveResult);
                    break;
                }
                case 906: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var requests = eh.izg(binaryReader);
                    FriendScreen.Instance.getListRequestFriend(requests);
                    break;
                }
                case 907: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var acceptResult = eh.izh(binaryReader);
                    FriendScreen.Instance.acceptRequestSuccess(acceptResult);
                    break;
                }
                case 908: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var deleteResult = eh.izh(binaryReader);
                    FriendScreen.Instance.deleteRequestSuccess(deleteResult);
                    break;
                }
                case 912: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var sendResult = eh.izh(binaryReader);
                    FriendScreen.Instance.sendRequestSuccess(sendResult);
                    break;
                }
                case 909: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var friends = eh.izg(binaryReader);
                    FriendScreen.Instance.getListFriend(friends);
                    break;
                }
                case 910: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var friends = eh.izg(binaryReader);
                    FriendScreen.Instance.getListFindFriend(friends);
                    break;
                }
                case 914: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var requests = eh.izg(binaryReader);
                    FriendScreen.Instance.getListRequestFriendBySearch(requests);
                    break;
                }
                case 915: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    k.yx = (dc)eh.euv(binaryReader, typeof(dc));
                    FriendScreen.Instance.goToMatch();
                    break;
                }
                case 902: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var info = eh.izg(binaryReader);
                    FriendScreen.Instance.getInfo(info);
                    break;
                }
                case 905: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var deleteResult = eh.izh(binaryReader);
                    FriendScreen.Instance.deleteFriendSuccess(deleteResult);
                    break;
                }
                case 780: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var mailValue = eh.izh(binaryReader);
                    var mails = eh.izc(binaryReader, typeof(dv));
                    MailScreen.Instance.getMail(mailValue, mails);
                    break;
                }
                case 782: {
                    MailScreen.Instance.deleteMailSuccess();
                    break;
                }
                case 781: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var buttonType = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)("button type = " + buttonType));
                    switch (buttonType) {
                        case 3: {
                            var friendName = eh.izj(binaryReader);
                            MailScreen.Instance.acceptFriendSuccess(friendName);
                            break;
                        }
                        case 4:
                            MailScreen.Instance.rejectFriendSuccess();
                            break;
                        case 1: {
                            var replayValue = eh.izh(binaryReader);
                            k.yx = (dc)eh.euv(binaryReader, typeof(dc));
                            if (k.yx != null) {
                                k.yx.elu = -1;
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
                case 783: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    k.aao = eh.izh(binaryReader);
                    UnityEngine.Debug.Log((object)k.aao);
                    ThreadControl.QueueOnMainThread(delegate() {
                        MenuLastScreen.Instance.showMenuLast();
                    });
                    break;
                }
                case 2007: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    k.yx = (dc)eh.euv(binaryReader, typeof(dc));
                    k.yz = 0;
                    if (k.yx != null) {
                        k.yx.elu = 5;
                    }

                    ThreadControl.QueueOnMainThread(delegate() {
                        WarBossScreen.Instance.goToMatch();
                    });
                    break;
                }
                case 68: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var avatarResult = eh.izh(binaryReader);
                    SettingScreen.Instance.ShowChoiceAvatarResult(avatarResult);
                    break;
                }
                case 1025: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var selectResult = eh.izh(binaryReader);
                    EditDeckScreen.Instance.ResultSelectDeck();
                    break;
                }
                case 1026: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var selectResult = eh.izh(binaryReader);
                    WarAssetScreen.Instance.ResultSelectDeck();
                    break;
                }
                case 506: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var times = eh.izh(binaryReader);

                    ThreadControl.QueueOnMainThread(delegate() {
                        RankScreenScript.Instance.receiveRankTime(times);
                    });
                    break;
                }
                case 71: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    k.yw = k.yv.eoo;
                    k.yv = (dm)eh.euv(binaryReader, typeof(dm));
                    if (k.yw < k.yv.eoo) {
                        k.abi = true;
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
                case 510: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var patrols = new string[3];
                    var patrol1 = eh.izj(binaryReader);
                    var patrol2 = eh.izj(binaryReader);
                    var patrol3 = eh.izj(binaryReader);
                    var patrolValue = eh.izh(binaryReader);
                    patrols[0] = patrol1;
                    patrols[1] = patrol2;
                    patrols[2] = patrol3;
                    Tuantra.Instance.getListPatrol(patrols, patrolValue);
                    if (!string.Empty.Equals(patrol1)) {
                        var rewards = eh.izc(binaryReader, typeof(cy));
                        Tuantra.Instance.setReward(rewards);
                    } else {
                        Tuantra.Instance.setReward(null);
                    }

                    break;
                }
                case 511: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var patrols = new string[3];
                    var patrol1 = eh.izj(binaryReader);
                    var patrol2 = eh.izj(binaryReader);
                    var patrol3 = eh.izj(binaryReader);
                    patrols[0] = patrol1;
                    patrols[1] = patrol2;
                    patrols[2] = patrol3;
                    Tuantra.Instance.getListPatrolShuffle(patrols);
                    if (!string.Empty.Equals(patrol1)) {
                        var rewards = eh.izc(binaryReader, typeof(cy));
                        Tuantra.Instance.setReward(rewards);
                    } else {
                        Tuantra.Instance.setReward(null);
                    }

                    break;
                }
                case 512: {
                    try {
                        memoryStream = new MemoryStream(pack.getBody());
                        binaryReader = new BinaryReader(memoryStream);
                        var patrol1 = eh.izj(binaryReader);
                        var patrol2 = eh.izj(binaryReader);
                        var patrol3 = eh.izj(binaryReader);
                        var patrols = new string[3];
                        patrols[0] = patrol1;
                        patrols[1] = patrol2;
                        patrols[2] = patrol3;
                        Tuantra.Instance.getListPatrol(patrols, -1);
                        if (!string.Empty.Equals(patrol1)) {
                            var rewards = eh.izc(binaryReader, typeof(cy));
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
                case 513: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var exchangeResult = eh.izh(binaryReader);
                    Tuantra.Instance.exchangeSuccess(exchangeResult);
                    break;
                }
                case 514: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    Tuantra.Instance.getReward();
                    break;
                }
                case 1: {
                    ad.aij(pack.getBody());
                    break;
                }
                case 138: {
                    CampaignScreen.Instance.DisableLockScreen();
                    break;
                }
                case 1027: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var lockResult = eh.izh(binaryReader);
                    if (lockResult == 1) {
                        CardView.Instance.DisableLock();
                    }

                    break;
                }
                case 2009: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var mineTime1 = eh.izh(binaryReader);
                    var mineTime2 = eh.izh(binaryReader);
                    EnergyCount.Instance.setTimeMine(mineTime1, mineTime2);
                    break;
                }
                case 1028: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var deckValue = eh.izh(binaryReader);
                    WarAssetScreen.Instance.ShowChoiceDeckPopup(deckValue);
                    break;
                }
                case 73: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var saleTitle = eh.izj(binaryReader);
                    var saleItems = eh.izc(binaryReader, typeof(cy));
                    var items = new cy[saleItems.Length];
                    for (var i = 0; i < saleItems.Length; i++) {
                        items[i] = (cy)saleItems[i];
                    }

                    var vipLevel = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        HeroInfoScreenScript.Instance.ShowInfo(saleTitle, items, vipLevel);
                    });
                    break;
                }
                case 711: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var price1 = eh.izh(binaryReader);
                    var price2 = eh.izh(binaryReader);
                    var price3 = eh.izh(binaryReader);
                    var price4 = eh.izh(binaryReader);
                    UpgradeItemScreen.Instance.ShowPriceUpdateItem(price2, price1, price3, price4);
                    break;
                }
                case 74: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    k.aav = eh.izh(binaryReader);
                    k.yv.eor = eh.izh(binaryReader);
                    k.aaw = eh.izh(binaryReader);
                    var vipItems = eh.izc(binaryReader, typeof(du));
                    if (vipItems != null) {
                        k.aax = new du[vipItems.Length];
                        for (var i = 0; i < vipItems.Length; i++) {
                            k.aax[i] = (du)vipItems[i];
                        }
                    }

                    var currentScreen = LockScene.currentScreen;
                    if (currentScreen.Equals("ShopItemScreen")) {
                        ShopItemScreen.Instance.setCurrentVip();
                    }

                    break;
                }
                case 10006: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var itemList = eh.izc(binaryReader, typeof(ek));
                    var items = new ek[itemList.Length];
                    for (var i = 0; i < items.Length; i++) {
                        items[i] = (ek)itemList[i];
                    }

                    k.aay.Clear();
                    k.aay = new System.Collections.Generic.List<ek>(items);
                    break;
                }
                case 10007: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var values = eh.izf(binaryReader);
                    k.aaz.Clear();
                    k.aaz = new System.Collections.Generic.List<int>(values);
                    break;
                }
                case 659: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var bossValue1 = eh.izh(binaryReader);
                    var bossValue2 = eh.izh(binaryReader);
                    var bossValue3 = eh.izh(binaryReader);
                    var bossValue4 = eh.izh(binaryReader);
                    CardView.Instance.UpdateBossInfo(bossValue1, bossValue2, bossValue3, bossValue4);
                    break;
                }
                case 10008: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    k.aba = eh.izh(binaryReader);
                    if (LockScene.currentScreen.Equals("MainMenuScreen")) {
                        MainMenuScreen.Instance.UpdatePercentLevel(k.aba);
                    } else if (LockScene.currentScreen.Equals("WorldScreen")) {
                        WorldScreen.Instance.UpdatePercentLevel(k.aba);
                    }

                    break;
                }
                case 4001: {
                    if (LockScene.currentScreen.Equals("MainMenuScreen")) {
                        MainMenuScreen.Instance.receiveNotice(pack.getBody());
                    }

                    break;
                }
                case 76: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var inviteValue = eh.izh(binaryReader);
                    var inviteItems = eh.izc(binaryReader, typeof(dt));
                    var invites = new dt[inviteItems.Length];
                    for (var i = 0; i < invites.Length; i++) {
                        invites[i] = (dt)inviteItems[i];
                    }

                    SettingScreen.Instance.getInviteInfo(inviteValue, invites);
                    break;
                }
                case 1029: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var code = eh.izj(binaryReader);
                    var data = eh.izj(binaryReader);
                    data = data.Replace("\\n", "\n");
                    UnityEngine.Debug.LogError((object)code);
                    UnityEngine.Debug.LogError((object)data);
                    ThreadControl.QueueOnMainThread(delegate() {
                        HeroInfoScreenScript.Instance.ShowUpdateMessage(code, data);
                    });
                    break;
                }
                case 27: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var itemList = eh.izc(binaryReader, typeof(ee));
                    k.abl.Clear();
                    for (var i = 0; i < itemList.Length; i++) {
                        k.abl.Add((ee)itemList[i]);
                    }

                    break;
                }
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
                case 704: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var skillValue1 = eh.izh(binaryReader);
                    var skillValue2 = eh.izh(binaryReader);
                    CardView.Instance.ShowSkillLevel15(skillValue1, skillValue2);
                    break;
                }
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
                case 10010: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var timeEvent = eh.izj(binaryReader);
                    var messageEvent = eh.izj(binaryReader);
                    SGNSDK.timeEvent = timeEvent;
                    SGNSDK.messageEvent = messageEvent;
                    break;
                }
                case 10012: {
                    if (PopupLinkAccount.Instance != null) {
                        PopupLinkAccount.Instance.hide();
                    }

                    break;
                }
                case 10015: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var everyDayType = eh.izh(binaryReader);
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
                case 5000: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var seqState = eh.izh(binaryReader);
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
                        seqValue1 = eh.izh(binaryReader);
                        seqValue2 = eh.izh(binaryReader);
                        seqValue3 = eh.izh(binaryReader);
                        seqFlag = eh.izh(binaryReader);
                        seqValue4 = eh.izh(binaryReader);
                        seqValue5 = eh.izh(binaryReader);
                        seqValue6 = eh.izh(binaryReader);
                        seqValue7 = eh.izh(binaryReader);
                        if (seqFlag == 1) {
                            extraValue1 = eh.izh(binaryReader);
                            extraValue2 = eh.izh(binaryReader);
                            extraValue3 = eh.izh(binaryReader);
                            extraValue4 = eh.izh(binaryReader);
                        }
                    }

                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowLoriaSeq(seqState, seqValue1, seqFlag, seqValue4, seqValue5,
                            seqValue6, seqValue7, seqValue2, seqValue3, extraValue1, extraValue2, extraValue3,
                            extraValue4);
                    }

                    break;
                }
                case 5001: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var choiceValue1 = eh.izh(binaryReader);
                    var choiceValue2 = eh.izh(binaryReader);
                    var choiceValue3 = eh.izh(binaryReader);
                    var choiceValue4 = eh.izh(binaryReader);
                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowChoiceLoria(choiceValue1, choiceValue2, choiceValue3, choiceValue4);
                    }

                    break;
                }
                case 5002: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var laneValue1 = eh.izh(binaryReader);
                    var laneValue2 = eh.izh(binaryReader);
                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowStartLane(laneValue1, laneValue2);
                    }

                    break;
                }
                case 330: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var cup = eh.izh(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        PerformanceStatisticsScreen.Instance.getCup(cup);
                    });
                    break;
                }
                case 5003: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var covu1 = eh.izh(binaryReader);
                    var covu2 = eh.izh(binaryReader);
                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.SetCovu(covu1, covu2);
                    }

                    break;
                }
                case 5004: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var rankItems = eh.izc(binaryReader, typeof(bd));
                    UnityEngine.Debug.Log((object)("get list ranks " + rankItems.Length));
                    var ranks = new bd[rankItems.Length];
                    for (var i = 0; i < rankItems.Length; i++) {
                        ranks[i] = (bd)rankItems[i];
                    }

                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowRankItem(ranks);
                    }

                    break;
                }
                case 5005: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var match = eh.izj(binaryReader);
                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowMatch(match);
                    }

                    break;
                }
                case 5006: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var endValue1 = eh.izh(binaryReader);
                    var endValue2 = eh.izh(binaryReader);
                    var endValue3 = eh.izh(binaryReader);
                    var endValue4 = eh.izh(binaryReader);
                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowEnd(endValue1, endValue2, endValue3, endValue4);
                    }

                    break;
                }
                case 2011: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var cityName = eh.izj(binaryReader);
                    var cityValue1 = eh.izh(binaryReader);
                    var cityValue2 = eh.izh(binaryReader);
                    var cityValue3 = eh.izh(binaryReader);
                    if (LockScene.currentScreen.Equals("WorldScreen")) {
                        WorldScreen.Instance.ShowCity(cityName, cityValue1, cityValue2, cityValue3);
                    }

                    break;
                }
                case 515: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var mess = eh.izj(binaryReader);
                    var text1 = eh.izj(binaryReader);
                    var text2 = eh.izj(binaryReader);
                    var text3 = eh.izj(binaryReader);
                    ThreadControl.QueueOnMainThread(delegate() {
                        ThongBao.Instance.ShowInfo(mess);
                    });
                    break;
                }
                case 5009: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var chatValue1 = eh.izh(binaryReader);
                    var chatValue2 = eh.izh(binaryReader);
                    var chatText = eh.izj(binaryReader);
                    if (LockScene.currentScreen.Equals("WarClanScreen")) {
                        WarClanScreen.Instance.ShowChat(chatValue1, chatValue2, chatText);
                    }

                    break;
                }
                case 10014: {
                    memoryStream = new MemoryStream(pack.getBody());
                    binaryReader = new BinaryReader(memoryStream);
                    var giftCodeButton = eh.izh(binaryReader);
                    if (LockScene.currentScreen.Equals("SettingScreen")) {
                        SettingScreen.Instance.ShowGiftCodeButton(giftCodeButton);
                    }

                    break;
                }
            }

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
