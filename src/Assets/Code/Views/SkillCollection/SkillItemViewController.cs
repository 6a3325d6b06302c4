/*
 * SetSkill stores the skill and loads its icon from the skill's detail row. The toggle listener
 * added in Awake reports that stored skill to ViewController, so ViewController and SetSkill must
 * both be set before the toggle turns on.
 */
using Assets.Code.Utils;
using Code.TemplateData;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Code.Views.SkillCollection
{
    // One skill in the collection's list: shows its icon, and selects it when its toggle turns on.
    public class SkillItemViewController : MonoBehaviour
    {
        public Image Icon;
        public SkillCollectionViewController ViewController;
        private PlayerSkillTemplateData _skill;

        private void Awake()
        {
            GetComponent<Toggle>().onValueChanged.AddListener(isOn =>
            {
                // Only turning the toggle on selects the skill; turning it off does nothing.
                if (isOn)
                {
                    ViewController.SetTitle(_skill);
                }
            });
        }

        public void SetSkill(PlayerSkillTemplateData skill)
        {
            _skill = skill;
            var detail = TemplateDataManager.PlayerSkillDataManager.GetDetailTemplateData(skill);
            if (detail != null)
            {
                // The icon path is loaded as an Image asset and only its sprite is copied; without
                // a detail row the icon keeps its current sprite.
                Icon.sprite = ResourceCache.Load<Image>(detail.Icon).sprite;
            }
        }
    }
}
