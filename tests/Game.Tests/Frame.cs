// Test helpers: each test starts from an empty engine stand-in and steps its frame loop.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Frame
{
    protected Frame()
    {
        EngineLoop.Reset();
        Debug.echo = false;
        // The energy timer the start keeps, whose energy the screens read on opening; stopped (no request, no tick) unless a test runs it.
        EngineLoop.Spawn("EnergyCount", typeof(EnergyCount)).GetComponent<EnergyCount>().enabled = false;
        FbShareCard.lshareCards.Clear();
        // As in a new program, the hero owns no cards and the game knows no items until the login's packets (1011, 1008) come, nor campaigns until a map's (131).
        Game.inventoryCards = new System.Collections.Generic.List<Net.Card>();
        DataGameLogic.Instance.items.Clear();
        CampaignScreen.listCampaigns.Clear();
    }

    /// <summary>A child object with the component, as a scene would hold it.</summary>
    protected static T Child<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    /// <summary>Presses a button of the scene that sends the method to the object, as the start's click NAME METHOD does.</summary>
    protected static void Click(Component target, string method)
    {
        tk2dUIItem button = new GameObject(method).AddComponent<tk2dUIItem>();
        (button.sendMessageTarget, button.SendMessageOnClickMethodName) = (target.gameObject, method);
        button.SimulateClick();
    }

    protected static void Run(float seconds) { EngineLoop.Run(seconds, 0.02f); }

    protected static string Notice { get { return ThongBao.Instance.label.text; } }

    protected static bool Alive(string name) { return EngineLoop.AllObjects().Any(o => o.name == name); }

    /// <summary>Hands a packet of the values on as the network reader does (Answers, then Net.PacketHandler), then runs two frames.</summary>
    protected static void Send(int type, params object[] values)
    {
        Answers.packetListened(new Net.Packet(type, values));
        Run(0.04f);
    }

    /// <summary>Sends one of the game's data packets as the login screen gets them at login.</summary>
    internal static void Data(int type, params object[] values)
    {
        string shown = LockScene.currentScreen;
        if (LoginScreen.Instance == null) EngineLoop.Spawn<LoginScreen>();
        LockScene.currentScreen = "LoginScreen";
        Send(type, values);
        LockScene.currentScreen = shown;
    }
}

/// <summary>Tests against the server stand-in, with the objects the start keeps, connected as the start connects.</summary>
public abstract class Online : Frame, System.IDisposable
{
    protected readonly GameServer server;

    protected Online()
    {
        int http = FreePort();
        server = new GameServer(0, http);
        AppController.setSetting("server", "127.0.0.1:" + server.port);
        RoomData.gameconfigChallengeJson = "http://127.0.0.1:" + http + "/";
        foreach (string kept in Program.Kept) EngineLoop.Spawn(kept, EngineLoop.FindType(kept));
        Net.ClientState.sessionId = 0;
    }

    public void Dispose()
    {
        AppController.Instance?._socketClient?.Close();
        AppController.Instance?.app?.Join(2000);
        EngineLoop.Step(0.02f);
        server.Stop();
    }

    static int FreePort()
    {
        System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        l.Start();
        int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>Steps frames until the condition holds (5 s at most).</summary>
    protected static void Until(System.Func<bool> condition)
    {
        System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
            EngineLoop.Step(0.02f);
            System.Threading.Thread.Sleep(2);
        }
    }

    /// <summary>Connects and logs in with the login screen's fields, as a player does, then forgets the login's requests.</summary>
    protected void Connect(string user = "Me")
    {
        LoginScreen.loginSeq = 0;
        LoginScreen login = EngineLoop.Spawn<LoginScreen>();
        login.usernameLabel.Text = user;
        AppController.Instance.login();
        Until(() => Enumerable.Range(0, login.transform.childCount).Any(i => login.transform.GetChild(i).name.StartsWith("server ")));
        while (server.requests.TryTake(out Net.Packet _)) { }
    }

    /// <summary>The next request the server stand-in received.</summary>
    protected Net.Packet Request()
    {
        Assert.True(server.requests.TryTake(out Net.Packet pack, 5000), "no request reached the server");
        return pack;
    }

    /// <summary>Asserts that the next request the server got is of that type and begins with that value.</summary>
    protected void Asked(int type, int value)
    {
        Net.Packet pack = Request();
        Assert.Equal((type, value), (pack.type, Body(pack).ReadInt32()));
    }

    /// <summary>The body of the next request of that type the server got, skipping others.</summary>
    protected System.IO.BinaryReader Next(int type)
    {
        Net.Packet pack;
        while ((pack = Request()).type != type) { }
        return Body(pack);
    }

    protected static System.IO.BinaryReader Body(Net.Packet pack) { return new System.IO.BinaryReader(new System.IO.MemoryStream(pack.getBody())); }
}
