/// <summary>A kind of upgrade material.</summary>
public class MainMaterial {
	public int id;
	public int main_material_type;
}
