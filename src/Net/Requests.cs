namespace Net {
    /// <summary>The requests the client sends, as packets on the connection.</summary>
    public sealed class Requests {
        /// <summary>Logs in with an account name and password; the server answers with packet 30.</summary>
        public static void login(string user, string password) {
            AppController.send(new Packet(30, user, password));
        }

        /// <summary>Asks for the boss card's details; the server answers with packet 659.</summary>
        public static void getBossCardInfo(int cardId) {
            AppController.send(new Packet(659, cardId));
        }

        /// <summary>Answers the server's check (packet 1) with the body it sent.</summary>
        public static void answerCheck(byte[] body) {
            AppController.send(new Packet(1, body));
        }

        /// <summary>Plays as the hero of that id; the server answers with packet 51.</summary>
        public static void playHero(int heroId) {
            AppController.send(new Packet(51, heroId));
        }

        /// <summary>Asks for the account's hero; the server answers with packet 53.</summary>
        public static void getHero() {
            AppController.send(new Packet(53));
        }

        /// <summary>Asks for the account's hero on the game server chosen; the server answers with packet 53.</summary>
        public static void getHero(int serverId) {
            AppController.send(new Packet(53, serverId));
        }

        /// <summary>Enters the game with the hero; the server answers with packet 50.</summary>
        public static void enterGame() {
            AppController.send(new Packet(50));
        }

        /// <summary>Asks for the hero's data once the hero is chosen.</summary>
        public static void getHeroData() {
            AppController.send(new Packet(52));
        }
    }
}
