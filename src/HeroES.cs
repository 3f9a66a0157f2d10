/// <summary>A kind of hero item: name, description, type and attack type.</summary>
public class HeroES {
	public string name = string.Empty;
	public string info = string.Empty;
	public int type;
	public int attackTypeHero;

	public string getHeroName(){
		return name;
	}

	public string getHeroInfo(){
		return info;
	}
}
