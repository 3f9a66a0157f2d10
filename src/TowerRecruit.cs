using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class TowerRecruit {
	//@part B2

	//@part C
}
