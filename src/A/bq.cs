global using Card = A.bq;
using System;
using System.Collections.Generic;

namespace A {
    public class bq {
        //@part A

        //@part B2
        public int id;
        public string name;
        public int card_star;
        public float x0, y0, width, height;

        public string Name() {
            return name;
        }

        //@part C
    }
}
