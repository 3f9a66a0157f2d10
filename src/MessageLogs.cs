using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class MessageLogs {
	//@part B1

	//@part C
	/// <summary>The chat rooms' ids, and the messages of each.</summary>
	public static int roomGlobalId, roomPrivateId, roomRaceId, roomLienDau;
	public static List<df> logGlobals = new List<df>();
	public static List<df> logPrivates = new List<df>();
	public static List<df> logRaces = new List<df>();
}
