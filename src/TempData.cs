using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class TempData {
	//@part A

	//@part B2

	/// <summary>The notices the server sent, shown in the events' notice tab.</summary>
	public static List<string> listThongBao = new List<string>();
}
