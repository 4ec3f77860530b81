/*
 * Inventory slot that acts after the base drag handling ends. When it is dropped on an object
 * tagged NormalItem, it puts its prop into ItemPack and clears itself. An empty slot does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MergeItemGrid : ItemGrid
{
    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        if (isEmpty)
        {
            return;
        }
        if (eventData.pointerEnter != null && eventData.pointerEnter.gameObject.CompareTag("NormalItem"))
        {
            Singleton<ItemPack>.Instance.PutIn(prop);
            TakeAway();
        }
    }
}
