using System.Collections.Generic;

namespace Code.GameData
{
    // The skills the player has unlocked.
    public class SkillData
    {
        public List<int> UnlockedSkills = new List<int>();

        public bool IsUnlock(int skillId)
        {
            return UnlockedSkills.Contains(skillId);
        }
    }
}
