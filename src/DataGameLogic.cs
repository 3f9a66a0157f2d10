/*
 * Keeps one shared table of art items keyed by item id; looking up an unknown id returns null
 * rather than throwing.
 */
using System.Collections.Generic;

/// <summary>The art items, found by id.</summary>
public class DataGameLogic {
	static readonly DataGameLogic instance = new DataGameLogic();
	public static DataGameLogic Instance { get { return instance; } }
	public Dictionary<int, ItemData> items = new Dictionary<int, ItemData>();

	public ItemData GetItemByItemID(int itemId){
		return items.GetValueOrDefault(itemId);
	}
}
