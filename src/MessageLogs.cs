using System.Collections.Generic;
using A;

public class MessageLogs {
	/// <summary>The chat lines of the free arena and of the arena champion, kept while their screens are left.</summary>
	public static List<MessageLog> logFreeArenas = new List<MessageLog>();
	public static List<MessageLog> logFreeArenaChampions = new List<MessageLog>();

	/// <summary>The chat rooms' ids, and the messages of each.</summary>
	public static int roomGlobalId, roomPrivateId, roomRaceId, roomLienDau;
	public static List<df> logGlobals = new List<df>();
	public static List<df> logPrivates = new List<df>();
	public static List<df> logRaces = new List<df>();
}
