/*
 * Tests that drive the match screen, WarScreen, through packets: a replay, a multiplayer match, a
 * card waiting on the hand, a campaign started from the map, a test match and a trailer. Scene
 * sends the bundles and card kinds, while Match, Prepare, Record, Turn and Hit build the match a
 * test loads. Each test connects, opens a screen, hands packets straight to
 * PacketHandler.packetListened, steps the engine and then checks the screen's state and the
 * requests it sent. Prepare must run before a screen loads, so that the base data is there when
 * the screen spawns.
 */
using System.Collections.Generic;
using System.Linq;
using GameLogic;
using UnityEngine;
using Xunit;

/// <summary>Scene pieces the deck, upgrade and match screens need: bundles and base data.</summary>
static class Scene
{
    public static void Bundles()
    {
        // One placeholder bundle fills every bundle slot of the loader, so any art or sound lookup
        // finds a bundle.
        AssetBundle b = AssetBundle.CreateFromMemoryImmediate(System.IO.File.ReadAllBytes(System.IO.Path.Combine(System.AppContext.BaseDirectory, "bundles", "placeholder.bundle")));
        var l = LoadAssetFromAssetBundle.Instance;
        l.bundle = l.bundleGod = l.bundleItem = l.bundleSound = l.bundleSkill = b;
        // Item 24 is the avatar id that the campaign test's entries use.
        Frame.Data(1008, new List<ItemData> { new ItemData { itemID = 24, textureWidth = 50, textureHeight = 50 } });
    }

    /// <summary>Sends the kind of card (packet 1002), with the values the test gives it.</summary>
    public static void Base(int id, int cost = 1, System.Action<Net.CardBase> with = null)
    {
        // The with callback changes the record after the defaults are set and before it is sent.
        Net.CardBase b = new Net.CardBase { id = id, name = "card" + id, star = 1, cost = cost, cropWidth = 50, cropHeight = 50 };
        with?.Invoke(b);
        Frame.Data(1002, new List<Net.CardBase> { b });
    }

    /// <summary>
    /// The tap's picked object is the component's game object, the same as a touch on it.
    /// </summary>
    public static void Tap(Component c) { EasyTouch.RaiseSimpleTap(new Gesture { pickObject = c.gameObject }); }

    public static void NoErrors() { Assert.True(EngineLoop.Errors.Count == 0, string.Join("\n", EngineLoop.Errors)); }

    /// <summary>
    /// baseId equals id, so cards 7 and 8 match the kinds that Prepare sends through Scene.Base.
    /// </summary>
    public static Net.Card Card(int id, int att, int hp) { return new Net.Card { id = id, baseId = id, attack = att, health = hp }; }
}

public class BattleTests : Online
{
    WarScreen war;

    /// <summary>
    /// The match screen that the packets load from the screen shown (the next frame for an answer that is queued),
    /// as its scene holds it and not yet started.
    /// </summary>
    internal static WarScreen Match(string screen, params Net.Packet[] packets)
    {
        // Prepare comes before LoadLevel so that the screen finds its data when it is created.
        Prepare();
        LockScene.Instance.LoadLevel(screen);
        foreach (Net.Packet pack in packets) Net.PacketHandler.packetListened(pack);
        // An answer that is queued builds the screen on a later frame, so one 0.02 step is taken
        // only when no screen exists yet.
        if (WarScreen.Instance == null) EngineLoop.Step(0.02f);
        return WarScreen.Instance;
    }

    /// <summary>The data, art and sound a match needs, and the player logged in (user 1, the first the server stand-in gives).</summary>
    internal static void Prepare()
    {
        Scene.Bundles();
        Scene.Base(7);
        Scene.Base(8);
        EngineLoop.Spawn<SoundManager>();
        // These GameController values are static and persist between tests, so each match resets
        // the turn count and clears the turn callbacks.
        GameController.soundEffect = 0;
        GameController.turnCount = 0;
        GameController.playerDrawTurn = GameController.enemyDrawTurn = GameController.castTurn = GameController.battleTurn = null;
    }

