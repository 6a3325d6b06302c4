/*
 * Shows every player skill from the template data as a toggle in the ContentGroup list, counts how
 * many are unlocked and fills a detail panel for one skill. Start calls RefreshList, which builds
 * the rows, switches on the first one and passes its skill to SetTitle. SetTitle sets the icon and
 * description. For a locked skill, it also rebuilds the icons of the items named in the skill's
 * unlock value. The back button is registered only while the view is enabled.
 */
using Assets.Code.Core.Window;
using Assets.Code.Utils;
using Code.Core;
using Code.GameData;
using Code.Settings;
using Code.TemplateData;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Code.Views.SkillCollection
{
    public class SkillCollectionViewController : MonoBehaviour
    {
        public ToggleGroup ContentGroup;
        public GameObject ItemPrefab;
        public Image SelectedItemImage;
        public Text SelectedItemDescriptionText;

        public Text SelectedItemUnlockText;
        public GameObject UnlockConditionIconListPanel;
        public GameObject UnlockPanel;
        public GameObject GunIconImagePrefab;

        public Text SkillCountText;

        void Start()
        {
            RefreshList();
        }

        /// <summary>
        /// selectChosen is true only for the first entry, so the first toggle starts on and its
        /// skill is the one shown in the detail panel.
        /// </summary>
        public void RefreshList()
        {
            var selectChosen = true;
            var count = 0;
            foreach (var pair in TemplateDataManager.PlayerSkillDataManager.DataDictionary)
            {
                var skillData = pair.Value;
                var itemPanel = Instantiate(ItemPrefab, ContentGroup.transform);
                var itemController = itemPanel.GetComponent<SkillItemViewController>();
                itemController.SetSkill(skillData);
                if (GameSettings.Instance.PlayerSaveData.MySkillData.IsUnlock(pair.Key))
                {
                    ++count;
                }

                itemController.ViewController = this;
                var toggle = itemPanel.GetComponent<Toggle>();
                toggle.group = ContentGroup;
                // Removing the listener before adding it keeps OnSelected attached once per
                // toggle.
                toggle.onValueChanged.RemoveListener(OnSelected);
                toggle.onValueChanged.AddListener(OnSelected);
                toggle.isOn = selectChosen;
                if (selectChosen)
                {
                    selectChosen = false;
                    SetTitle(skillData);
                }
            }
            // Shows unlocked over total; for example, 3 unlocked out of 12 skills reads "3/12".
            this.SkillCountText.text = $"{count}/{TemplateDataManager.PlayerSkillDataManager.DataDictionary.Count}";
        }

        private void OnSelected(bool selected)
        {
            if (!selected)
            {
                return;
            }
        }

        /// <summary>
        /// Returns without changes when the skill has no detail data, which leaves the previous
        /// detail panel on screen.
        /// </summary>
        public void SetTitle(PlayerSkillTemplateData skillData)
        {
            var detailData = TemplateDataManager.PlayerSkillDataManager.GetDetailTemplateData(skillData);
            if (detailData == null)
            {
                return;
            }
            SelectedItemImage.sprite = ResourceCache.Load<Image>(detailData.Icon).sprite;
            SelectedItemDescriptionText.text = detailData.GetDescription();

            var isUnlock = GameSettings.Instance.PlayerSaveData.MySkillData.IsUnlock(skillData.SkillId);
            if (!isUnlock)
            {
                UnlockPanel.SetActive(true);
                // The unlock value is an '='-separated list of item ids, so "1001=1002" yields two
                // entries. Entries that are not integers, or that have no item template, get no
                // icon.
                var skillUnlockIdList = skillData.UnlockValue.Split('=');
                // Old icons are removed from the last child down. Destroy takes effect at the end
                // of the frame, so the new icons are appended after the old ones until then.
                for (var i = UnlockConditionIconListPanel.transform.childCount - 1; i >= 0; i--)
                {
                    Destroy(UnlockConditionIconListPanel.transform.GetChild(i).gameObject);
                }
                foreach (var skillUnlockString in skillUnlockIdList)
                {
                    if (!int.TryParse(skillUnlockString, out var skillUnlockId))
                    {
                        continue;
                    }

                    var unlockItemData = TemplateDataManager.ItemTemplateManager.Get(skillUnlockId);
                    if (unlockItemData == null)
                    {
                        continue;
                    }
                    var gunIconImagePanel = Instantiate(GunIconImagePrefab, UnlockConditionIconListPanel.transform);
                    var gunIconImage = gunIconImagePanel.GetComponent<Image>();
                    gunIconImage.sprite = ResourceCache.Load<Image>("Prefabs/UIPrefabs/Common/" + unlockItemData.Icon).sprite;
                }
            }
            else
            {
                UnlockPanel.SetActive(false);
            }
        }
        
        public void OnBack()
        {
            WindowManager.Instance.CloseWindow("SkillCollection");
        }

        void OnEnable()
        {
            GameController.Instance.RegisterBackButton(OnBack);
        }

        void OnDisable()
        {
            GameController.Instance.UnRegisterBackButton(OnBack);
        }
    }
}
