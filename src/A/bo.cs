using System;
using System.Collections.Generic;

namespace A {
    public class bo {
        //@part A

        //@part C
    }
}
