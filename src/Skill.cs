/// <summary>A skill: the text telling what it targets.</summary>
public class Skill {
	public string target = string.Empty;

	public string getTarget(){
		return target;
	}
}
