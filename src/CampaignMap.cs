/// <summary>A campaign map and the stars won on it.</summary>
public class CampaignMap : Net.IRecord {
	public int id;
	public int star;
}
