namespace A {
    /// <summary>A line of the clan war's rank list, as WarClanScreen reads it.</summary>
    public class bd : NetworkAPI.ListRankItem, ei {
    }
}
