using A;

/// <summary>The upgrade requests, each answered one sent under the packet number of its answer.</summary>
public class RequestHelper {
	public static readonly RequestHelper instance = new RequestHelper();

	public void Upgrade_Get_Info(int tab){
		AppController.send(new el(700, tab));
	}

	public void Upgrade_Equipment(int inventoryId, int useBua){
		AppController.send(new el(701, inventoryId, useBua));
	}

	public void Cards_levelup(int code){
		AppController.send(new el(702, code));
	}

	public void Cards_cretead(int code1, int code2){
		AppController.send(new el(703, code1, code2));
	}

	public void Cards_levelup_require(int code){
		AppController.send(new el(705, code));
	}

	public void GodUpgradeRequire(int god1, int god2, int god3){
		AppController.send(new el(707, god1, god2, god3));
	}

	public void Cards_cretead_require(int code){
		AppController.send(new el(710, code));
	}

	public void Upgrade_Equipment_Get_Price(int inventoryId){
		AppController.send(new el(711, inventoryId));
	}

	public void Inventory_Equipment_Info(int inventoryId){
		AppController.send(new el(610, inventoryId));
	}

	public void Buy_Bua(int amount){
		AppController.send(new el(712, amount));
	}

	public void Tutorial_Update(int step){
		AppController.send(new el(713, step));
	}
}
