/*
 * Two skill tables keyed by SkillId: the base rows, exposed as DataDictionary, and detail rows
 * holding an icon path and a localization key. GetDetailTemplateData finds the detail row for a
 * base row, and GetDescription turns its key into text in the current language.
 */
using System.Collections.Generic;
using System.Linq;
using SmartLocalization;

namespace Code.TemplateData
{
    public class PlayerSkillTemplateData
    {
        public int SkillId;
        // The item ids that unlock the skill, joined by '='.
        public string UnlockValue;
    }

    public class PlayerSkillDetailTemplateData
    {
        public int SkillId;
        public string Icon;
        public string Description;

        public string GetDescription()
        {
            // Description holds a localization key, not display text.
            return LanguageManager.Instance.GetTextValue(Description);
        }
    }

    public class PlayerSkillDataManager
    {
        private readonly Dictionary<int, PlayerSkillDetailTemplateData> _details =
            TemplateDataManager.LoadTable<PlayerSkillDetailTemplateData>("PlayerSkillDetail").ToDictionary(detail => detail.SkillId);

        /// <summary>
        /// A duplicate SkillId in either table makes loading throw.
        /// </summary>
        public Dictionary<int, PlayerSkillTemplateData> DataDictionary =
            TemplateDataManager.LoadTable<PlayerSkillTemplateData>("PlayerSkill").ToDictionary(skill => skill.SkillId);

        public PlayerSkillDetailTemplateData GetDetailTemplateData(PlayerSkillTemplateData skill)
        {
            // A skill without a detail row gives null.
            return _details.TryGetValue(skill.SkillId, out var detail) ? detail : null;
        }
    }
}
