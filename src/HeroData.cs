/// <summary>The logged-in hero: class, name, level, stats and tutorial progress.</summary>
public class HeroData {
	public int classHero;
	public string name = string.Empty;
	public int level;
	public int att;
	public int hp;
	public int TutOrder;
	public int TutOrderDone;
}
