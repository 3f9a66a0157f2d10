/// <summary>A hero asking to join the clan.</summary>
public class ClanApplicant {
	public string name;
	public int level;
}
