namespace A {
    /// <summary>A gift of the demon boss for the top ranks.</summary>
    public class dg : ei {
    }
}
