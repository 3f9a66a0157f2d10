namespace Net {
    /// <summary>A skill card: its id.</summary>
    public class SkillCard : IRecord {
        public int id;
    }
}
