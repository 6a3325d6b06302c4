/*
 * Root of the player's save, serialized to JSON by Newtonsoft. Each section starts filled, so a
 * new save has every part. The store manager is marked JsonIgnore, so it is built anew with each
 * PlayerData, deserialized ones included, rather than saved.
 */
using System.Collections.Generic;
using System.Linq;
using Code.GameData;
using Code.Settings;
using Newtonsoft.Json;

namespace Assets.Code.GameData
{
    // The player's save.
    public class PlayerData
    {
        public RecordData MyRecordData = new RecordData();
        public InventoryData Inventory = new InventoryData();
        public ProductData ProductData = new ProductData();
        public StoreData MyStoreData = new StoreData();
        public SkillData MySkillData = new SkillData();
        /// <summary>
        /// Building this manager rebinds IAPManager's state callback, so the latest PlayerData made
        /// receives store answers.
        /// </summary>
        [JsonIgnore] public StoreManager MyStoreManager = new StoreManager();

        public class SimpleItemNum
        {
            public int ItemId;
            public int Num;

            // Reads "itemId:num|itemId:num", e.g. "1:500|1001:1".
            public static List<SimpleItemNum> ParseSimpleItemList(string text)
            {
                // "1:500|1001:1" gives (1, 500) and (1001, 1); an empty string or a missing count
                // throws while parsing.
                return text.Split('|').Select(item => item.Split(':'))
                    .Select(fields => new SimpleItemNum {ItemId = int.Parse(fields[0]), Num = int.Parse(fields[1])}).ToList();
            }
        }
    }
}
