/*
 * Refreshes every icon on one gallery page. Icons whose computed position lies past the item
 * group's length are hidden, and hidden icons that fall back in range are shown again, as happens
 * on a partial last page.
 */
using UnityEngine;

public class ItemContent : MonoBehaviour
{
    public ItemIcon[] achevementIcons;

    public void ChanggeIcon()
    {
        foreach (var icon in achevementIcons)
        {
            icon.ChangeItem();
            if (icon.GetItemId()>
                Singleton<ItemManager>.Instance._itemGrounp.itemGrounp.Length)
            {
                icon.gameObject.SetActive(false);
            }
            else if (!icon.gameObject.activeSelf)
            {
                icon.gameObject.SetActive(true);
            }
        }
    }
}
