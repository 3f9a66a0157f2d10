namespace Net {
    /// <summary>A hero the tower recruits: its card (cardId) and the souls it costs (number_recruits).</summary>
    public class TowerHero : TowerRecruit, IRecord {
    }
}
