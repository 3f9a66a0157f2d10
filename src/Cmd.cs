using Net;

/// <summary>Requests sent from the free arena screen, and the chat room requests the main menu sends too.</summary>
public class Cmd {
	/// <summary>Asks where the arena stands in its day: the server answers with the phase and its time.</summary>
	public static void GetServerTime(){
		AppController.send(new Packet(5103));
	}

	/// <summary>Enters the chat room of that kind (2 the arena's, 1 the main menu's global room); the server answers with packet 752.</summary>
	public static void OPEN_FIGHTING_ROOM(int roomId){
		AppController.send(new Packet(752, roomId));
	}

	public static void CLOSE_FIGHTING_ROOM(){
		AppController.send(new Packet(5104));
	}

	/// <summary>Sits in the arena room of that number (1 to 32).</summary>
	public static void FIGHTING_JOIN(int roomId){
		AppController.send(new Packet(5105, roomId));
	}

	/// <summary>Says something in the chat room; the server sends the line to the room as packet 751.</summary>
	public static void SendChatMessage(int roomId, string message){
		AppController.send(new Packet(751, roomId, message));
	}
}
