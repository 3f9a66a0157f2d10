using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Net;

/// <summary>
/// The connection to the game server: one TCP socket to the address in the settings, a background
/// reader (app) that queues each packet it receives on the main thread for Answers (then Net.PacketHandler), and the requests sent on it.
/// </summary>
public class AppController : MonoBehaviour {
	static AppController instance;
	public static AppController Instance { get { return instance; } }

	static Dictionary<string, string> settings;

	public TcpClient _socketClient;
	public bool isConnected;
	public Thread app;
	TcpClient reading;

	void Awake(){
		if(instance != null){
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnDestroy(){
		if(instance == this) instance = null;
	}

	/// <summary>A value of Resources/settings ("key=value" lines); tests and the start may change them.</summary>
	public static string setting(string key){
		if(settings == null){
			settings = new Dictionary<string, string>();
			var file = Resources.Load("settings") as TextAsset;
			foreach(var line in file.text.Split('\n')){
				var pair = line.Trim().Split(new[]{'='}, 2);
				if(pair.Length == 2 && !pair[0].StartsWith("#")) settings[pair[0].Trim()] = pair[1].Trim();
			}
		}
		string value;
		return settings.TryGetValue(key, out value) ? value : string.Empty;
	}

	public static void setSetting(string key, string value){
		setting(key);
		settings[key] = value;
	}

	/// <summary>
	/// Opens the connection to the server in the settings, closing the one open before. The server then sends packet 10, and the
	/// login that follows depends on LoginScreen.loginSeq. A failed connection shows the reconnect prompt.
	/// </summary>
	public void login(){
		try{
			var address = setting("server").Split(':');
			if(_socketClient != null) _socketClient.Close();
			_socketClient = new TcpClient();
			_socketClient.Connect(address[0], int.Parse(address[1]));
			isConnected = true;
			onConnection();
		}catch(SocketException e){
			Debug.Log(e.Message);
			isConnected = false;
			ThongBao.Instance.ShowInfoReconnect(LanguageManager.GetText("disconnectionLog"), LanguageManager.GetText("tryAgain"), LanguageManager.GetText("textExit"));
		}
	}

	/// <summary>Logs in again with the account already given: the same connection as login.</summary>
	public void login_vfrg(){
		login();
	}

	/// <summary>Starts reading the open connection, unless it is being read already.</summary>
	public void onConnection(){
		if(_socketClient == null || !_socketClient.Connected || reading == _socketClient) return;
		var client = reading = _socketClient;
		app = new Thread(() => read(client));
		app.IsBackground = true;
		app.Start();
	}

	void read(TcpClient client){
		try{
			var stream = client.GetStream();
			Packet pack;
			while((pack = Packet.read(stream)) != null){
				var received = pack;
				ThreadControl.QueueOnMainThread(() => Answers.packetListened(received));
			}
		}catch(Exception e){
			if(!(e is IOException || e is ObjectDisposedException || e is InvalidOperationException || e is SocketException)) throw;
		}
		ThreadControl.QueueOnMainThread(() => {
			if(_socketClient == client) isConnected = false;
		});
	}

	/// <summary>Sends a request on the connection, in the session the server gave.</summary>
	public static void send(Packet pack){
		pack.sessionId = ClientState.sessionId;
		var controller = Instance;
		if(controller == null || controller._socketClient == null || !controller.isConnected){
			Debug.Log("Not connected: request " + pack.type + " is not sent");
			return;
		}
		try{
			lock(controller){
				pack.write(controller._socketClient.GetStream());
			}
			Debug.Log("Send >>>>>>> " + pack.type);
		}catch(Exception e){
			if(!(e is IOException || e is ObjectDisposedException || e is InvalidOperationException)) throw;
			Debug.Log(e.Message);
		}
	}

	public void getEnergy(){
		PacketController.Query_Energy_Update();
	}

	public void buyRefreshExplore(){
		send(new Packet(135));
	}

	public void buyRefreshRankMatch(){
		send(new Packet(507));
	}

	public void buyRefreshRobot(){
		send(new Packet(508));
	}
}
