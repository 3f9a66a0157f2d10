using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class MessageLogs {
	//@part B1

	//@part C
}