    /// <summary>A match as the server sends it: me (user 1) against user 2, user 1 winning.</summary>
    internal static Net.MatchData Record(int type, params Net.TurnData[] turns)
    {
        // winnerId 1 makes the ending a win for user 1, and both players start at 20 health; god 3
        // in player 1's deck is the god the trailer test defines.
        return new Net.MatchData
        {
            type = type, winnerId = 1, listTurns = turns.ToList(),
            player1 = new MatchPlayer { userId = 1, username = "me", healthPoints = 20 },
            player2 = new MatchPlayer { userId = 2, username = "foe", healthPoints = 20 },
            deckGodPlayer1 = new[] { new GodDeck { godId = 3 } },
        };
    }

    internal static Net.TurnData Turn(int user, Net.Card card, int[] cast, params BattleData[] battles)
    {
        // The card is the one drawn in the turn, cast goes into cardIndexs and the hits go into
        // listBattles.
        return new Net.TurnData { userId = user, card = card, cardIndexs = cast, listBattles = battles.ToList() };
    }

    internal static BattleData Hit(int user, int index, int skill, int targetUser, int target, int value)
    {
        // A target index of -1 hits the hero, and a negative value heals, as the replay test's
        // numbers show.
        return new BattleData { userId = user, index = index, skillId = skill, targetUserId = targetUser, targetIndex = target, value = value };
    }

    [Fact]
    public void AReplayPacketPlaysItsTurnsToTheEnding()
    {
        Connect();
        // Trace of the replay. My card 7 (5 health) takes 2 and then heals 1, ending at 4. The
        // foe's card 8 (6 health) takes 9, dies and shows 0. My hero takes 4 and heals 3, so 20
        // becomes 19.
        war = Match("CampaignScreen", new Net.Packet(134, 5, Record(WarScreen.VSBOT,
            Turn(1, Scene.Card(7, 3, 5), new[] { 0 }),
            Turn(2, Scene.Card(8, 4, 6), new[] { 0 }, Hit(2, 0, 5, 1, 0, 2), Hit(2, 0, 5, 1, -1, 4)),
            Turn(1, null, new int[0], Hit(1, 0, 5, 2, 0, 9), Hit(1, 0, 9, 1, -1, -3), Hit(1, 0, 9, 1, 0, -1)))));
        Run(60);
        Scene.NoErrors();
        Assert.Equal(WarScreen.REPLAY, war.type);
        Assert.True(war.groupEnding.activeSelf);
        CardGame mine = war.listCardOnTablePlayer[0];
        Assert.Equal(4, mine.card.health);
        Assert.Equal(CardGame.CARD_ON_TABLE, mine.STATUS);
        Assert.Equal(new[] { 8 }, war.listCardDieEnemy.Select(c => c.card.id));
        Assert.Equal(0, war.listCardDieEnemy[0].card.health);
        Assert.Equal(19, war.healthPlayer);
        Assert.Equal("19/20", war.healthPlayerLabel.text);
        // A health of 19 out of 20 clips the bar to 0.95 of its width.
        Assert.InRange(war.healthPlayerSprite.ClipRect.width, 0.9f, 0.96f);
        // Three turns were played, so the turn label shows "3".
        Assert.Equal("3", war.turnLabel.text);
        Assert.True(war.groupEndingWin.activeSelf);
        Assert.Equal("Bạn đã chiến thắng trước foe", war.labelEndingInfo.text);
    }

