using A;

public class PacketController {
	public static void Query_Energy_Update(){
		AppController.send(new el(60));
	}

	public static void Event_Share_Action(int cardId, int type){
		AppController.send(new el(1033, cardId, type));
	}

	public static void Event_Share_AddMission(int cardId){
		AppController.send(new el(1034, cardId));
	}

	public static void Event_Gift_Show(){
		AppController.send(new el(260));
	}

	public static void Event_Gift_Exchange(int exchangeId){
		AppController.send(new el(261, exchangeId));
	}

	public static void Event_Checkin_Show(){
		AppController.send(new el(262));
	}

	public static void Event_Checkin_Receive(int day){
		AppController.send(new el(263, day));
	}

	public static void Event_Profecy_Show(){
		AppController.send(new el(264));
	}

	public static void Event_Profecy_Receive(){
		AppController.send(new el(267));
	}

	public static void Event_BoxLucky_Show(){
		AppController.send(new el(256));
	}

	public static void Event_BoxLucky_Submit(){
		AppController.send(new el(257));
	}

	public static void Event_BoxLucky_Buy(){
		AppController.send(new el(259));
	}

	public static void Event_GetSecretShopData(){
		AppController.send(new el(265));
	}

	public static void Event_SecretShop_Buy(int secretShopItemId){
		AppController.send(new el(266, secretShopItemId));
	}

	public static void Event_SecretShop_Reward(int heroSecretShopMissionId){
		AppController.send(new el(268, heroSecretShopMissionId));
	}
}
