/// <summary>A member of the clan; post 1 is the leader, 2 and 3 the officers.</summary>
public class ClanMember {
	public string name;
	public int level;
	public int post;
}
