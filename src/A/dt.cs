using System;
using System.Collections.Generic;

namespace A {
    public class dt : ei {
        //@part A

        //@part C
    }
}
