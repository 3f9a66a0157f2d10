namespace A {
    public class cu : ei {
        public int inventoryId;
        public int masterId;
        public int level;
        public int heroTypeId;
        public int main_material_item_id;
        public int idItem { get { return inventoryId; } set { inventoryId = value; } }

        public int ejw;
        public int ejs { get { return inventoryId; } set { inventoryId = value; } }
        public int ejv { get { return level; } set { level = value; } }
    }
}
