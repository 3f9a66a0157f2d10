// Issue 14: the answers ae.cs has no case for (events, hammers, arena rooms, rounds, champion), the arena chat,
// the locks the lucky box and the creator shop leave on, and the clan war lanes and texts.
using System.Linq;
using UnityEngine;
using Xunit;

public class AnswerTests : Online
{
    [Fact]
    public void ClanWarLanesBobWhereTheChosenSidePutsThemAndTheEndNamesTheSide()
    {
        Connect();
        WarClanScreen war = WarClanTests.Build();
        Run(0.5f);
        war.gameObject.SendMessage("ChoiceActhan");
        Next(5001);
        Run(1f);
        Assert.All(war.listButtonLanes, lane => Assert.Equal(586f, lane.transform.localPosition.x));
        Assert.InRange(war.listButtonLanes[0].transform.localPosition.y, 211f, 221f);
        Assert.InRange(war.listButtonLanes[2].transform.localPosition.y, -150f, -140f);
        LockScene.currentScreen = "WarClanScreen";
        Send(5006, 2, 0, 0, 0);
        Assert.Equal("Rewards of the side: Demons", war.endInfoLabel.text);
    }
}
