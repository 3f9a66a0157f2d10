/// <summary>One side of a match.</summary>
public class MatchPlayer {
	public int userId;
	public string username;
	public int level;
	public int healthPoints;
	public int avatarId;
}
