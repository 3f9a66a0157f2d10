/// <summary>
/// Holds one campaign's data; star reads and writes the same value as NumberOfStars.
/// </summary>
public class Campaign {
	public int id;
	public int mapId;
	public int Level;
	public string NameInChapter = string.Empty;
	public string VietnameseName = string.Empty;
	public int NumberOfStars;
	public int star { get { return NumberOfStars; } set { NumberOfStars = value; } }
}
