namespace Net {
    /// <summary>A gift of the demon boss for the top ranks.</summary>
    public class DemonTopGift : IRecord {
    }
}
