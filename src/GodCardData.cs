/// <summary>A kind of god as a share shows it.</summary>
public class GodCardData {
	public string name = string.Empty;
	public int star;
}
