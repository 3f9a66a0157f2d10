using Net;

/// <summary>Requests sent from the arena screens.</summary>
public class MessageHandler {
	public static void Free_Arena_New_Replay_Send(int type, string matchCode){
		NetworkAPI.Instance.requestReplay(type, matchCode);
	}

	/// <summary>Asks for the arena champion's fighters and rounds.</summary>
	public static void Free_Arena_Champions_Request(){
		AppController.send(new Packet(5100));
	}

	/// <summary>Tells the server the champion screen is closed.</summary>
	public static void Free_Arena_Champions_Close(){
		AppController.send(new Packet(5101));
	}

	/// <summary>Bets on the fighter of that hero id.</summary>
	public static void Free_Arena_Champions_Bet_Send(int heroID){
		AppController.send(new Packet(5102, heroID));
	}

	public static void SendMessageToChatOnline(int roomId, string message){
		Cmd.SendChatMessage(roomId, message);
	}
}
