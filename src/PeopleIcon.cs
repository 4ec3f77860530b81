/*
 * Shows the character sprite for PeoPleManager's current page at its native size. The sprite is
 * white when PeoPleManager contains that sprite's instance id and black otherwise. It refreshes
 * once in Start and again whenever ChangePeople is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class PeopleIcon : MonoBehaviour
{
    public Image image;
    [HideInInspector]
    int startId;

    Button btn;
    public ItemPanel itemPanel;
    void Start()
    {
        ChangePeople();
    }

    public void ChangePeople()
    {
        image.sprite = Singleton<PeoPleManager>.Instance.GetSprite(Singleton<PeoPleManager>.Instance.currentPage);
        image.SetNativeSize();
        if (Singleton<PeoPleManager>.Instance.Contain(Singleton<PeoPleManager>.Instance.GetSprite(Singleton<PeoPleManager>.Instance.currentPage).GetInstanceID()))
        {
            OpenItem();
        }
        else
        {
            CloseItem();
        }
    }

    public void CloseItem()
    {
        image.color = Color.black;
    }

    public void OpenItem()
    {
        image.color = Color.white;
    }
}
