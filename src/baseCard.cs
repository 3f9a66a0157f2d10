/// <summary>A kind of card as its info card shows it.</summary>
public class baseCard {
	public string name = string.Empty;
	public int atk;
	public int hp;
	public int turnCoolDown;
	public int level;
	public int cost;
	public int type;
	public int star;

	public string getName(){
		return name;
	}
}
