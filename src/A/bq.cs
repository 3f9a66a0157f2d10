namespace A {
    public class bq : ei {
        public int dxm;
        public int dxl;
        public int dxn;
        public int dxo;
        public int dxq;
        public int dxr;
        public int dxs;
        public int dxu;
        public int targetType;
        public int code;
        public int star;
        public int hpMax;
        public int isUsed;
        /// <summary>Whether the card was fused, and the grade the fusion gave it (isCreate, uncreate).</summary>
        public int fused, fusedGrade;
        public int id { get { return dxm; } set { dxm = value; } }
        public int baseId { get { return dxl; } set { dxl = value; } }
        public int skillId { get { return dxl; } set { dxl = value; } }
        public int att { get { return dxn; } set { dxn = value; } }
        public int attact { get { return dxn; } set { dxn = value; } }
        public int atk { get { return dxn; } set { dxn = value; if (of != null) of.atk = value; } }
        public int health { get { return dxo; } set { dxo = value; } }
        public int def { get { return dxo; } set { dxo = value; if (of != null) of.def = value; } }
        public int level { get { return dxq; } set { dxq = value; if (of != null) of.level = value; } }
        public int isCreate { get { return fused; } set { fused = value; if (of != null) of.isCreate = value; } }
        public int uncreate { get { return fusedGrade; } set { fusedGrade = value; if (of != null) of.uncreate = value; } }
        public int costTurn { get { return dxs; } set { dxs = value; } }
        public int unCost { get { return dxu; } set { dxu = value; } }
        public int type { get { return dxr; } set { dxr = value; } }
        public int card_star { get { return star; } set { star = value; } }

        public string name;
        public float x0, y0, width, height;

        /// <summary>The hero's card that this one stands for on the upgrade screen; what that screen sets here is set there too.</summary>
        bq of;

        /// <summary>This card as the upgrade screen reads it: its kind under id, its own id under code.</summary>
        public bq Kind() {
            var card = (bq)MemberwiseClone();
            card.dxm = dxl;
            card.code = dxm;
            card.of = this;
            return card;
        }

        public string Name() {
            return name;
        }
    }
}
