using UnityEngine;

public class ShowPeoPle : MonoBehaviour
{
    public PeopleType peopleType;
    private void OnEnable()
    {
        if (PlayerPrefs.HasKey( GetComponent<UnityEngine.UI.Image>().sprite.GetInstanceID().ToString()))
        {
            return;
        }
        PlayerPrefs.SetInt(GetComponent<UnityEngine.UI.Image>().sprite.GetInstanceID().ToString(), 1);
    }
}
