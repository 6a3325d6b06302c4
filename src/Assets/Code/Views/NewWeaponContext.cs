/*
 * Data for the NewWeapon window: its content kind and a queue of weapon ids.
 */
using System.Collections.Generic;

namespace Assets.Code.Views
{
    // What the NewWeapon window shows.
    public class NewWeaponContext
    {
        public enum ContentType
        {
            Weapon
        }

        public ContentType Type;
        public Queue<int> WeaponId = new Queue<int>();
    }
}
