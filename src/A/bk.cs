using System;
using System.Collections.Generic;

namespace A {
    public class bk {
        //@part A

        //@part C
    }
}
