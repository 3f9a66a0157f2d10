// The server's packets handed to the screens by Net.PacketHandler.packetListened, and the login from the start.
using System.Linq;
using UnityEngine;
using Xunit;
using Net;

public class LoginTests : Online
{
    /// <summary>The next request the server got, waiting frames for it.</summary>
    Packet Waited()
    {
        // The login runs over several frames, so the request may not be queued yet. Until waits
        // for it, and then Request takes it.
        Until(() => server.requests.Count > 0);
        return Request();
    }

    [Fact]
    public void ChoosingAServerEntersTheGameAndAReconnectThereLogsInToTheSameServerEachLiftingTheLock()
    {
        // 0 starts the login from the beginning. It is reset at the end because the field is
        // static and is shared with the other login test.
        LoginScreen.loginSeq = 0;
        LockScene.Instance.LoadLevel("LoginScreen");
        LoginScreen.Instance.usernameLabel.Text = "Ann";
        LoginScreen.Instance.passwordLabel.Text = "pw";
        AppController.Instance.login();
        // Request 53, then request 45, both before the server list appears.
        Assert.Equal(53, Waited().type);
        Assert.Equal(45, Waited().type);
        Until(() => GameObject.Find("server 1") != null);
        Assert.Equal("Server 1", GameObject.Find("server 1").GetComponent<tk2dTextMesh>().text);

        GameObject.Find("server 1").GetComponent<tk2dUIItem>().SimulateClick();
        Until(() => LockScene.currentScreen == "MainMenuScreen" && !LockScene.Instance.gameObject.activeSelf);
        // After choosing server 1, these five requests arrive in exactly this order.
        Assert.Equal(new[] { 10005, 1000, 50, 10013, 752 }, new[] { Request().type, Request().type, Request().type, Request().type, Request().type });
        Assert.Equal(1, ClientState.serverId);
        Assert.Equal(1, ConfigTutorial.tutFinish);
        Assert.Equal("Ann", ClientState.hero.name);
        Scene.NoErrors();

        ThongBao.Instance.ShowInfoReconnect("lost", "Again", "Exit");
        // The reconnect button repeats the login: 53 with server 1, then 51 with the hero's id,
        // then 52.
        ThongBao.Instance.button1.SimulateClick();
        Packet ask = Waited();
        Assert.Equal((53, 1), (ask.type, Body(ask).ReadInt32()));
        Packet choose = Waited();
        Assert.Equal((51, ClientState.hero.id), (choose.type, Body(choose).ReadInt32()));
        Assert.Equal(52, Waited().type);
        // The reconnect is done only when the sequence reaches 2 and the lock is hidden.
        Until(() => ClientState.hero.name == "Ann" && LoginScreen.loginSeq == 2 && !LockScene.Instance.gameObject.activeSelf);
        Assert.False(ThongBao.Instance.gameObject.activeSelf);
        LoginScreen.loginSeq = 0;
    }
}

public class PacketTests : Frame
{
    public PacketTests()
    {
        // These singletons exist before any packet, because the handlers below show notices and
        // the lock through them.
        EngineLoop.Spawn("ThreadControl", typeof(ThreadControl));
        EngineLoop.Spawn("LockScene", typeof(LockScene));
        EngineLoop.Spawn("ThongBao", typeof(ThongBao));
    }

    [Fact]
    public void TheUpdateNoticeOpensTheServersAddressAndAGlobalChatLineGoesToTheGlobalRoom()
    {
        PopupManager popup = EngineLoop.Spawn<PopupManager>();
        // Type 2 carries an address and a message. Ok opens that address with "#" appended and
        // hides the popup.
        Send(403, 2, "http://update", "new version");
        Assert.Equal("new version", popup.messageLabel.text);
        Click(popup, "Ok");
        Assert.Equal("http://update#", Application.openedURL);
        Assert.False(popup.gameObject.activeSelf);

        // 752 loads the global log with one line, and 751 appends one more. The range [^2..] takes
        // the last two messages.
        Send(752, 1, 6, new[] { new ChatLine { message = "hi" } });
        Send(751, 6, "yo", "Ann", 0, "icon");
        Assert.Equal(new[] { "hi", "yo" }, MessageLogs.logGlobals.Select(l => l.message).ToArray()[^2..]);
    }

    [Fact]
    public void AClanWarRoomAnswerLeavesTheRoomShownUnlessItSaysThereIsNone()
    {
        WarClanListRoomScreen rooms = EngineLoop.Spawn<WarClanListRoomScreen>();
        EngineLoop.Spawn<ChooseClanWarScreen>();
        EngineLoop.Spawn<WarClanAccessScreen>();
        // A first value of 0 leaves the room shown. An answer starting with 1 plus its room data
        // hides it.
        Send(404, 0, 7);
        Assert.True(rooms.room.activeSelf);
        Send(404, 1, 60, new[] { 1 }, new[] { 2 }, new[] { 3 }, 2, 0);
        Assert.False(rooms.room.activeSelf);
    }

    [Fact]
    public void ANullPacketIsLoggedAndACutShortBodyIsCaughtWhereTheHandlerCatchesIt()
    {
        // A null packet is only logged and does not throw.
        PacketHandler.packetListened(null);
        Assert.Contains("Packet null", Debug.lines);

        // A well-formed hero with id 3 is stored first. The 2-byte body runs out mid-read, the id
        // stays 3, and the exception is logged.
        Data(53, new HeroData { id = 3 });
        PacketHandler.packetListened(new Packet(53, new byte[] { 1, 2 }));
        Assert.Equal(3, ClientState.hero.id);
        Assert.Contains(Debug.lines, l => l.Contains("EndOfStreamException"));

        EngineLoop.Spawn<AwardScreen>();
        // With the award screen present, 800's short body is logged with the "Error: " prefix.
        PacketHandler.packetListened(new Packet(800, new byte[] { 1 }));
        Assert.Contains(Debug.lines, l => l.StartsWith("Error: ") && l.Contains("EndOfStreamException"));

        // Unlike 53 and 800, a short body for packet 60 reaches the caller as the exception.
        Assert.Throws<System.IO.EndOfStreamException>(() => PacketHandler.packetListened(new Packet(60, new byte[] { 1 })));
    }
}

/// <summary>The screens, built as their own tests build them, each handed its packets by Net.PacketHandler.</summary>
public class ScreenPacketTests : Offline
{
    [Fact]
    public void ArenaReplaysReachTheArenaScreenShown()
    {
        // The static bet name is cleared so a value from another test can't change the champion
        // screen's answer.
        FreeArenaChampionScript.nameMyBet = string.Empty;
        FreeArenaTests.Champion();
        LockScene.currentScreen = "FreeArenaChampionScreen";
        // Flag 0 on the champion screen only shows that screen's notice.
        Send(418, 0, new MatchData());
        Assert.Equal(LanguageManager.GetText("FreeArenaChampionScreenLabel28"), Notice);

        FreeArenaTests.Arena();
        LockScene.currentScreen = "FreeArenaScreen";
        // Flag 1 on the arena screen stores the match with type -1 and switches to WarScreen.
        Send(418, 1, new MatchData { playerAtAdd = 3 });
        Assert.Equal((-1, 3), (ClientState.match.type, ClientState.match.playerAtAdd));
        Assert.Equal("WarScreen", LockScene.currentScreen);
    }
}
