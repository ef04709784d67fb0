// Stand-in for SmartLocalization: a small working replacement that reads the .resx language files
// under Resources/SmartLocalizationLanguage.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

namespace SmartLocalization
{
    public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

    public class LanguageManager
    {
        static LanguageManager instance;
        Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance => instance ??= new LanguageManager();

        /// <summary>Raised each time a language file is loaded.</summary>
        public event ChangeLanguageEventHandler OnChangeLanguage;

        /// <summary>Loads the language with this code; a code with no file changes nothing.</summary>
        public void ChangeLanguage(string code)
        {
            var file = Resources.Load("SmartLocalizationLanguage/Language." + code, typeof(TextAsset)) as TextAsset;
            if (file == null)
            {
                Debug.Log("No language file for " + code);
                return;
            }
            texts = XDocument.Parse(file.text).Root.Elements("data")
                .ToDictionary(d => (string)d.Attribute("name"), d => (string)d.Element("value"));
            OnChangeLanguage?.Invoke(this);
        }

        /// <summary>The current language's text, string.Empty when missing.</summary>
        public string GetTextValue(string key) => texts.TryGetValue(key, out string text) ? text : string.Empty;
    }
}
