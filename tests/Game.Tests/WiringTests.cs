/*
 * Checks that packets 1009 and 1012 add and remove hero cards in Game's inventory, with
 * ThreadControl and LockScene spawned for each test.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Net;

public class WiringTests : Frame
{
    public WiringTests()
    {
        EngineLoop.Spawn("ThreadControl", typeof(ThreadControl));
        EngineLoop.Spawn("LockScene", typeof(LockScene));
    }

    [Fact]
    public void TheHeroCardsTheServerAddsAndRemovesAreTheInventory()
    {
        Send(1009, new Card { id = 1 }, 0);
        Send(1009, new Card { id = 2 }, 0);
        // Packet 1012 removes card 1, leaving only card 2.
        Send(1012, 1, 0, 0);
        Assert.Equal(new[] { 2 }, Game.GetInventoryCard().Select(c => c.id));
    }
}
