using System;
using System.Collections.Generic;

namespace A {
    public class de {
        //@part A

        //@part C
    }
}
