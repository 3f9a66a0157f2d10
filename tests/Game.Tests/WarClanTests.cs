/*
 * Tests for the clan war screen, each built fresh through Build with PvpScreen as the screen it
 * came from, then fed scripted server packets. The screen sends its join request by itself.
 * Answers then move it through choosing a side, lane cooldowns, stage updates, the end and a
 * restart, and the tests read its labels, lane buttons, log and requests. The static camID is set
 * to 7, the camp the tests play as, which later requests echo.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WarClanTests : Online
{
    /// <summary>The clan war screen as its scene holds it, entered from PvP, the player's hero named Me.</summary>
    WarClanScreen Screen()
    {
        Connect();
        WarClanScreen war = Build();
        // currentScreen is set only after the build, once the screen is in place.
        LockScene.currentScreen = "WarClanScreen";
        return war;
    }

    internal static WarClanScreen Build()
    {
        // This is set before the spawn and the first step, so the screen's setup sees where it was
        // entered from.
        LockScene.lastScreen = "PvpScreen";
        Scene.Bundles();
        WarClanScreen war = EngineLoop.Spawn<WarClanScreen>();
        EngineLoop.Step(0.02f);
        return war;
    }

    [Fact]
    public void JoiningTheWarTakesASideAndALaneTheCountdownsRunAndTheEndNamesTheSide()
    {
        WarClanScreen war = Screen();
        System.IO.BinaryReader join = Next(5000);
        // On waking, the screen sends join request 5000 with 1 and 0.
        Assert.Equal(new[] { 1, 0 }, new[] { join.ReadInt32(), join.ReadInt32() });

        Send(308, "20", 5);
        // The start notice pads the minute, so 20 and 5 read as 20:05.
        Assert.Equal("The clan war starts at 20:05", Notice);
        // This state answer opens the side choice, fills the team, score and kill labels, and
        // starts a countdown that reads 00:02 and is blank after 3 seconds. The cheer label stays
        // hidden.
        Send(5000, 2, 7, 3, 0, 1, 3, 1, 5, 0, 2, 4, 10, 10);
        Assert.True(war.popupChoice.activeSelf);
        Assert.Equal(new[] { "2/10", "Score[5]", "Score", "3", "00:02" },
            new[] { war.labelTeam1.text, war.scoreATT.text, war.scoreDEF.text, war.killedLabel.text, war.timeLabel1.text });
        Assert.True(war.listButtonLanes.All(b => b.activeSelf));
        Run(3f);
        Assert.Equal(string.Empty, war.timeLabel1.text);
        Assert.False(war.covu.gameObject.activeSelf);

        Click(war, "ChoiceLienMinh");
        System.IO.BinaryReader side = Next(5001);
        // Choosing the alliance sends camp 7, taken from the state answer, and side 1.
        Assert.Equal(new[] { 7, 1 }, new[] { side.ReadInt32(), side.ReadInt32() });
        Send(5001, 1, 3, 4, 0);
        Assert.False(war.popupChoice.activeSelf);
        Assert.Equal("3/", war.labelTeam1.text);
        Send(5002, 7, 30);
        Assert.Equal("00:29", war.timeLabel2.text);

        // Bot asks for lane 3. The answer -6 with 9 hides the lanes, and the timer reads 00:08 a
        // second later. A later -4 turns the lanes back on.
        war.Bot();
        Assert.Equal(3, Next(307).ReadInt32());
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        Send(307, -6, 9);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        Run(1.1f);
        Assert.False(war.listButtonLanes[0].activeSelf);
        Assert.Equal("00:08", war.timeLanes.text);
        Send(307, -4);
        Assert.True(war.listButtonLanes[0].activeSelf);

        // ShowDie(5) hides the lanes. After 1.1 seconds the label reads 00:05, and the lanes
        // reopen after 5 more seconds.
        war.ShowDie(5);
        Run(1.1f);
        Assert.False(war.listButtonLanes[0].activeSelf);
        Assert.Equal("00:05", war.timeLanes.text);
        Run(5f);
        Assert.True(war.listButtonLanes[0].activeSelf);
        Send(5006, 1, 0, 0, 0);
        // An end answer with 1 names Victory and the alliance side.
        Assert.Equal(("Victory", "Rewards of the side: Alliance"), (war.endLabel.text, war.endInfoLabel.text));

        // The same state sent twice restarts the start countdown, which reads 00:06 after 2
        // seconds.
        Send(5000, 1, 7, 9, 0, 0, 0, 1, 0, 0);
        Send(5000, 1, 7, 9, 0, 0, 0, 1, 0, 0);
        Run(2f);
        Assert.Equal("00:06", war.timeLabel1.text);
    }

    [Fact]
    public void StagesOfTheWarShowTheFightersAndCreditTheKill()
    {
        WarClanScreen war = Screen();
        WarClanScreen.camID = 7;
        string[] lane = Enumerable.Repeat(string.Empty, 12).ToArray();
        lane[1] = "Ann";
        lane[2] = "Me";
        // Stage lanes are 12 name slots. Ann in slot 1 appears, and the player's own name is drawn
        // green.
        Send(301, 1, 2, lane, 7);
        Assert.True(Alive("Ann"));
        Assert.Equal(Color.green, war.listDef["Me"].transform.FindChild("name").GetComponent<tk2dTextMesh>().color);

        string[] after = Enumerable.Repeat(string.Empty, 12).ToArray();
        after[2] = "Me";
        // With Ann gone from the next stage, her fighter is removed within 0.5 seconds and the
        // kill counter goes to 1.
        Send(301, -1, 2, after, 7);
        Run(0.5f);
        Assert.False(Alive("Ann"));
        Assert.Equal("1", war.killedLabel.text);

        string[] elsewhere = Enumerable.Repeat(string.Empty, 12).ToArray();
        elsewhere[1] = "Bob";
        // Bob's stage, sent as packet 302 with 8 as its last value, adds no fighter.
        Send(302, 1, 12, elsewhere, 8);
        Assert.False(Alive("Bob"));
        // The value 4000 in packet 305 reads as 00:04.
        Send(305, 4000);
        Assert.Equal("00:04", war.timeLanes.text);

        war.ShowMultiKill("Me", 3);
        war.ShowSlain("Bob", "Me");
        war.ShowScore(4, 2);
        // The log uses color codes and puts the newest line first, so the slain line sits above
        // the kill streak that was shown before it.
        Assert.Equal("^C7fff00ffMe^Cffffffff's victim:^Cff0000ffBob^Cffffffff.\n^C7fff00ffMe^Cffffffff's kill streak: x3!\n", war.logWar.text);
        Assert.Equal(new[] { "Score[4]", "Score[2]" }, new[] { war.scoreATT.text, war.scoreDEF.text });
    }

    [Fact]
    public void CheerRankReplayAndChatSendTheirRequests()
    {
        WarClanScreen war = Screen();
        WarClanScreen.camID = 7;
        Click(war, "SendLoriaEncourage");
        // Cheering sends camp 7, and the answer 4 and 9 ends the cheer label with 4/9.
        Assert.Equal(7, Next(5003).ReadInt32());
        Send(5003, 4, 9);
        Assert.EndsWith(" 4/9", war.covu.text);

        Click(war, "ShowListRank");
        Assert.True(war.listRank.activeSelf);
        Assert.Equal(7, Next(5004).ReadInt32());
        Send(5004, (object)new[] { new Net.ClanWarRankLine { clanName = "Wolves", clanLevel = 3, mProficiency = 40, canAttack = 1 }, null });
        // Each rank field ends in two newlines, and the clan name carries a color code. The null
        // line adds nothing.
        Assert.Equal(new[] { "^Cc70000ffWolves\n\n", "3\n\n", "40\n\n" }, new[] { war.listName.text, war.listLevel.text, war.listChienCong.text });

        Send(5005, "Ann beat Bob#M42");
        Run(1.1f);
        // A battle report is split at #: the text before it is shown after a second, and M42 after
        // it is the match that PlayMatch asks packet 418 for, together with 2.
        Assert.Equal("Ann beat Bob", war.chienBaoLabel.text);
        Click(war, "PlayMatch");
        System.IO.BinaryReader replay = Next(418);
        Assert.Equal(2, replay.ReadInt32());
        Assert.Equal("M42", replay.ReadString());
        Send(418, 0, new Net.MatchData());
        Assert.Equal(LanguageManager.GetText("WarClanScreenLabel26"), Notice);

        war.inputChat.Text = "hold mid";
        Click(war, "Chat");
        System.IO.BinaryReader chat = Next(5009);
        // Chat is sent as the player's name, a colon and the text, followed by the camp. The input
        // is then cleared, and the echoed 5009 line is appended with a newline.
        Assert.Equal("Me: hold mid", chat.ReadString());
        Assert.Equal(7, chat.ReadInt32());
        Assert.Equal(string.Empty, war.inputChat.Text);
        Send(5009, 7, 1, "hold mid");
        Assert.Equal("hold mid\n", war.infoChat.text);
    }
}
