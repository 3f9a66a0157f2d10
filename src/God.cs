global using GodInfo = God;
global using GodBase = God;
global using GodCardData = God;

/// <summary>A kind of god, as the server sends it at login: its name, stars, art, skill and level.</summary>
public class God {
	public int id;
	public int baseId;
	public int star;
	public string name = string.Empty;
	public int avatarID;
	public int skillId;
	public int lv;

	public int number_star { get { return star; } }

	public string Name(){
		return name;
	}

	public string getName(){
		return name;
	}
}
