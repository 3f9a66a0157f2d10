/// <summary>What a kind of god is, as the discard check reads it.</summary>
public class GodBase {
	public int lv;
}
