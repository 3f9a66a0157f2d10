global using Hero_Fighter = Hero;

/// <summary>A hero as the arena shows it: the player's own, or a fighter of the champion rounds.</summary>
public class Hero {
	public int heroID;
	public string nickName = string.Empty;
	public string heroName = string.Empty;
	public int heroRace;
	public int level;

	public string name { get { return heroName; } }
}
