/// <summary>A kind of upgrade material.</summary>
public class MainMaterial {
	public int main_material_type;
}