    [Fact]
    public void AMultiplayerMatchBuffersTurnsByParityAndSendsTheMoves()
    {
        Connect();
        // Packet 915 opens a MULTI match, and packet 102 deals the first card to the hand.
        war = Match("FriendScreen", new Net.Packet(915, Record(WarScreen.MULTI)), new Net.Packet(102, Scene.Card(7, 3, 5)));
        Run(1);
        Scene.Tap(war.listCardOnHandPlayer.Single());
        Run(1);
        // Attack sends request 103 with the hand indexes cast, here [0], and empties the hand.
        war.Attack();
        Assert.Equal(new[] { 0 }, Net.PacketBody.readInts(Next(103)));
        Assert.Empty(war.listCardOnHandPlayer);

        // A 104 turn from user 1 advances the turn count to 1.
        Net.PacketHandler.packetListened(new Net.Packet(104, Turn(1, null, null)));
        Assert.Equal(1, GameController.turnCount);
        // The foe draws, casts and ends its turn, hitting my hero for 4 (20 becomes 16).
        Net.PacketHandler.packetListened(new Net.Packet(102, Scene.Card(8, 4, 6)));
        Net.PacketHandler.packetListened(new Net.Packet(103, new[] { 0 }));
        Net.PacketHandler.packetListened(new Net.Packet(104, Turn(2, null, null, Hit(2, 0, 5, 1, -1, 4))));
        Run(1);
        // Until my next card arrives, the foe's cast card is still held on its hand.
        Assert.Single(war.listCardOnHandEnemy);
        Assert.Empty(war.listCardOnTableEnemy);
        // My next draw lets the foe's buffered turn play out, putting card 8 on its table.
        Net.PacketHandler.packetListened(new Net.Packet(102, Scene.Card(7, 3, 5)));
        Run(5);
        Scene.NoErrors();
        Assert.Equal(8, war.listCardOnTableEnemy.Single().card.id);
        Assert.Equal("16/20", war.healthPlayerLabel.text);
        Assert.Single(war.listCardOnHandPlayer);
        Assert.Null(GameController.castTurn);

        // Auto sends request 109 and switches the match to auto.
        war.Auto();
        Assert.Equal(109, Request().type);
        Assert.True(war.auto);
        Send(101, new Net.CampaignReward { winnerId = 1, star = 3 });
        Scene.NoErrors();
    }

    [Fact]
    public void AHandCardIsPlacedOnceItsWaitHasPassed()
    {
        Connect();
        Net.Card waiting = Scene.Card(7, 3, 5);
        // A wait of one turn keeps the card on the hand when it is tapped.
        waiting.costTurn = 1;
        war = Match("FriendScreen", new Net.Packet(915, Record(WarScreen.MULTI)), new Net.Packet(102, waiting));
        Run(1);
        CardGame card = war.listCardOnHandPlayer.Single();
        Scene.Tap(card);
        Run(1);
        Assert.Equal(CardGame.CARD_ON_HAND, card.STATUS);
        war.Attack();
        Net.PacketHandler.packetListened(new Net.Packet(104, Turn(1, null, null)));
        Net.PacketHandler.packetListened(new Net.Packet(102, Scene.Card(8, 4, 6)));
        // The foe casts nothing, and one full round passes.
        Net.PacketHandler.packetListened(new Net.Packet(103, new int[0]));
        Net.PacketHandler.packetListened(new Net.Packet(104, Turn(2, null, null)));
        Net.PacketHandler.packetListened(new Net.Packet(102, Scene.Card(8, 4, 6)));
        Run(5);
        // Once the wait has passed, the label shows "0" and the next tap moves the card to the
        // pre-table.
        Assert.Equal("0", card.turnLabel.text);
        Scene.Tap(card);
        Run(1);
        Assert.Equal(CardGame.CARD_ON_PRE_TABLE, card.STATUS);
        Scene.NoErrors();
    }

