namespace A {
    public class bk : ei {
        public int winnerId;
        public int star;
        public int exp;
        public int silver;
        public int failCondition;
    }
}
