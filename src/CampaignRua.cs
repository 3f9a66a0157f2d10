/// <summary>A campaign of the Rua series.</summary>
public class CampaignRua {
	public int id;
	public int Level;
	public string Name = string.Empty;
	public int NumberOfStars;
	public int star { get { return NumberOfStars; } set { NumberOfStars = value; } }
}
