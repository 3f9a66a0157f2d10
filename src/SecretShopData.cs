/// <summary>An item of the secret shop or a quest that unlocks it; state 1 once bought or rewarded.</summary>
public class SecretShopData {
	public int id;
	public string name;
	public int price;
	public int state;
}
