using System.Collections.Generic;
using Net;

public class TempData {
	public static int maxEnergys = 100;
	public static int storeIndex;

	public static CardBase getCard(int baseCardId){
		return ClientState.getCardBase(baseCardId);
	}

	public static GodCardData getGodCard(int baseCardId){
		return GodDatabase.GetGodInfoByID(baseCardId);
	}

	/// <summary>Seconds as h:mm:ss when withHours, else mm:ss.</summary>
	public static string convertTimeToString(float seconds, bool withHours){
		int time = (int)seconds;
		if (withHours)
		{
			return time / 3600 + ":" + (time % 3600 / 60).ToString("00") + ":" + (time % 60).ToString("00");
		}
		return (time / 60).ToString("00") + ":" + (time % 60).ToString("00");
	}

	/// <summary>The notices the server sent, shown in the events' notice tab.</summary>
	public static List<string> listThongBao = new List<string>();
}
