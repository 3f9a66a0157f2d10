using A;

/// <summary>Requests sent from the arena screens.</summary>
public class MessageHandler {
	/// <summary>Asks for the replay of an arena match; the server answers with packet 418.</summary>
	public static void Free_Arena_New_Replay_Send(int type, string matchCode){
		AppController.send(new el(418, type, matchCode));
	}

	/// <summary>Asks for the arena champion's fighters and rounds.</summary>
	public static void Free_Arena_Champions_Request(){
		AppController.send(new el(5100));
	}

	/// <summary>Tells the server the champion screen is closed.</summary>
	public static void Free_Arena_Champions_Close(){
		AppController.send(new el(5101));
	}

	/// <summary>Bets on the fighter of that hero id.</summary>
	public static void Free_Arena_Champions_Bet_Send(int heroID){
		AppController.send(new el(5102, heroID));
	}

	/// <summary>Says something in the chat room; the server answers with packet 420.</summary>
	public static void SendMessageToChatOnline(int roomId, string message){
		AppController.send(new el(420, roomId, message));
	}
}
