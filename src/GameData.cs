using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class GameData {
	//@part B1

	//@part B2

	/// <summary>The game's running state; stopTouch blocks the map and page drags.</summary>
	public static GameData k = new GameData();
	public bool stopTouch;
}
