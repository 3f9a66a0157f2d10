/// <summary>A god the hero owns.</summary>
public class God {
	public int id;
	public int baseId;
	public int star;
	public string name = string.Empty;

	public int number_star { get { return star; } }

	public string Name(){
		return name;
	}
}
