using System.Collections.Generic;
using UnityEngine;

namespace A {
    /// <summary>The client's state: the session, the logged-in user and hero, and what the server sent.</summary>
    public sealed class k {
        /// <summary>The session id the server gave.</summary>
        public static int yt;
        /// <summary>The logged-in user.</summary>
        public static ec yu;
        /// <summary>The hero the packets are addressed to.</summary>
        public static el.Route ze = new el.Route();
        /// <summary>The saved account name and password.</summary>
        public static string aaq, aap;
        /// <summary>The boss texture packs, one a chapter, and the other bundle links.</summary>
        public static string[] aar, aas;
        public static int chapter;
        public static Color headColor;

        public static int aam;
        public static Dictionary<int, cb> cardSkills = new Dictionary<int, cb>();
        public static Dictionary<int, bo> cardBases = new Dictionary<int, bo>();

        public static cb imm(int skillId) {
            return cardSkills.GetValueOrDefault(skillId);
        }

        public static bo imn(int baseId) {
            return cardBases.GetValueOrDefault(baseId);
        }

        /// <summary>The hero in play, and its level before the last update.</summary>
        public static dm yv;
        public static int yw;
        /// <summary>The match to play (a new one starts its turn count yz again from 0), the card drawn before it
        /// starts, and the turns played (0 while it has not started).</summary>
        public static dc yx { get { return match; } set { match = value; yz = 0; } }
        static dc match;
        public static bq yy;
        public static int yz;
        /// <summary>The game server chosen.</summary>
        public static int zf;
        /// <summary>The account's balance.</summary>
        public static dn aae = new dn();
        /// <summary>The demon boss's hp, and the values sent with the boss match.</summary>
        public static int aah, aai, aaj, aak;
        public static int aao;
        /// <summary>The VIP level, its points and offers.</summary>
        public static int aav, aaw;
        public static du[] aax;
        public static List<ek> aay = new List<ek>();
        public static List<int> aaz = new List<int>();
        /// <summary>The level's progress in percent.</summary>
        public static int aba;
        /// <summary>Whether the hero went up a level.</summary>
        public static bool abi;
        public static List<ee> abl = new List<ee>();
        /// <summary>The hero's cards and skill cards, as the server adds and removes them.</summary>
        public static List<bq> cards = new List<bq>();
        public static List<bw> skills = new List<bw>();

        public static void abp(bq card, int value) {
            abp(new[] { card }, value);
        }

        public static void abp(bq[] added, int value) {
            cards.AddRange(added);
        }

        public static void abp(bw skill, int value) {
            abp(new[] { skill }, value);
        }

        public static void abp(bw[] added, int value) {
            skills.AddRange(added);
        }

        public static void abr(int cardId, int value, int extra) {
            abr(new[] { cardId }, value, extra);
        }

        public static void abr(int[] cardIds, int value, int extra) {
            cards.RemoveAll(card => System.Array.IndexOf(cardIds, card.id) >= 0);
        }

        public static void abu(int skillId, int value, int extra) {
            abu(new[] { skillId }, value, extra);
        }

        public static void abu(int[] skillIds, int value, int extra) {
            skills.RemoveAll(skill => System.Array.IndexOf(skillIds, skill.id) >= 0);
        }
    }
}
