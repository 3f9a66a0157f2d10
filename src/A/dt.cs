namespace A {
    public class dt : ei {
    }
}
