namespace A {
    public class cb : ei {
        public int eae;
        public string eaf;

        public string eag() {
            return eaf;
        }
    }
}
