using System;
using System.Collections.Generic;

namespace A {
    public class bq {
        //@part A

        //@part C
    }
}
