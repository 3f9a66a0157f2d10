/*
 * Exercises the ThongBao message box and the network paths its buttons start, stepping the engine
 * frame by frame and reading what Online's GameServer receives. Each test shows a prompt through
 * one of ThongBao's Show methods, clicks its buttons with SimulateClick, and checks what the click
 * leaves behind. That includes the box's visibility and labels, the requests sent, and static
 * flags. Static flags such as Application.isQuitting and LoginScreen.loginSeq are set back by
 * hand, so later tests start from their defaults.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ConnectionTests : Online
{
    /// <summary>
    /// Every test goes through the one shared ThongBao.Instance, so whatever a step leaves showing
    /// is the state the next step starts from.
    /// </summary>
    static ThongBao Box { get { return ThongBao.Instance; } }

    [Fact]
    public void ThongBaoShowsEachPromptAndItsButtonsReachTheirMethods()
    {
        Box.ShowInfo("saved");
        // One 0.02 s frame passes before the labels are read; the exit popup below is checked
        // without one.
        EngineLoop.Step(0.02f);
        Assert.True(Box.gameObject.activeSelf);
        Assert.Equal("saved", Box.label.text);
        Assert.Equal("Accept", Box.labelButton1.text);
        // A plain info prompt has a single button, and the second is hidden.
        Assert.False(Box.button2.gameObject.activeSelf);
        Box.button1.SimulateClick();
        Assert.False(Box.gameObject.activeSelf);

        Box.ShowInfoBuyVip("no gold");
        EngineLoop.Step(0.02f);
        Assert.Equal(new[] { "Add coins", "Cancel" }, new[] { Box.labelButton1.text, Box.labelButton2.text });
        Box.button1.SimulateClick();
        Assert.False(Box.gameObject.activeSelf);

        Box.ShowRetry("payment failed");
        EngineLoop.Step(0.02f);
        Box.button1.SimulateClick();
        Assert.Equal((true, 2), (Box.gameObject.activeSelf, SGNSDK.Instance.payments));

        // The exit popup reacts to its buttons with no frame in between: the second button closes
        // it and the first sets the quit flag.
        Box.ShowPopupExit();
        Box.button2.SimulateClick();
        Assert.False(Box.gameObject.activeSelf);
        Box.ShowPopupExit();
        Box.button1.SimulateClick();
        Assert.True(Application.isQuitting);
        // isQuitting is static, so it is cleared after each quit; the next check and later tests
        // then begin from false.
        Application.isQuitting = false;
        Box.ShowExit("bye");
        EngineLoop.Step(0.02f);
        Box.button1.SimulateClick();
        Assert.True(Application.isQuitting);
        Application.isQuitting = false;
    }

    [Fact]
    public void ThongBaoPurchasesSendTheirRequestsAndTheRankScreenOfThePvpScreenShowsTheMatchesBoughtAndLiftsTheLock()
    {
        Connect();
        Box.ShowInfoBuyEnergy("energy?", "Buy", "Cancel");
        EngineLoop.Step(0.02f);
        Box.button1.SimulateClick();
        // The buy-energy prompt's first button sends a request of type 60 and closes the box.
        Assert.Equal(60, Request().type);
        Assert.False(Box.gameObject.activeSelf);
        LockScene.Instance.LoadLevel("PvpScreen");
        // The rank screen is opened through its button item, then its buy button puts up a
        // confirmation whose first button sends request 507.
        GameObject.Find("RankScreen").GetComponent<tk2dUIItem>().SimulateClick();
        RankScreenScript.Instance.buyButton.SimulateClick();
        EngineLoop.Step(0.02f);
        Box.button1.SimulateClick();
        Assert.Equal(507, Request().type);
        // The lock screen stays up from the request until the reply. Reply 507 with 4 lifts it and
        // writes 4 into timesLabel.
        Assert.True(LockScene.Instance.gameObject.activeSelf);
        Send(507, 4);
        Assert.False(LockScene.Instance.gameObject.activeSelf);
        Assert.Equal("4", RankScreenScript.Instance.timesLabel.text);
        Scene.NoErrors();
    }

    [Fact]
    public void ATryAgainOnTheLoginScreenAfterTheServerIsChosenConnectsAgainAndLogsInWithTheAccountGiven()
    {
        Connect();
        LoginScreen.loginSeq = 1;
        LockScene.Instance.LoadLevel("LoginScreen");
        // Showing the reconnect prompt closes the socket at once, which the next assertion reads
        // before any frame runs.
        Box.ShowInfoReconnect("lost", "Again", "Exit");
        Assert.False(AppController.Instance._socketClient.Connected);
        Until(() => !AppController.Instance.isConnected);
        // The user is cleared so that the wait below can only end on a fresh login, not on the one
        // Connect made.
        Net.ClientState.user = null;
        Box.button1.SimulateClick();
        // Two connections are expected: the first from Connect, the second from the retry button,
        // which logs in with Connect's default name "Me".
        Until(() => server.connections == 2 && Net.ClientState.user != null);
        Assert.Equal(("LoginScreen", "Me", false), (LockScene.currentScreen, Net.ClientState.user.username, Box.gameObject.activeSelf));
        // loginSeq is static, so it is set back to 0 for the tests that follow.
        LoginScreen.loginSeq = 0;
    }

    [Fact]
    public void CloseStopsAPendingAutoHide()
    {
        Box.ShowInfoAutoClose("wait");
        EngineLoop.Step(0.02f);
        // An auto-close prompt hides itself within 5.1 s.
        Run(5.1f);
        Assert.False(Box.gameObject.activeSelf);
        Box.ShowInfoAutoClose("wait");
        EngineLoop.Step(0.02f);
        // Close cancels the pending hide, so a plain ShowInfo put up afterwards is still showing 6
        // s later.
        Box.Close();
        Box.ShowInfo("stays");
        Run(6f);
        Assert.True(Box.gameObject.activeSelf);
        Box.ShowInfoAutoClose("wait");
        Run(1f);
        // Showing another prompt 1 s into an auto-close also stops its hide: 6 s later the
        // question is still up, with its own text.
        Box.ShowInfo("asks", "Yes", "No", Box.gameObject, "Ok", "Ok");
        Run(6f);
        Assert.Equal((true, "asks"), (Box.gameObject.activeSelf, Box.label.text));
    }

    [Fact]
    public void ABundleMissingAtTheBundleAddressShowsTheConnectionLostAndKeepsTheBundleHeld()
    {
        var loader = LoadAssetFromAssetBundle.Instance;
        Scene.Bundles();
        AssetBundle earlier = loader.bundle;
        // Appending "missing/" to the bundle base address makes the download ask the test server
        // for a path it does not serve.
        RoomData.gameconfigChallengeJson += "missing/";
        loader.StartCoroutine("SetDownloadCardImg");
        Until(() => Box.gameObject.activeSelf);
        Assert.Equal("The connection to the server was lost.", Box.label.text);
        // The failed download leaves the earlier bundle in place rather than replacing or clearing
        // it.
        Assert.Same(earlier, loader.bundle);
    }

    [Fact]
    public void HeroNamesInTheMainMenusChatOpenThePopupAndRequestFriendship()
    {
        Connect();
        EngineLoop.Spawn<MainMenuScreen>();
        Run(0.04f);
        // The menu asks for the chat when it opens, and the 752 packet sent next answers that
        // request.
        Next(752);
        Send(752, 1, 7, new[] { new Net.ChatLine { nickName = "Me(Creator 1)", message = "hi" }, new Net.ChatLine { nickName = "Ann(Creator 3)", message = "see you at 8" } });
        // A plain chat message with no match reference produces no FreeArenaMatch link.
        Assert.Null(MainMenuScreen.Instance.chatGlobal.GetComponentInChildren<FreeArenaMatch>());

        EasyTouch.RaiseSimpleTap(new Gesture { pickObject = GameObject.Find("Me(Creator 1)") });
        // Tapping the hero's own name opens no popup.
        Assert.Null(GameObject.Find("HeroNameChatTapScript(Clone)"));
        EasyTouch.RaiseSimpleTap(new Gesture { pickObject = GameObject.Find("Ann(Creator 3)") });
        Click(GameObject.Find("HeroNameChatTapScript(Clone)").transform, "touchRequestFriend");
        // The friend request carries only the part of the name before the parenthesis, so
        // "Ann(Creator 3)" becomes "Ann".
        Assert.Equal("Ann", Net.PacketBody.readString(Body(Request())));
    }
}
