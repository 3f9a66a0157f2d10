// Issue 14: the answers ae.cs has no case for (events, hammers, arena rooms, rounds, champion), the arena chat,
// the locks the lucky box and the creator shop leave on, and the clan war lanes and texts.
using System.Linq;
using UnityEngine;
using Xunit;

public class AnswerTests : Online
{
    static ItemFreeArenaScript Room(FreeArenaScreenScript arena, int index) { return arena.freeArenaObjects[index].GetComponent<ItemFreeArenaScript>(); }

    [Fact]
    public void TheArenaStatesRoundsOf32And16And8ThenMovesToTheChampion()
    {
        Connect();
        MessageLogs.logFreeArenas.Clear();
        FreeArenaScreenScript arena = FreeArenaTests.Arena();
        Next(5103);
        Send(5103, 2, 3, 1);
        Assert.Equal("ROOM:3", arena.txtStatus.text);
        Send(5103, 4, new[] { 3, 4 });
        Send(5103, 5, new[] { 6 });
        Send(5103, 6, 7);
        Assert.Equal(new[] { "my-waiting", "waiting", "fighting", "fighting" }, new[] { 2, 3, 5, 6 }.Select(i => Room(arena, i).bg.spriteName));
        Send(5103, 7, "Round of 32");
        Assert.Equal("Round of 32", arena.popUpNext.GetComponent<PopupNextScript>().txtStatus.text);

        Send(5103, 9, 5);
        Assert.Equal("Kết quả:", arena.lbTime.text);
        Send(5103, 11, 3, 9);
        Assert.Equal(new[] { "my-fight-round", "fight-round" }, new[] { 2, 8 }.Select(i => Room(arena, i).bg.spriteName));
        string[] winners = Enumerable.Range(1, 32).Select(i => "W" + i).ToArray();
        Send(5103, 10, winners, 1000);
        Assert.Equal(new[] { "W1", "W3", "round-win", "my-round-win" }, new[] { Room(arena, 0).txtStatus.text, Room(arena, 2).txtStatus.text, Room(arena, 0).bg.spriteName, Room(arena, 2).bg.spriteName });

        int[] out16 = Enumerable.Range(0, 16).Select(i => i * 2 + 1).ToArray();
        Send(5103, 12, out16, 6400, 0, "ff0000FF", new[] { "Ann beat Bob M42 2" });
        Assert.Equal("Vòng 1/16", arena.lbTime.text);
        Run(7.2f);
        Assert.Equal(16, arena.freeArenaObjects.Count(o => o.activeSelf));
        Assert.Equal("^Cff0000FFAnn beat Bob M42 2\n", arena.infoChats.txtChat.text);
        EasyTouch.RaiseSimpleTap(new Gesture { pickObject = arena.infoChats.GetComponentInChildren<FreeArenaMatch>().gameObject });
        System.IO.BinaryReader replay = Next(418);
        Assert.Equal((2, "M42"), (replay.ReadInt32(), replay.ReadString()));
        Send(5103, 15, new[] { 0, 4, 8, 12, 16, 20, 24, 28 }, 1000, 0, "ff0000FF", new string[0]);
        Assert.Equal("Vòng 1/8", arena.lbTime.text);
        Assert.Equal(new[] { 2, 6, 10, 14, 18, 22, 26, 30 }, Enumerable.Range(0, 32).Where(i => arena.freeArenaObjects[i].activeSelf));

        Send(5103, 16);
        Assert.Equal("FreeArenaChampionScreen", LockScene.currentScreen);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void AChampionshipAlreadyDecidedShowsItsBracketAtOnceAndCountsDownToTheArena()
    {
        Connect();
        MessageLogs.logFreeArenaChampions.Clear();
        FreeArenaChampionScript champion = FreeArenaTests.Champion();
        Next(5100);
        Hero[] fighters = Enumerable.Range(0, 8).Select(i => new Hero { heroID = 100 + i, nickName = "N" + i, heroName = "H" + i, heroRace = 1 }).ToArray();
        Send(5100, 2, FreeArenaChampionScript.TYPE_RACE, fighters);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        Assert.Equal("H1", champion.itemRace_18[4].txtName.text);
        Send(5100, 4, new[] { 0, 2, 5, 7 }, new[] { 2, 7 }, 2, 0, "ffffffFF", new[] { "m14" }, new[] { "m12" }, new[] { "N2 beat N7 C7 1" }, 3);
        Assert.Equal(102, champion.itemRaceWin.fighter.heroID);
        Assert.Equal("Champion", champion.lbType.text);
        Assert.Equal("^CffffffFFm14\n^CffffffFFm12\n^CffffffFFN2 beat N7 C7 1\n", champion.infoChats.txtChat.text);
        Assert.Equal("N2 beat N7 C7 1", champion.infoChats.GetComponentInChildren<FreeArenaMatch>().match);
        Run(3.5f);
        Assert.Equal("FreeArenaScreen", LockScene.currentScreen);
    }
}
