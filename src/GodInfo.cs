/// <summary>What a god is: its name, art, stars and skill.</summary>
public class GodInfo {
	public string name = string.Empty;
	public int avatarID;
	public int star;
	public int skillId;

	public string getName(){
		return name;
	}
}
