// The matches the server starts, played from their packets on the screens that ask for them.
using System.Linq;
using GameLogic;
using UnityEngine;
using Xunit;
using static BattleTests;

/// <summary>
/// The constructor connects, so every test here starts online.
/// </summary>
public class MatchTests : Online
{
    public MatchTests() { Connect(); }

    [Fact]
    public void TheBossMatchEndsWithTheRewardsItsPacketSentAndABossCardShowsTheBuffsTheServerSends()
    {
        LockScene.Instance.LoadLevel("DemonScreen");
        EngineLoop.Step(0.02f);
        DemonScreen.Instance.fightButton.SimulateClick();
        // The fight button's only effect checked here is request 656.
        Assert.Equal(656, Request().type);
        // A boss record: turn 1 brings player card 7 (AT 3, HP 5) with one hit, and turn 2 brings
        // enemy card 8 (AT 4, HP 6). The last three values are the exp, silver and soul rewards
        // checked below.
        WarScreen war = Match("DemonScreen", new Net.Packet(656, Record(WarScreen.BOSS, Turn(1, Scene.Card(7, 3, 5), new[] { 0 }, Hit(1, 0, 5, 2, -1, 4)), Turn(2, Scene.Card(8, 4, 6), new[] { 0 })), 50, 60, 70));
        Run(20);
        Scene.NoErrors();
        Assert.Equal("16/20", war.healthEnemyLabel.text);
        Assert.True(war.rewardIconGroup.activeSelf);
        Assert.Equal(new[] { "50", "60", "70" }, new[] { war.labelEndingExp.text, war.labelEndingSilver.text, war.labelEndingSoul.text });
        // Tapping the enemy card asks 659 for card 8 and shows the lock until the answer comes.
        Scene.Tap(war.listCardOnTableEnemy.Single());
        Assert.Equal(8, Next(659).ReadInt32());
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        // This reply is what raises card 8 from AT 4 HP 6 to the AT 7 HP 9 shown. It also lifts
        // the lock.
        Send(659, 3, 50, 9, 9);
        Assert.Equal(("AT 7", "HP 9"), (CardView.Instance.atLabel.text, CardView.Instance.hpLabel.text));
        Assert.False(LockScene.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void ACardViewShowsTheBuffsOfItsSideForItsRaceWithHpAsAPercent()
    {
        // The player and enemy sides get different buffs, so each card view must use its own
        // side's values.
        Net.MatchData match = Record(WarScreen.REPLAY, Turn(1, Scene.Card(7, 3, 10), new[] { 0 }), Turn(2, Scene.Card(8, 4, 6), new[] { 0 }));
        (match.playerAtAdd, match.playerHpAdd, match.playerRaceAttAdd, match.playerRaceHpAdd) = (2, 20, 9, 1);
        (match.enemyAtAdd, match.enemyHpAdd, match.enemyRaceAttAdd, match.enemyRaceHpAdd) = (5, 50, 1, 2);
        LockScene.Instance.LoadLevel("CampaignScreen");
        EngineLoop.Step(0.02f);
        // Two presses each get reply 136 with the same replay r1. Only one "replay r1" row may
        // exist afterwards.
        for (int press = 0; press < 2; press++)
        {
            CampaignScreen.Instance.replayButton.SimulateClick();
            Assert.Equal(136, Request().type);
            Send(136, 1, "r1", "Tran 1");
        }
        Assert.Single(EngineLoop.AllObjects(), o => o.name == "replay r1");
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        GameObject.Find("replay r1").GetComponent<tk2dUIItem>().SimulateClick();
        // Clicking the row sends 137 with the replay's id string.
        Assert.Equal("r1", Net.PacketBody.readString(Next(137)));
        WarScreen war = Match("CampaignScreen", new Net.Packet(137, 0, match));
        // Card 8's base race is set to 2 after the match is built but before the turns run, so the
        // enemy's race buffs apply when its view is opened.
        Scene.Base(8, with: b => b.race = 2);
        Run(20);
        Scene.Tap(war.listCardOnTablePlayer.Single());
        Assert.Equal(("AT 5", "HP 10"), (CardView.Instance.atLabel.text, CardView.Instance.hpLabel.text));
        Scene.Tap(war.listCardOnTableEnemy.Single());
        // Lets the second view replace the first before its labels are read.
        Run(0.1f);
        Assert.Equal(("AT 4", "HP 9"), (CardView.Instance.atLabel.text, CardView.Instance.hpLabel.text));
        Scene.NoErrors();
    }

    [Fact]
    public void ANewMatchCountsItsTurnsFromZeroSoItsFirstCardIsTheOpeningOne()
    {
        Prepare();
        LockScene.Instance.LoadLevel("CampaignScreen");
        // A bot match from packet 100 followed by turn packet 104 raises turnCount to 1.
        Net.PacketHandler.packetListened(new Net.Packet(100, Record(WarScreen.VSBOT)));
        Net.PacketHandler.packetListened(new Net.Packet(104, Turn(1, null, new int[0])));
        Assert.Equal(1, GameController.turnCount);
        // A fresh match from packet 133 must reset that count to 0. Packet 102's card then becomes
        // firstCard, and enemyDrawTurn is cleared.
        LockScene.Instance.LoadLevel("CampaignScreen");
        Net.PacketHandler.packetListened(new Net.Packet(133, Record(WarScreen.VSBOT)));
        Net.PacketHandler.packetListened(new Net.Packet(102, Scene.Card(8, 4, 6)));
        Assert.Equal(0, GameController.turnCount);
        Assert.Equal(8, GameController.firstCard.id);
        Assert.Null(GameController.enemyDrawTurn);
    }

    [Fact]
    public void ARuaWinRecordsItsStarsAndADungeonWinOpensTheNextDungeon()
    {
        Prepare();
        LockScene.Instance.LoadLevel("CampaignScreen");
        // One rua with 1 star, opened directly from the static list the packet filled.
        Send(3500, new[] { new Net.CampaignRuaItem { id = 5, Level = 1, NumberOfStars = 1, avatarId = 24 } }, 0);
        CampaignScreen.Instance.GoToCampaignRua(CampaignScreen.listCampaignRuas[0], null);
        Match("CampaignScreen", new Net.Packet(100, Record(WarScreen.VSRUA)));
        Run(1);
        // A win by player 1 with star 2 raises the stored star from 1 to 2.
        Send(101, new Net.CampaignReward { winnerId = 1, star = 2 });
        Assert.Equal(2, CampaignScreen.listCampaignRuas[0].star);

        LockScene.Instance.LoadLevel("CampaignScreen");
        // Winning dungeon 1 after this list leaves dungeonUnlock at 3.
        Send(6000, new[] { 24, 24, 24 }, 2);
        CampaignScreen.Instance.GoToCampaignDungeon(1);
        Match("CampaignScreen", new Net.Packet(100, Record(WarScreen.VSDUNGEON)));
        Run(1);
        Send(101, new Net.CampaignReward { winnerId = 1 });
        Assert.Equal(3, CampaignScreen.dungeonUnlock);
        Scene.NoErrors();
    }
}
