/*
 * Marks the shown sprite as seen by storing its name as a PlayerPrefs key with value 1, only if
 * the key is absent.
 */
using UnityEngine;

public class ShowPeoPle : MonoBehaviour
{
    public PeopleType peopleType;
    private void OnEnable()
    {
        if (PlayerPrefs.HasKey( GetComponent<UnityEngine.UI.Image>().sprite.name))
        {
            return;
        }
        PlayerPrefs.SetInt(GetComponent<UnityEngine.UI.Image>().sprite.name, 1);
    }
}
