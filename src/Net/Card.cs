global using Card = Net.Card;

namespace Net {
    public class Card : IRecord {
        public int id;
        public int baseId;
        public int attack;
        public int health;
        public int cardLevel;
        public int type;
        public int costTurn;
        public int unCost;
        public int targetType;
        public int code;
        public int star;
        public int hpMax;
        public int isUsed;
        /// <summary>Whether the card was fused, and the grade the fusion gave it (isCreate, uncreate).</summary>
        public int fused, fusedGrade;
        public int skillId { get { return baseId; } set { baseId = value; } }
        public int att { get { return attack; } set { attack = value; } }
        public int attact { get { return attack; } set { attack = value; } }
        public int atk { get { return attack; } set { attack = value; if (of != null) of.atk = value; } }
        public int def { get { return health; } set { health = value; if (of != null) of.def = value; } }
        public int level { get { return cardLevel; } set { cardLevel = value; if (of != null) of.level = value; } }
        public int isCreate { get { return fused; } set { fused = value; if (of != null) of.isCreate = value; } }
        public int uncreate { get { return fusedGrade; } set { fusedGrade = value; if (of != null) of.uncreate = value; } }
        public int card_star { get { return star; } set { star = value; } }

        public string name;
        public float x0, y0, width, height;

        /// <summary>The hero's card that this one stands for on the upgrade screen; what that screen sets here is set there too.</summary>
        Card of;

        /// <summary>This card as the upgrade screen reads it: its kind under id, its own id under code.</summary>
        public Card Kind() {
            var card = (Card)MemberwiseClone();
            card.id = baseId;
            card.code = id;
            card.of = this;
            return card;
        }

        public string Name() {
            return name;
        }
    }
}
