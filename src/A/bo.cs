global using CardData = A.bo;

namespace A {
    public class bo : ei {
        public int dwi;
        public string dwo;
        public int dwn;
        public int dwp;
        public int dwq;
        public int dwr;
        public int dwt;
        public int dwu;
        public int dwv;
        public int dww;
        public int dxa;
        public int dxb;
        public int dxc;
        public int dxd;
        public int grade;
        /// <summary>The part of its art a share crops, in the units FbShareCard scales.</summary>
        public float rectX, rectY, rectWidth, rectHeight;
        public int cost { get { return dwp; } set { dwp = value; } }
        public string name { get { return dwo; } }
        public int star { get { return dwn; } }
        public int race { get { return dwr; } }
        public int atk { get { return dwt; } }
        public int def { get { return dwu; } }
        public int atkUpgrade { get { return dwv; } }
        public int defUpgrade { get { return dww; } }
        public string dxh() {
            return dwo;
        }

        public string getName() {
            return dwo;
        }

        public string GetItemName() {
            return dwo;
        }
    }
}
