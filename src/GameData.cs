using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class GameData {
	//@part B1

	//@part B2
}
