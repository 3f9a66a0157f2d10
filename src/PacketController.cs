/*
 * Static request senders: each method wraps a fixed packet id and its arguments in one Packet for
 * AppController.send, keeping no state and needing no call order.
 */
using Net;

public class PacketController {
	public static void Query_Energy_Update(){
		AppController.send(new Packet(60));
	}

	/// <summary>
	/// Sends the card id with a type number as packet 1033; packet 1034 carries the card id alone.
	/// </summary>
	public static void Event_Share_Action(int cardId, int type){
		AppController.send(new Packet(1033, cardId, type));
	}

	public static void Event_Share_AddMission(int cardId){
		AppController.send(new Packet(1034, cardId));
	}

	public static void Event_Gift_Show(){
		AppController.send(new Packet(260));
	}

	public static void Event_Gift_Exchange(int exchangeId){
		AppController.send(new Packet(261, exchangeId));
	}

	public static void Event_Checkin_Show(){
		AppController.send(new Packet(262));
	}

	/// <summary>
	/// The day number goes into packet 263 unchanged, with no range check here.
	/// </summary>
	public static void Event_Checkin_Receive(int day){
		AppController.send(new Packet(263, day));
	}

	public static void Event_Profecy_Show(){
		AppController.send(new Packet(264));
	}

	public static void Event_Profecy_Receive(){
		AppController.send(new Packet(267));
	}

	public static void Event_BoxLucky_Show(){
		AppController.send(new Packet(256));
	}

	public static void Event_BoxLucky_Submit(){
		AppController.send(new Packet(257));
	}

	public static void Event_BoxLucky_Buy(){
		AppController.send(new Packet(259));
	}

	public static void Event_GetSecretShopData(){
		AppController.send(new Packet(265));
	}

	/// <summary>
	/// The item id goes in packet 266; the reward call sends a mission id in packet 268 instead.
	/// </summary>
	public static void Event_SecretShop_Buy(int secretShopItemId){
		AppController.send(new Packet(266, secretShopItemId));
	}

	public static void Event_SecretShop_Reward(int heroSecretShopMissionId){
		AppController.send(new Packet(268, heroSecretShopMissionId));
	}
}
