using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class Campaign {
	//@part A

	//@part B2
}
