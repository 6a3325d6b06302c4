// Stand-in for SmartLocalization's LanguageManager. Each language is a text file the game ships
// under Resources/Localization/, one "key=value" a line.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager
    {
        private Dictionary<string, string> _texts = new Dictionary<string, string>();

        public static LanguageManager Instance { get; } = new LanguageManager();

        public string CurrentLanguage { get; private set; }

        // An unknown code keeps the current language.
        public void ChangeLanguage(string languageCode)
        {
            var file = Resources.Load<TextAsset>("Localization/" + languageCode);
            if (file == null)
            {
                Debug.LogErrorFormat("no language {0}", languageCode);
                return;
            }
            _texts = file.text.Split('\n').Select(line => line.TrimEnd('\r').Split('=', 2)).Where(pair => pair.Length == 2)
                .ToDictionary(pair => pair[0], pair => pair[1]);
            CurrentLanguage = languageCode;
        }

        public string GetTextValue(string key)
        {
            return _texts.TryGetValue(key, out var text) ? text : null;
        }
    }
}
