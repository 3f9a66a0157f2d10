/// <summary>A gift of the exchange event: what it gives and whether it was exchanged.</summary>
public class GiftExchangeData {
	public int id;
	public string name;
	public int amount;
	public int isExchange;
}
