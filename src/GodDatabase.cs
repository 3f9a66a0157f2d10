using System.Collections.Generic;

/// <summary>The gods, found by id.</summary>
public class GodDatabase {
	public static Dictionary<int, God> gods = new Dictionary<int, God>();

	public static God GetGodInfoByID(int godId){
		return gods.GetValueOrDefault(godId);
	}
}
