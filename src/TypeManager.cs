using System.Collections.Generic;
using UnityEngine;

/// <summary>Lookups by type id.</summary>
public class TypeManager {
	/// <summary>The head colour of a boss pack, by its colour key.</summary>
	public static Dictionary<int, Color> dictColor = new Dictionary<int, Color>();
}
