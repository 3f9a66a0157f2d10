using System.Collections.Generic;

/// <summary>The upgrade materials, found by id.</summary>
public class ItemDatabase {
	public static Dictionary<int, MainMaterial> materials = new Dictionary<int, MainMaterial>();

	public static MainMaterial GetMainMaterialById(int id){
		return materials.GetValueOrDefault(id);
	}
}
