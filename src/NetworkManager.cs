using Net;

/// <summary>Requests sent from the chat and shop screens.</summary>
public class NetworkManager {
	/// <summary>Asks the hero of that name to be a friend; the server answers with packet 912.</summary>
	public static void SendRequestFriend(string heroName){
		AppController.send(new Packet(912, heroName));
	}

	/// <summary>Asks for the creator packs (no pack named); the server answers with packet 205 (shop type 12).</summary>
	public static void SendRequestListCreator(){
		AppController.send(new Packet(205));
	}

	/// <summary>Buys the creator pack; the server answers with packet 205 (shop type 12).</summary>
	public static void SendRequestBuyCreator(int idPack){
		AppController.send(new Packet(205, idPack));
	}
}
