/*
 * Loads one language file into a key/value dictionary on Awake and answers lookups from it.
 * GetLanguage chooses the file from a saved "Language" preference, otherwise from the device
 * language, with English as the default. Init parses the chosen file line by line into dic.
 * languageData.textAssets must hold five files in the order Simplified Chinese, Traditional
 * Chinese, English, Japanese, Korean.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager : Singleton<LocalizationManager>
{
    public LanguageData languageData;
    public Dictionary<string, string> dic = new Dictionary<string, string>();
    private TextAsset language;

    protected override void Awake()
	{
        base.Awake();
        Init();
    }
    public void GetLanguage()
    {

        // A saved preference takes priority over the system language; an unrecognised saved code
        // leaves language as it was.
        if (PlayerPrefs.HasKey("Language"))
        {
            


            switch (PlayerPrefs.GetString("Language"))
            {
                case "CN":
                    language = languageData.textAssets[0];
                    
                    break;
                case "CT":
                    language = languageData.textAssets[1];
                    break;
                case "EN":
                    language = languageData.textAssets[2];
                    break;
                case "JP":
                    language = languageData.textAssets[3];
                    break;
                case "KR":
                    language = languageData.textAssets[4];
                    break;
            }
            return;
        }
        
        // Any system language not tested below falls through to index 2, the English file.
        if ((Application.systemLanguage == SystemLanguage.Chinese) || (Application.systemLanguage == SystemLanguage.ChineseSimplified))
        {
            language = languageData.textAssets[0];
            return;
        }
        if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            language = languageData.textAssets[1];
            return;
        }
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            language = languageData.textAssets[3];
            return;
        }
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            language = languageData.textAssets[4];
            return;
        }
        
        language = languageData.textAssets[2];
    }
    public void Init()
	{
        GetLanguage();
        // The dictionary is cleared first, so calling Init again after changing the preference
        // swaps in the new language.
        dic.Clear();
        string[] strings = language.text.Split('\n');
        foreach (var str in strings)
        {
            if (str != null)
            {
                // Example: the line "start=Play" stores "start" → "Play". A line with no '=' is
                // skipped, and for "a=b=c" only "b" is kept. A key repeated in the file makes
                // Dictionary.Add throw.
                string[] temp = str.Split('=');
                if (temp.Length > 1)
                {
                    dic.Add(temp[0], temp[1]);
                }
            }
        }
    }
    public string GetValue(string key)
    {
        // A missing key returns null instead of throwing.
        if (!dic.ContainsKey(key))
        {
            return null;
        }
        string  result = null;

        dic.TryGetValue(key, out result);

		return result;
    }
}
