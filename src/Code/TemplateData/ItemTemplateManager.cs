/*
 * Item design table loaded once from the "Item" JSON into a dictionary keyed by Id. Get returns
 * null for an unknown id, and a duplicate Id in the table makes loading throw.
 */
using System.Collections.Generic;
using System.Linq;

namespace Code.TemplateData
{
    public enum ItemType
    {
        Gold,
        Weapon,
        Prop
    }

    public class ItemTemplateData
    {
        public int Id;
        public ItemType Type;
        public string Name;
        public string Icon;
        // The gold a weapon pays back when the player has it already.
        public int ReturnGold;
    }

    public class ItemTemplateManager
    {
        private readonly Dictionary<int, ItemTemplateData> _items =
            TemplateDataManager.LoadTable<ItemTemplateData>("Item").ToDictionary(item => item.Id);

        /// <summary>
        /// Returns null instead of throwing for an id not in the table.
        /// </summary>
        public ItemTemplateData Get(int id)
        {
            return _items.TryGetValue(id, out var item) ? item : null;
        }
    }
}
