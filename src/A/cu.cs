using System;
using System.Collections.Generic;

namespace A {
    public class cu {
        //@part A

        //@part C
    }
}
