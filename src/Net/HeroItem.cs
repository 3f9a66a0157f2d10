/*
 * Inventory item record. idItem is a second name for inventoryId, and only public fields, not that
 * property, make up its packet layout.
 */
global using HeroItem = Net.HeroItem;

namespace Net {
    public class HeroItem : IRecord {
        public int inventoryId;
        public int masterId;
        public int level;
        public int heroTypeId;
        public int main_material_item_id;
        public int idItem { get { return inventoryId; } set { inventoryId = value; } }

        public int amount;
    }
}
