/// <summary>A campaign map and the stars won on it.</summary>
public class CampaignMap : A.ei {
	public int id;
	public int star;
}