    [Fact]
    public void ACampaignTappedOnTheMapPlaysTheServersMatchToItsFinishAndRecordsTheStars()
    {
        Connect();
        Prepare();
        // Maps 2 and 3 arrive with unlockMap 0, so map 3 is created without a MapGame and cannot
        // be tapped.
        Send(1001, new[] { new CampaignMap { id = 2 }, new CampaignMap { id = 3 } }, 0);
        LockScene.Instance.LoadLevel("CampaignScreen");
        EngineLoop.Step(0.02f);
        Assert.Null(GameObject.Find("map 3").GetComponent<MapGame>());
        Scene.Tap(GameObject.Find("map 2").transform);
        // The tap shows the lock screen and requests map 2's campaigns with packet 131; the answer
        // hides the lock again.
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        Assert.Equal(2, Next(131).ReadInt32());
        Send(131, new[] { new Net.CampaignItem { id = 8, mapId = 2, Level = 1, NumberOfStars = 2, avatarId = 24 }, new Net.CampaignItem { id = 9, mapId = 2, Level = 2, VietnameseName = "Ai", NameInChapter = "Rung", avatarId = 24 } }, 0);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        // Entries are named after their Level, and an entry's label joins VietnameseName and
        // NameInChapter with a dot.
        Assert.Equal(new[] { "1", "2" }, CampaignScreen.Instance.entries.Select(e => e.name));
        Assert.Equal("Ai.Rung", CampaignScreen.Instance.entries[1].nameLabel.text);

        Scene.Tap(CampaignScreen.Instance.entries[1]);
        System.IO.BinaryReader request = Next(100);
        // Tapping entry 1 requests campaign 9 as a VSBOT match with packet 100.
        Assert.Equal((9, WarScreen.VSBOT), (request.ReadInt32(), request.ReadInt32()));
        Net.PacketHandler.packetListened(new Net.Packet(100, Record(WarScreen.VSBOT)));
        Net.PacketHandler.packetListened(new Net.Packet(102, Scene.Card(7, 3, 5)));
        war = WarScreen.Instance;
        Run(1);
        Assert.Equal(new[] { 7 }, war.listCardOnHandPlayer.Select(c => c.card.id));
        Assert.False(war.groupEnding.activeSelf);
        war.Auto();
        Assert.Equal(109, Request().type);
        // The 109 answer holds the auto-played turns; its one hit takes the foe's hero from 20 to
        // 13.
        Send(109, (object)new[] { Turn(1, null, new[] { 0 }), Turn(2, Scene.Card(8, 4, 6), new[] { 0 }, Hit(1, 0, 5, 2, -1, 7)) });
        Send(101, new Net.CampaignReward { winnerId = 1, star = 3, exp = 30, silver = 40 });
        Run(10);
        Scene.NoErrors();
        Assert.Equal("13/20", war.healthEnemyLabel.text);
        Assert.Equal(new[] { 7 }, war.listCardOnTablePlayer.Select(c => c.card.id));
        Assert.Equal(new[] { 8 }, war.listCardOnTableEnemy.Select(c => c.card.id));
        Assert.True(war.groupEndingWin.activeSelf);
        Assert.Equal(new[] { "30", "40" }, new[] { war.labelEndingExp.text, war.labelEndingSilver.text });
        // The reward's 3 stars are recorded on the campaign, on its map and as unlockMap 1.
        Assert.Equal(3, CampaignScreen.listCampaigns[1].star);
        Assert.Equal(3, CampaignScreen.listMaps[0].star);
        Assert.Equal(1, CampaignScreen.unlockMap);
    }

    [Fact]
    public void TheTestMatchPacketOpensWarScreenAsATestMatchWithTheFirstCardInHand()
    {
        Connect();
        // Packet 10002 opens the match as TEST, although the record says VSBOT.
        war = Match("TestDeck", new Net.Packet(10002, Record(WarScreen.VSBOT)), new Net.Packet(102, Scene.Card(7, 3, 5)));
        Run(1);
        Assert.Equal(WarScreen.TEST, war.type);
        Assert.Equal(7, war.listCardOnHandPlayer.Single().card.id);
        Scene.NoErrors();
    }

    [Fact]
    public void TheTrailerStopsAtTheFirstGodSkillAndShowsTheGodAfterItsDialog()
    {
        // Packet 1014 carries the gods, a count of 1, skill 8's id and its record, and then the
        // hero's gods, the same order that LoginData's Keyed builds.
        Data(1014, new List<God> { new God { id = 3, name = "Than", skillId = 8 } }, 1, 8, new Skill { target = "all" }, new List<GodDeck>());
        Connect();
        // The hit with index -1 and skill 3 is god 3's skill, and the trailer stops there.
        war = Match("WarBossScreen", new Net.Packet(2007, Record(WarScreen.TRAILER, Turn(2, Scene.Card(8, 4, 6), new[] { 0 }, Hit(2, -1, 3, 1, -1, 2)))));
        Net.PacketHandler.packetListened(new Net.Packet(50, Net.ClientState.hero, 0));
        // The tutorial's state is set to 6 after packet 50 has set it to 0.
        PlayerSettings.tutorial = 6;
        Run(2);
        DialogController dialog = GameObject.Find("DialogController(Clone)").GetComponent<DialogController>();
        dialog.Close();
        Run(1);
        // The god's label joins the god's name and its skill's target.
        Assert.Equal("Than - all", war.nameGodLabel.text);
        Run(10);
        Scene.NoErrors();
        Assert.Equal("DaoPhucSinhScreen", EngineLoop.loadedLevel);
    }
}
