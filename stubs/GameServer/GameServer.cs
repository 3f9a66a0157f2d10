// Stand-in for the game's server: a console program on 127.0.0.1 at the port it is given. It accepts
// the client, sends "server connected" (packet 10) with a session id, answers the login request with
// packet 30 (result 1 and the user record built from the name sent), and prints each other request
// (type and body). It answers the rest of the login flow with a hero named after the user: the hero
// asked for (53), the game servers (45), the versions (10005), the game's data (the packets of data.json,
// see LoginData, then the hero, 53), entering the game (50, with the tutorial's state), choosing the hero (51)
// and the reset of its configuration (10013), the hero's data once it is chosen (52, answered with the hero,
// 71) and its energy (60); the values of 45, 10005, 50, 10013 and 60 come from data.json too. The other
// requests get no answer. On the next port it serves the asset bundles over http: the art is missing, so every
// bundle is the one blank placeholder in bundles/.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Net;

public sealed class GameServer
{
    readonly TcpListener listener;
    readonly HttpListener http = new HttpListener();
    int sessions;
    readonly LoginData data = LoginData.Load(Path.Combine(AppContext.BaseDirectory, "data.json"));

    /// <summary>Each request other than the login, as it came.</summary>
    public readonly BlockingCollection<Packet> requests = new BlockingCollection<Packet>();
    /// <summary>The clients that have connected so far.</summary>
    public int connections;
    public readonly int port;

    public GameServer(int port, int httpPort)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        this.port = ((IPEndPoint)listener.LocalEndpoint).Port;
        http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
        http.Start();
        new Thread(Accept) { IsBackground = true }.Start();
        new Thread(ServeFiles) { IsBackground = true }.Start();
    }

    public static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 7000;
        new GameServer(port, args.Length > 1 ? int.Parse(args[1]) : port + 1);
        Console.WriteLine("game server on 127.0.0.1:" + port + ", bundles on http://127.0.0.1:" + (args.Length > 1 ? args[1] : (port + 1).ToString()) + "/");
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    public void Stop()
    {
        listener.Stop();
        http.Close();
    }

    void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Interlocked.Increment(ref connections);
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
        catch (InvalidOperationException) { }
    }

    void Serve(TcpClient client)
    {
        int session = Interlocked.Increment(ref sessions);
        try
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                new Packet(10) { sessionId = session }.write(stream);
                HeroData hero = new HeroData { id = session, name = string.Empty, level = 1 };
                Packet pack;
                while ((pack = Packet.read(stream)) != null)
                {
                    if (pack.type == 30)
                    {
                        BinaryReader body = new BinaryReader(new MemoryStream(pack.getBody()));
                        User user = new User { userId = session, username = PacketBody.readString(body) };
                        Console.WriteLine("login " + user.username);
                        hero.name = user.username;
                        new Packet(30, 1, user) { sessionId = session }.write(stream);
                        continue;
                    }
                    Console.WriteLine("request " + pack.type + " " + BitConverter.ToString(pack.getBody()));
                    requests.Add(pack);
                    if (pack.type == 1000)
                    {
                        foreach (Packet part in data.Packets())
                        {
                            part.sessionId = session;
                            part.write(stream);
                        }
                    }
                    Packet answer = Answer(pack.type, hero);
                    if (answer != null)
                    {
                        answer.sessionId = session;
                        answer.write(stream);
                    }
                }
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
    }

    Packet Answer(int type, HeroData hero)
    {
        switch (type)
        {
            case 53:
            case 1000: return new Packet(53, hero);
            case 45: return new Packet(45, (object)data.servers);
            case 10005: return new Packet(10005, data.versionData, data.versionImage);
            case 50: return new Packet(50, hero, data.tutorialFinished);
            case 51: return new Packet(51, hero);
            case 52: return new Packet(71, hero);
            case 60: return new Packet(60, data.energy, data.maxEnergy, data.energyTime);
            case 10013: return new Packet(10013, data.resetResult);
            default: return null;
        }
    }

    void ServeFiles()
    {
        string bundle = Path.Combine(AppContext.BaseDirectory, "bundles", "placeholder.bundle");
        try
        {
            while (true)
            {
                HttpListenerContext context = http.GetContext();
                string path = context.Request.Url.AbsolutePath;
                bool served = path.StartsWith("/BundleImg/") || path.StartsWith("/BundleSound/") || path.StartsWith("/Bosstexture/");
                byte[] data = served ? File.ReadAllBytes(bundle) : new byte[0];
                context.Response.StatusCode = served ? 200 : 404;
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }
        catch (HttpListenerException) { }
        catch (ObjectDisposedException) { }
    }
}
