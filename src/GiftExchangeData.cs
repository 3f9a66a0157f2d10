/// <summary>A gift of the exchange event: what it gives (the item and its amount), the material it takes (the hero's count of the required), and whether it was exchanged.</summary>
public class GiftExchangeData {
	public int id;
	public string name;
	public int amount;
	public int isExchange;
	public int itemId;
	public int materialId;
	public int materialCount;
	public int materialRequire;
}
