using System;
using System.Collections.Generic;

namespace A {
    public class dt : ei {
    }
}
