/// <summary>A skill: its id and the text telling what it targets.</summary>
public class Skill {
	public int id;
	public string target = string.Empty;

	public string getTarget(){
		return target;
	}
}
