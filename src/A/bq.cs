using System;
using System.Collections.Generic;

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
        public int def;
        public int isUsed;
        public int isCreate;
        public int uncreate;
        public int id { get { return dxm; } set { dxm = value; } }
        public int baseId { get { return dxl; } set { dxl = value; } }
        public int skillId { get { return dxl; } set { dxl = value; } }
        public int att { get { return dxn; } set { dxn = value; } }
        public int attact { get { return dxn; } set { dxn = value; } }
        public int atk { get { return dxn; } set { dxn = value; } }
        public int health { get { return dxo; } set { dxo = value; } }
        public int level { get { return dxq; } set { dxq = value; } }
        public int costTurn { get { return dxs; } set { dxs = value; } }
        public int unCost { get { return dxu; } set { dxu = value; } }
        public int type { get { return dxr; } set { dxr = value; } }
        public int card_star { get { return star; } set { star = value; } }

        public string name;
        public float x0, y0, width, height;

        public string Name() {
            return name;
        }
    }
}
