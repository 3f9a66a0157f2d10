/*
 * Tests the free arena lobby FreeArenaScreenScript and its championship screen
 * FreeArenaChampionScript against the test server. Each test spawns a screen and waits for its
 * opening request. It then sends 5103 (lobby) or 5100 (championship) packets, each starting with a
 * different value, and reads room labels, sprites, popups, chat text and the next screen. Taps,
 * bets and chat go the other way and are checked as requests 5105, 5102, 751 and 418.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FreeArenaTests : Online
{
    public FreeArenaTests()
    {
        Connect();
        // Both chat logs are static lists, so they are cleared here; lines from earlier tests
        // would otherwise be counted.
        MessageLogs.logFreeArenas.Clear();
        MessageLogs.logFreeArenaChampions.Clear();
    }

    static void Tap(Component item)
    {
        // One frame runs after the tap so its response is in place before the assertion.
        EasyTouch.RaiseSimpleTap(new Gesture { pickObject = item.gameObject });
        EngineLoop.Step(0.02f);
    }

    internal static FreeArenaScreenScript Arena()
    {
        FreeArenaScreenScript arena = EngineLoop.Spawn("FreeArenaScreen", typeof(FreeArenaScreenScript)).GetComponent<FreeArenaScreenScript>();
        EngineLoop.Step(0.02f);
        return arena;
    }

    static ItemFreeArenaScript Room(FreeArenaScreenScript arena, int index) { return arena.freeArenaObjects[index].GetComponent<ItemFreeArenaScript>(); }

    [Fact]
    public void RoomsShowTheirStateATapJoinsAndAFightAndALossShowTheirPopups()
    {
        FreeArenaScreenScript arena = Arena();
        // The lobby's first request is 752 with 2, the same value its chat sends in 751.
        Assert.Equal(2, Next(752).ReadInt32());
        Next(5103);
        Send(5103, 3, new[] { 1 }, new[] { 2 }, new[] { 3 });
        // The three arrays set indices 1, 2 and 3, each shown with its own text; index 0, named in
        // none, shows "Empty".
        Assert.Equal(new[] { "Empty", "Waiting", "Fighting", "Trống." }, Enumerable.Range(0, 4).Select(i => Room(arena, i).txtStatus.text));

        Tap(Room(arena, 4));
        // Before the 5103 packet with 2 arrives, a tap is refused with this notice.
        Assert.Equal("Bạn không thể tham gia phòng.", Notice);
        Send(5103, 2, 0, 0);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        Tap(Room(arena, 4));
        // Tapping room index 4 asks to join with 5.
        Assert.Equal(5, Next(5105).ReadInt32());
        // The lock covers the screen from the join request until the 5105 answer.
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        Send(5105, 1, 2, 5);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        // 5105 with 1 confirms the join: the room number shows in txtStatus and the tile becomes
        // "my-waiting".
        Assert.Equal(new[] { "ROOM.5", "my-waiting" }, new[] { arena.txtStatus.text, Room(arena, 4).bg.spriteName });

        // 5105 with 3 starts a fight in room 5 between the two names and opens the match popup.
        Send(5105, 3, 5, "Me", "Bob");
        PopUpShowMatch match = arena.popupShowMatch.GetComponent<PopUpShowMatch>();
        Assert.True(match.gameObject.activeSelf);
        Assert.Equal(new[] { "Me", "Bob", "VS" }, new[] { match.txtName1.text, match.txtName2.text, match.txtResult.text });
        Assert.Equal("my-fighting", Room(arena, 4).bg.spriteName);
        Tap(Room(arena, 6));
        // While the hero is in a room, tapping another room only shows a notice.
        Assert.Equal("Bạn đang ở phòng khác.", Notice);

        // 5105 with 4 ends the fight as a loss and leaves the room. After 3.1 s txtCount reaches 0
        // and taps join again.
        Send(5105, 4, 5, 3);
        Assert.Equal("You lose.", match.txtResult.text);
        Assert.Equal("NOT IN ROOM.", arena.txtStatus.text);
        Tap(Room(arena, 6));
        Assert.Equal("Chờ thêm thời gian để tiếp tục.", Notice);
        Run(3.1f);
        Assert.Equal("0", arena.txtCount.text);
        Tap(Room(arena, 6));
        // Room index 6 joins as 7.
        Assert.Equal(7, Next(5105).ReadInt32());

        Send(5103, 8, 2);
        // 5103 with 8 shows the next-round popup counting 2 s, and the popup hides once they pass.
        Assert.Equal("00:02", arena.popUpNext.GetComponent<PopupNextScript>().txtTime.text);
        Run(2.1f);
        Assert.False(arena.popUpNext.activeSelf);
    }

    [Fact]
    public void TheLobbyCountdownEndsByAskingTheServerTimeAndTheChatSendsAndReceives()
    {
        FreeArenaScreenScript arena = Arena();
        Next(5103);
        Send(5103, 1, 2);
        // 5103 with 1 starts the lobby countdown from 2 s.
        Assert.Equal(new[] { "Next round in:", "00:00:02" }, new[] { arena.lbTime.text, arena.txtTime.text });
        Run(2.5f);
        Assert.Equal("00:00:00", arena.txtTime.text);
        // When the countdown reaches zero, the screen asks 5103 again.
        Next(5103);

        arena.infoChats.inputChat.Text = "hi all";
        arena.infoChats.Send();
        System.IO.BinaryReader chat = Next(751);
        Assert.Equal(2, chat.ReadInt32());
        Assert.Equal("hi all", chat.ReadString());
        // The sent line is logged locally at once, under the hero's name.
        Assert.Equal("Me : hi all", MessageLogs.logFreeArenas.Last().log);
        Send(752, 2, 40, new Net.ChatLine[0]);
        Send(751, 40, "yo", "Bob", 0, "");
        // After the 752 packet with 40, the line for 40 is shown and logged. The line for 41 is
        // neither, leaving 2 log lines: the hero's and Bob's.
        Send(751, 41, "elsewhere", "Cid", 0, "");
        Assert.Equal("^CffffffFFBob : yo\n", arena.infoChats.txtChat.text);
        Assert.Equal(2, MessageLogs.logFreeArenas.Count);
    }

    internal static FreeArenaChampionScript Champion()
    {
        FreeArenaChampionScript champion = EngineLoop.Spawn("FreeArenaChampionScreen", typeof(FreeArenaChampionScript)).GetComponent<FreeArenaChampionScript>();
        EngineLoop.Step(0.02f);
        return champion;
    }

    [Fact]
    public void TheChampionShowsItsFightersTakesABetAndPlaysTheFinalRounds()
    {
        // nameMyBet is static, so it is cleared and no bet from an earlier test shows.
        FreeArenaChampionScript.nameMyBet = string.Empty;
        FreeArenaChampionScript champion = Champion();
        Next(5100);
        // Fighter i has heroID 100 + i, level 10 + i and race i % 3 + 1; fighter 0 is the hero
        // "Me".
        Hero[] fighters = Enumerable.Range(0, 8).Select(i => new Hero { heroID = 100 + i, nickName = i == 0 ? "Me" : "N" + i, heroName = i == 0 ? "Me" : "H" + i, heroRace = i % 3 + 1, level = 10 + i }).ToArray();
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        Send(5100, 1, FreeArenaChampionScript.TYPE_BET, fighters, string.Empty);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        // Slot 4 holds fighter 1: H1, at level 11, with race 2 shown as "Elf".
        Assert.Equal(new[] { "H1", "11", "Elf" }, new[] { champion.itemRace_18[4].txtName.text, champion.itemRace_18[4].txtLevel.text, champion.itemRace_18[4].txtRace.text });
        // Slot 0, the hero's own fighter, is marked selected, while slot 1 is not.
        Assert.Equal(new[] { true, false }, champion.itemRace_18.Take(2).Select(r => r.bgSelected.gameObject.activeSelf));

        Tap(champion.itemRace_18[1]);
        // Slot 1 holds fighter 2, so the bet popup names N2 and the bet request carries heroID
        // 102.
        Assert.Equal("N2", champion.popupBet.txtName.text);
        champion.popupBet.Confirm();
        Assert.Equal(102, Next(5102).ReadInt32());
        Send(5102, 1);
        Assert.Equal("N2", champion.txtDatcuoc.text);
        // Only the 5102 reply records the bet: then the label names N2 and slot 1 is marked.
        Assert.True(champion.itemRace_18[1].bgSelected.gameObject.activeSelf);

        // 5100 with 3 starts the fights, after which a new bet is refused.
        Send(5100, 3, new[] { 0, 2, 5, 7 }, new[] { 2, 7 }, 2, 0, "ffffffff", new[] { "m14" }, new[] { "m12" }, new[] { "m11" });
        Tap(champion.itemRace_18[2]);
        champion.popupBet.Confirm();
        EngineLoop.Step(0.02f);
        Assert.Equal("Bets are closed: the fights have started.", Notice);
        // The fight timer shows 15 s.
        Assert.Equal("00:00:15", champion.txtTime.text);
        champion.infoChats.inputChat.Text = "go N2";
        champion.infoChats.Send();
        System.IO.BinaryReader chat = Next(751);
        Assert.Equal(new object[] { 2, "go N2" }, new object[] { chat.ReadInt32(), chat.ReadString() });
        Assert.Equal("Me : go N2", MessageLogs.logFreeArenaChampions.Last().log);

        PopUpShowMatch match = champion.popupShowMatch.GetComponent<PopUpShowMatch>();
        // Frames of 0.1 s: after 14.5 s the shown match reads "You win!". 32 s later the final
        // reads "You lose.", fighter 102 is champion, and the three log lines are in the chat.
        EngineLoop.Run(14.5f, 0.1f);
        Assert.Equal("You win!", match.txtResult.text);
        EngineLoop.Run(32f, 0.1f);
        Assert.Equal("yeudt", champion.itemRace_18[4].bg.spriteName);
        Assert.Equal("You lose.", match.txtResult.text);
        Assert.Equal(102, champion.itemRaceWin.fighter.heroID);
        Assert.True(champion.itemRaceWin.bgSelected.gameObject.activeSelf);
        Assert.Equal("Champion", champion.lbType.text);
        Assert.Equal("^Cffffffffm14\n^Cffffffffm12\n^Cffffffffm11\n", champion.infoChats.txtChat.text);
    }

    [Fact]
    public void TheArenaStatesRoundsOf32And16And8ThenMovesToTheChampion()
    {
        FreeArenaScreenScript arena = Arena();
        Next(5103);
        // 5103 with 2 and 3 places the hero in room 3, shown as "ROOM:3".
        Send(5103, 2, 3, 1);
        Assert.Equal("ROOM:3", arena.txtStatus.text);
        Send(5103, 4, new[] { 3, 4 });
        Send(5103, 5, new[] { 6 });
        Send(5103, 6, 7);
        // Index 2 is the hero's room. Index 3 waits from [3, 4], index 5 fights from [6], and
        // index 6 fights from 7.
        Assert.Equal(new[] { "my-waiting", "waiting", "fighting", "fighting" }, new[] { 2, 3, 5, 6 }.Select(i => Room(arena, i).bg.spriteName));
        Send(5103, 7, "Round of 32");
        Assert.Equal("Round of 32", arena.popUpNext.GetComponent<PopupNextScript>().txtStatus.text);

        Send(5103, 9, 5);
        Assert.Equal("Kết quả:", arena.lbTime.text);
        Send(5103, 11, 3, 9);
        Assert.Equal(new[] { "my-fight-round", "fight-round" }, new[] { 2, 8 }.Select(i => Room(arena, i).bg.spriteName));
        string[] winners = Enumerable.Range(1, 32).Select(i => "W" + i).ToArray();
        // Each room index i shows winner W(i + 1), so index 0 shows "W1" and index 2 "W3"; the
        // hero's index 2 also gets "my-round-win".
        Send(5103, 10, winners, 1000);
        Assert.Equal(new[] { "W1", "W3", "round-win", "my-round-win" }, new[] { Room(arena, 0).txtStatus.text, Room(arena, 2).txtStatus.text, Room(arena, 0).bg.spriteName, Room(arena, 2).bg.spriteName });

        int[] out16 = Enumerable.Range(0, 16).Select(i => i * 2 + 1).ToArray();
        // The 16 odd indices 1 to 31 are sent out, and after 7.2 s the 16 even rooms remain.
        Send(5103, 12, out16, 6400, 0, "ff0000FF", new[] { "Ann beat Bob M42 2" });
        Assert.Equal("Vòng 1/16", arena.lbTime.text);
        Run(7.2f);
        Assert.Equal(16, arena.freeArenaObjects.Count(o => o.activeSelf));
        Assert.Equal("^Cff0000FFAnn beat Bob M42 2\n", arena.infoChats.txtChat.text);
        // Tapping the chat's match line sends 418 with the line's last number 2 and its code
        // "M42".
        EasyTouch.RaiseSimpleTap(new Gesture { pickObject = arena.infoChats.GetComponentInChildren<FreeArenaMatch>().gameObject });
        System.IO.BinaryReader replay = Next(418);
        Assert.Equal((2, "M42"), (replay.ReadInt32(), replay.ReadString()));
        Send(5103, 15, new[] { 0, 4, 8, 12, 16, 20, 24, 28 }, 1000, 0, "ff0000FF", new string[0]);
        Assert.Equal("Vòng 1/8", arena.lbTime.text);
        // Of the 16 even rooms, the listed 0, 4, … 28 go, leaving 2, 6, … 30.
        Assert.Equal(new[] { 2, 6, 10, 14, 18, 22, 26, 30 }, Enumerable.Range(0, 32).Where(i => arena.freeArenaObjects[i].activeSelf));

        Send(5103, 16);
        // 5103 with 16 moves the game to the championship screen.
        Assert.Equal("FreeArenaChampionScreen", LockScene.currentScreen);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void AChampionshipAlreadyDecidedShowsItsBracketAtOnceAndCountsDownToTheArena()
    {
        FreeArenaChampionScript champion = Champion();
        Next(5100);
        Hero[] fighters = Enumerable.Range(0, 8).Select(i => new Hero { heroID = 100 + i, nickName = "N" + i, heroName = "H" + i, heroRace = 1 }).ToArray();
        // TYPE_RACE with all fighters of race 1 shows the fighters straight away, and the lock is
        // lifted.
        Send(5100, 2, FreeArenaChampionScript.TYPE_RACE, fighters);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        Assert.Equal("H1", champion.itemRace_18[4].txtName.text);
        // 5100 with 4 sends a decided bracket in one packet: the winner, the title and the chat
        // lines appear with no match played.
        Send(5100, 4, new[] { 0, 2, 5, 7 }, new[] { 2, 7 }, 2, 0, "ffffffFF", new[] { "m14" }, new[] { "m12" }, new[] { "N2 beat N7 C7 1" }, 3);
        Assert.Equal(102, champion.itemRaceWin.fighter.heroID);
        Assert.Equal("Champion", champion.lbType.text);
        Assert.Equal("^CffffffFFm14\n^CffffffFFm12\n^CffffffFFN2 beat N7 C7 1\n", champion.infoChats.txtChat.text);
        // After this packet, whose last value is 3, the screen returns to the arena within 3.5 s.
        Run(3.5f);
        Assert.Equal("FreeArenaScreen", LockScene.currentScreen);
    }
}
