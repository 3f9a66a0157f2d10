namespace A {
    /// <summary>The tutorial's configuration.</summary>
    public sealed class ab {
        /// <summary>The tutorial step the hero has finished, as the server sent it.</summary>
        public static int ahm;
    }
}
