namespace A {
    /// <summary>The requests the client sends, as packets on the connection.</summary>
    public sealed class ad {
        /// <summary>Logs in with an account name and password; the server answers with packet 30.</summary>
        public static void aij(string user, string password) {
            AppController.send(new el(30, user, password));
        }

        //@part A
        /// <summary>Asks for the boss card's details; the server answers with packet 659.</summary>
        public static void alt(int cardId) {
            AppController.send(new el(659, cardId));
        }

        //@part B1

        //@part B2

        //@part C
    }
}
