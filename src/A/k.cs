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

        //@part A
        public static int aam;
        public static dc yx;
        /// <summary>The first card of a match, drawn before the match screen is up.</summary>
        public static bq yy;
        public static System.Collections.Generic.Dictionary<int, cb> cardSkills = new System.Collections.Generic.Dictionary<int, cb>();
        public static System.Collections.Generic.Dictionary<int, bo> cardBases = new System.Collections.Generic.Dictionary<int, bo>();

        public static cb imm(int skillId) {
            cb skill;
            cardSkills.TryGetValue(skillId, out skill);
            return skill;
        }

        public static bo imn(int baseId) {
            bo card;
            cardBases.TryGetValue(baseId, out card);
            return card;
        }

        //@part B1

        //@part B2

        //@part C
    }
}
