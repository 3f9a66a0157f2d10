/// <summary>The gift of one check-in day (the item and its amount); isReceive 1 once taken.</summary>
public class CheckinGiftData {
	public int day;
	public int isReceive;
	public int itemId;
	public int amount;
}
