public class TowerRecruit {
	/// <summary>The tower level of the reward, the souls it needs and the card it gives.</summary>
	public int level;
	public int number_recruits;
	public int cardId;
}
