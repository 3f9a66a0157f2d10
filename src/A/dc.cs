using System;
using System.Collections.Generic;

namespace A {
    public class dc {
        public int elu;
        public int elx;
        public int ely;
        public int elz;
        public int ema;
        public int emb;
        public int emc;
        public int emd;
        public int eme;
    }
}
