/*
 * One gallery slot. It derives a 1-based position from its object name and ItemManager's current
 * page, and shows that item's sprite. Its button is enabled and the question mark hidden only when
 * ItemManager reports the item collected. Clicking it asks ItemPanel for the large image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemIcon : MonoBehaviour
{
    public Image image;
    public GameObject question;

    [HideInInspector]
    private int currentItemId;
    private int startId;
    private Button btn;
    public ItemPanel itemPanel;
    void Start()
    {
        ChangeItem();
    }
    public void ChangeItem()
    {
        if (startId == 0)
        {
            // Runs once per icon: "Item5" becomes " 5", and int.Parse accepts the leading space,
            // giving 5.
            startId = int.Parse(gameObject.name.Replace("Item", " "));
        }
        currentItemId = GetItemId();
        if (currentItemId >
               Singleton<ItemManager>.Instance._itemGrounp.itemGrounp.Length)
        {
            // Past the last item the sprite and button are left unchanged; ItemContent hides such
            // icons.
            return;
        }
        image.sprite = Singleton<ItemManager>.Instance.GetSpItem(currentItemId);
        if (Singleton<ItemManager>.Instance.ContainsItem(Singleton<ItemManager>.Instance.GetItemId(currentItemId)))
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
        btn = GetComponent<Button>();
        btn.enabled = false;
        question.SetActive(true);
    }
    public void OpenItem()
    {
        btn = GetComponent<Button>();
        btn.enabled = true;
        question.SetActive(false);
    }
    public int GetItemId()
    {
        // Adds twelve positions for each earlier page: slot 5 on page 3 gives 5 + 2 * 12 = 29.
        return startId+((Singleton<ItemManager>.Instance.currentPage-1) * 12);
    }
    public void Show()
    {
        itemPanel.ShowBigImage(currentItemId);
    }
}
