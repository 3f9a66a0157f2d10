using System.Collections.Generic;
using Net;

public class MessageLogs {
	/// <summary>The chat lines of the free arena and of the arena champion, kept while their screens are left.</summary>
	public static List<MessageLog> logFreeArenas = new List<MessageLog>();
	public static List<MessageLog> logFreeArenaChampions = new List<MessageLog>();

	/// <summary>The chat rooms' ids, and the messages of each.</summary>
	public static int roomGlobalId, roomPrivateId, roomRaceId, roomLienDau;
	public static List<ChatLine> logGlobals = new List<ChatLine>();
	public static List<ChatLine> logPrivates = new List<ChatLine>();
	public static List<ChatLine> logRaces = new List<ChatLine>();
}
