/// <summary>An item the shop sells, at its price in gold.</summary>
public class ShopItemData {
	public int golds;
}
