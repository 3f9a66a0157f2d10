using System.Collections.Generic;
using UnityEngine;

namespace Net {
    /// <summary>The client's state: the session, the logged-in user and hero, and what the server sent.</summary>
    public sealed class ClientState {
        /// <summary>The session id the server gave.</summary>
        public static int sessionId;
        /// <summary>The logged-in user.</summary>
        public static User user;
        /// <summary>The hero the packets are addressed to.</summary>
        public static Packet.Route route = new Packet.Route();
        /// <summary>The saved account name and password.</summary>
        public static string username, password;
        /// <summary>The boss texture packs, one a chapter, and the other bundle links.</summary>
        public static string[] bossPacks, bundleLinks;
        public static int chapter;
        public static Color headColor;

        public static int sound;
        public static Dictionary<int, SkillInfo> cardSkills = new Dictionary<int, SkillInfo>();
        public static Dictionary<int, CardBase> cardBases = new Dictionary<int, CardBase>();

        public static SkillInfo getSkill(int skillId) {
            return cardSkills.GetValueOrDefault(skillId);
        }

        public static CardBase getCardBase(int baseId) {
            return cardBases.GetValueOrDefault(baseId);
        }

        /// <summary>The hero in play, and its level before the last update.</summary>
        public static HeroData hero;
        public static int lastLevel;
        /// <summary>The match to play (a new one starts its turn count again from 0), the card drawn before it
        /// starts, and the turns played (0 while it has not started).</summary>
        public static MatchData match { get { return currentMatch; } set { currentMatch = value; turnCount = 0; } }
        static MatchData currentMatch;
        public static Card firstCard;
        public static int turnCount;
        /// <summary>The game server chosen.</summary>
        public static int serverId;
        /// <summary>The account's balance.</summary>
        public static Balance balance = new Balance();
        /// <summary>The demon boss's hp, and the values sent with the boss match.</summary>
        public static int bossHp, bossExp, bossSilver, bossSoul;
        public static int menuLast;
        /// <summary>The VIP level, its points and offers.</summary>
        public static int vipLevel, vipPoint;
        public static VipOffer[] vipOffers;
        public static List<EventItem> eventItems = new List<EventItem>();
        public static List<int> eventValues = new List<int>();
        /// <summary>The level's progress in percent.</summary>
        public static int levelPercent;
        /// <summary>Whether the hero went up a level.</summary>
        public static bool levelUp;
        public static List<OwnedItem> ownedItems = new List<OwnedItem>();
        /// <summary>The hero's cards and skill cards, as the server adds and removes them.</summary>
        public static List<Card> cards = new List<Card>();
        public static List<SkillCard> skills = new List<SkillCard>();

        public static void add(Card card, int value) {
            add(new[] { card }, value);
        }

        public static void add(Card[] added, int value) {
            cards.AddRange(added);
        }

        public static void add(SkillCard skill, int value) {
            add(new[] { skill }, value);
        }

        public static void add(SkillCard[] added, int value) {
            skills.AddRange(added);
        }

        public static void removeCards(int cardId, int value, int extra) {
            removeCards(new[] { cardId }, value, extra);
        }

        public static void removeCards(int[] cardIds, int value, int extra) {
            cards.RemoveAll(card => System.Array.IndexOf(cardIds, card.id) >= 0);
        }

        public static void removeSkills(int skillId, int value, int extra) {
            removeSkills(new[] { skillId }, value, extra);
        }

        public static void removeSkills(int[] skillIds, int value, int extra) {
            skills.RemoveAll(skill => System.Array.IndexOf(skillIds, skill.id) >= 0);
        }
    }
}
