namespace A {
    /// <summary>The requests the client sends, as packets on the connection.</summary>
    public sealed class ad {
        /// <summary>Logs in with an account name and password; the server answers with packet 30.</summary>
        public static void aij(string user, string password) {
            AppController.send(new el(30, user, password));
        }

        /// <summary>Asks for the boss card's details; the server answers with packet 659.</summary>
        public static void alt(int cardId) {
            AppController.send(new el(659, cardId));
        }

        /// <summary>Answers the server's check (packet 1) with the body it sent.</summary>
        public static void aij(byte[] body) {
            AppController.send(new el(1, body));
        }

        /// <summary>Plays as the hero of that id; the server answers with packet 51.</summary>
        public static void aij(int heroId) {
            AppController.send(new el(51, heroId));
        }

        /// <summary>Asks for the account's hero; the server answers with packet 53.</summary>
        public static void ain() {
            AppController.send(new el(53));
        }

        /// <summary>Asks for the account's hero on the game server chosen; the server answers with packet 53.</summary>
        public static void air(int serverId) {
            AppController.send(new el(53, serverId));
        }

        /// <summary>Enters the game with the hero; the server answers with packet 50.</summary>
        public static void ait() {
            AppController.send(new el(50));
        }

        /// <summary>Asks for the hero's data once the hero is chosen.</summary>
        public static void aiz() {
            AppController.send(new el(52));
        }
    }
}
