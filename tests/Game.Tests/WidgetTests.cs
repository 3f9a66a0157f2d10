/*
 * Widget tests in three groups. Offline spawns the objects the start keeps, with no server
 * connection, for scripts that only render data. WidgetRequestTests runs on Online, so the
 * campaign and share widgets can send requests and read scripted answers. WidgetTests checks card,
 * avatar, screen-instance and countdown widgets offline. Data and Send seed the tables and answers
 * the widgets read, and Scene.NoErrors closes most tests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

/// <summary>The objects the start keeps, without the server stand-in (the game's types named directly, as its assembly may not be loaded yet).</summary>
public abstract class Offline : Frame
{
    protected Offline()
    {
        // Each kept name is spawned as an object of that type. The lookup tries AppController's
        // assembly first and falls back to EngineLoop.FindType when that returns null.
        foreach (string kept in Program.Kept) EngineLoop.Spawn(kept, typeof(AppController).Assembly.GetType(kept) ?? EngineLoop.FindType(kept));
    }
}

public class WidgetRequestTests : Online
{
    [Fact]
    public void RuaAndDungeonAnswersMakeTheirEntriesAndAnOpenEntryAsksForItsMatch()
    {
        Connect();
        Scene.Bundles();
        // Texture data for item 161, one of the ids the dungeon answer lists.
        Data(1008, new List<ItemData> { new ItemData { itemID = 161, textureWidth = 50, textureHeight = 50 } });
        LockScene.Instance.LoadLevel("CampaignScreen");
        EngineLoop.Step(0.02f);
        CampaignScreen.Instance.ruaButton.SimulateClick();
        Assert.Equal(3500, Request().type);
        Send(3500, new[] { new Net.CampaignRuaItem { id = 5, Level = 1, Name = "Rua", avatarId = 24 }, new Net.CampaignRuaItem { id = 6, Level = 2, Name = "Rua 2", avatarId = 24 } }, 0);
        // The rua answer frees the lock and lists ids 5 and 6 in order, with entry 1 named Rua 2.
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        Assert.Equal(new[] { 5, 6 }, CampaignScreen.listCampaignRuas.Select(c => c.id));
        Assert.Equal("Rua 2", CampaignScreen.Instance.entries[1].nameLabel.text);
        // After the taps on entry 1 and then entry 0, the request read carries id 5 with the rua
        // fight mode.
        Tap(CampaignScreen.Instance.entries[1]);
        Tap(CampaignScreen.Instance.entries[0]);
        var rua = Body(Request());
        Assert.Equal(new[] { 5, WarScreen.VSRUA }, new[] { rua.ReadInt32(), rua.ReadInt32() });

        CampaignScreen.Instance.dungeonButton.SimulateClick();
        Assert.Equal(6000, Request().type);
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        // The dungeon answer lists three ids with unlock 2. Two entries named 0 and 1 are built,
        // and tapping entry 1 asks for dungeon 1 and makes it the current campaign.
        Send(6000, new[] { 161, 24, 24 }, 2);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        Assert.Equal(2, CampaignScreen.dungeonUnlock);
        Assert.Equal(new[] { "0", "1" }, CampaignScreen.Instance.entries.Select(e => e.name));
        Tap(CampaignScreen.Instance.entries[1]);
        var body = Body(Request());
        Assert.Equal(new[] { 1, WarScreen.VSDUNGEON }, new[] { body.ReadInt32(), body.ReadInt32() });
        Assert.Equal(1, CampaignScreen.currentCampaign);
        Scene.NoErrors();
    }

    [Fact]
    public void ASharedCardGoesToThePublisherAndItsMissionIsSent()
    {
        Connect();
        Scene.Bundles();
        Data(1002, new List<Net.CardBase> { new Net.CardBase { id = 3, name = "Kiem", star = 2, rectWidth = 50, rectHeight = 50 } });
        Data(1014, new List<God> { new God { id = 6, name = "Than", star = 1 } }, 0, new List<GodDeck>());
        FbShareCard share = EngineLoop.Spawn<FbShareCard>();
        // Card 12 of base 3 takes its name and two stars from the card table. With true, setCard
        // reads id 6 from the god table instead.
        share.setCard(12, 3, false);
        Assert.EndsWith("Kiem", share.fbDes1.text);
        Assert.Equal(2, share.stars.Count(s => s.gameObject.activeSelf));
        share.textInput.Text = "look";
        share.fbShare();
        Assert.Equal("look", SGNSDK.Instance.sharePhotoMessage);
        // Sharing hands the typed text to the SDK and sends 12 with 1, followed by request 1034
        // with 12.
        var action = Body(Request());
        Assert.Equal(new[] { 12, 1 }, new[] { action.ReadInt32(), action.ReadInt32() });
        Asked(1034, 12);

        FbShareCard god = EngineLoop.Spawn<FbShareCard>();
        god.setCard(13, 6, true);
        Assert.EndsWith("Than", god.fbDes1.text);
        Scene.NoErrors();
    }
}

public class WidgetTests : Offline
{
    [Fact]
    public void BaseCardsAndGodsShowTheirInfoAndStars()
    {
        Scene.Bundles();
        CardBasic card = EngineLoop.Spawn<CardBasic>();
        // Star 7 lights only 5 stars. Set as a god with star 2, the card lights 2 and hides
        // attack.
        card.setBaseCard(new baseCard { name = "Kiem", atk = 3, hp = 9, star = 7 });
        Assert.Equal(new[] { "Kiem", "AT 3", "HP 9" }, new[] { card.name.text, card.atk.text, card.hp.text });
        Assert.Equal(5, card.stars.Count(s => s.gameObject.activeSelf));
        card.setGodInfo(new God { name = "Than", star = 2, avatarID = 3 });
        Assert.Equal(2, card.stars.Count(s => s.gameObject.activeSelf));
        Assert.False(card.atk.gameObject.activeSelf);

        AvatarGame avatar = EngineLoop.Spawn<AvatarGame>();
        tk2dSprite sprite = avatar.GetComponent<tk2dSprite>();
        Data(1008, new List<ItemData> { new ItemData { itemID = 30, textureWidth = 10, textureHeight = 20 } });
        avatar.SetAvatarGame(30);
        // 33.3 is item 30's textureWidth 10 times 3.33. Id 31 has no data, so a width of 50 is
        // used.
        Assert.Equal(156f / 33.3f, sprite.scale.x, 3);
        avatar.SetAvatarGame(31);
        Assert.Equal(156f / (50 * 3.33f), sprite.scale.x, 3);
        Scene.NoErrors();
    }

    /// <summary>A screen woken while an older copy lives destroys that copy, whose OnDestroy at the frame's end leaves the new screen the instance.</summary>
    [Fact]
    public void AScreenWokenOverAnOlderCopyStaysTheInstance()
    {
        Scene.Bundles();
        Woken(() => EditDeckScreen.Instance);
        Woken(() => UpgradeItemScreen.Instance);
        Woken(() => WarScreen.Instance);
        Woken(() => EventDauGiaScreen.Instance);
        Woken(() => FreeArenaChampionScript.Instance);
        Woken(() => FreeArenaScreenScript.Instance);
        Woken(() => WarClanScreen.Instance);
    }

    /// <summary>
    /// The first copy is spawned and left running, and the second is spawned before the step. After
    /// the step, the accessor must return the second.
    /// </summary>
    static void Woken<T>(System.Func<T> instance) where T : Component
    {
        EngineLoop.Spawn<T>();
        T second = EngineLoop.Spawn<T>();
        EngineLoop.Step(0.02f);
        Assert.Same(second, instance());
    }

    [Fact]
    public void TheAuctionCountdownRuns()
    {
        EventDauGiaScreen auction = EngineLoop.Spawn<EventDauGiaScreen>();
        Run(1);
        // One second after spawning, the countdown label reads this fixed text.
        Assert.Equal("Time countdown 2:46:39", auction.timeLabel.text);
        Scene.NoErrors();
    }
}
