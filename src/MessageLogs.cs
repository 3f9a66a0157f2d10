using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class MessageLogs {
	//@part B1

	/// <summary>The chat lines of the free arena and of the arena champion, kept while their screens are left.</summary>
	public static List<MessageLog> logFreeArenas = new List<MessageLog>();
	public static List<MessageLog> logFreeArenaChampions = new List<MessageLog>();

	//@part C
}
