using System;
using System.Collections.Generic;

namespace A {
    public class cu {
        //@part A
        public int inventoryId;
        public int masterId;
        public int level;
        public int heroTypeId;
        public int main_material_item_id;
        public int idItem { get { return inventoryId; } set { inventoryId = value; } }

        //@part C
    }
}
