/// <summary>The gift of one check-in day; isReceive 1 once taken.</summary>
public class CheckinGiftData {
	public int day;
	public int isReceive;
}
