/*
 * One slot of the inventory bar. A drag from a filled slot while the game is started makes it
 * UIGameManager.currentItemGrid; objects the pointer enters register their action. On drop the
 * icon goes back, a drop on the merge slot hands the item to ItemPack.PutInMerge, otherwise the
 * registered enterAction runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemGrid : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    //格子中的图片
    public Image icon;
    public bool isEmpty = true;
    public Prop prop;
    Item item;

    public void PutIn(Prop prop)
    {
        this.prop = prop;
        item = new Item(prop.name, prop.id);
        icon.sprite = prop.itemSprite;
        icon.gameObject.SetActive(true);
        isEmpty = false;
    }

    public void TakeAway()
    {
        prop = null;
        item = null;
        icon.sprite = null;
        icon.gameObject.SetActive(false);
        isEmpty = true;
    }

    public Item GetItem()
    {
        return item;
    }

    public Prop GetProp()
    {
        return prop;
    }

    public Image GetIcon()
    {
        return icon;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (isEmpty || !Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.currentItemGrid = this;
        Singleton<UIGameManager>.Instance.enterAction = null;
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    public virtual void OnEndDrag(PointerEventData eventData)
    {
        if (Singleton<UIGameManager>.Instance.currentItemGrid != this)
        {
            return;
        }
        icon.transform.localPosition = Vector3.zero;
        if (eventData.pointerEnter != null && eventData.pointerEnter.CompareTag(Constant.MergeItem))
        {
            Singleton<ItemPack>.Instance.PutInMerge(prop);
        }
        else if (Singleton<UIGameManager>.Instance.enterAction != null)
        {
            Singleton<UIGameManager>.Instance.enterAction();
        }
        Singleton<UIGameManager>.Instance.enterAction = null;
        Singleton<UIGameManager>.Instance.currentItemGrid = null;
    }
}
