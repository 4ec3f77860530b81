/*
 * On Awake, sets the Text component on this object to the localized string for key; an unknown key
 * gives null text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationText : MonoBehaviour
{
    public string key = "";
    private void Awake()
    {
        GetComponent<Text>().text = Singleton<LocalizationManager>.Instance.GetValue(key);
    }
}
