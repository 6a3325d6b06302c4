/*
 * LoadTable deserializes a JSON array stored as a TextAsset into a list of rows. Each manager
 * loads its tables in its field initializers, so every table is read once, when the static fields
 * are first initialized.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Code.TemplateData
{
    // The game's design tables, each read once from JSON under Resources/TemplateData/.
    public static class TemplateDataManager
    {
        public static readonly ItemTemplateManager ItemTemplateManager = new ItemTemplateManager();
        public static readonly ShopDataManager ShopDataManager = new ShopDataManager();
        public static readonly PlayerSkillDataManager PlayerSkillDataManager = new PlayerSkillDataManager();

        internal static List<T> LoadTable<T>(string tableName)
        {
            // The table name is appended to "TemplateData/", so "Item" loads "TemplateData/Item".
            return JsonConvert.DeserializeObject<List<T>>(Resources.Load<TextAsset>("TemplateData/" + tableName).text);
        }
    }
}
