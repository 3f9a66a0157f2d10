/*
 * Upgrade, card, god, equipment and tutorial requests go out through the shared instance. Each
 * method puts its arguments, in the order given, into a Packet under one fixed number and passes
 * it to AppController.send. No method checks its arguments or returns anything.
 */
using Net;

/// <summary>The upgrade requests, each answered one sent under the packet number of its answer.</summary>
public class RequestHelper {
	/// <summary>
	/// The one object callers share; the class keeps no state of its own.
	/// </summary>
	public static readonly RequestHelper instance = new RequestHelper();

	public void Upgrade_Get_Info(int tab){
		AppController.send(new Packet(700, tab));
	}

	public void Upgrade_Equipment(int inventoryId, int useBua){
		AppController.send(new Packet(701, inventoryId, useBua));
	}

	public void Cards_levelup(int code){
		AppController.send(new Packet(702, code));
	}

	/// <summary>
	/// code1 goes into the packet before code2, so swapping the arguments changes the request.
	/// </summary>
	public void Cards_cretead(int code1, int code2){
		AppController.send(new Packet(703, code1, code2));
	}

	public void Cards_levelup_require(int code){
		AppController.send(new Packet(705, code));
	}

	public void GodUpgradeRequire(int god1, int god2, int god3){
		AppController.send(new Packet(707, god1, god2, god3));
	}

	public void Cards_cretead_require(int code){
		AppController.send(new Packet(710, code));
	}

	public void Upgrade_Equipment_Get_Price(int inventoryId){
		AppController.send(new Packet(711, inventoryId));
	}

	public void Inventory_Equipment_Info(int inventoryId){
		AppController.send(new Packet(610, inventoryId));
	}

	public void Buy_Bua(int amount){
		AppController.send(new Packet(712, amount));
	}

	public void Tutorial_Update(int step){
		AppController.send(new Packet(713, step));
	}
}
