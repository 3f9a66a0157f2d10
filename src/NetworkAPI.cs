using Net;

/// <summary>Requests sent from the clan war screen.</summary>
public class NetworkAPI {
	static readonly NetworkAPI instance = new NetworkAPI();
	public static NetworkAPI Instance { get { return instance; } }

	/// <summary>A clan in the war's rank list.</summary>
	public class ListRankItem {
		public int canAttack;
		public string clanName = string.Empty;
		public int clanLevel;
		public int mProficiency;
	}

	/// <summary>Enters the war from PvP (1) or World (2); the server answers with packet 5000.</summary>
	public void joinWarLoria(int screenType, int camID){
		AppController.send(new Packet(5000, screenType, camID));
	}

	/// <summary>Takes a side (1 alliance, 2 demons); the server answers with packet 5001.</summary>
	public void setChoiseLoria(int camID, int side){
		AppController.send(new Packet(5001, camID, side));
	}

	/// <summary>Goes into lane 1 to 3; the server answers with packet 307.</summary>
	public void joinWarLane(int lane){
		AppController.send(new Packet(307, lane));
	}

	/// <summary>Cheers the side on; the server answers with packet 5003.</summary>
	public void sendLoriaEncourage(int camID){
		AppController.send(new Packet(5003, camID));
	}

	/// <summary>Asks for the clans' rank list; the server answers with packet 5004.</summary>
	public void getListSquadScreen(int camID){
		AppController.send(new Packet(5004, camID));
	}

	/// <summary>Asks for the replay of a match; the server answers with packet 418.</summary>
	public void requestReplay(int type, string matchID){
		AppController.send(new Packet(418, type, matchID));
	}

	/// <summary>Says something to the own side of the war; the server answers with packet 5009.</summary>
	public void requestChat(string text, int camID, int side){
		AppController.send(new Packet(5009, text, camID, side));
	}
}
