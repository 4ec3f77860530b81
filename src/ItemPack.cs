/*
 * Inventory bar singleton with a fixed row of ItemGrid slots and one MergeItemGrid. PutIn records
 * an item as found in PlayerPrefs before checking for space, so the gallery counts it even when
 * the bar is full, and a full bar shows a tip that closes after one second. Merging always takes
 * the dragged item from UIGameManager.currentItemGrid. The item either moves into the empty merge
 * slot, or is combined with the merge slot's item through GameManager.MergeResult, and both inputs
 * are replaced by the result. Lookups and removals scan the slots in array order by id or name.
 */
using System;
using UnityEngine;
using DG.Tweening;

/*****************************************************
文件名称  :ItemPack
功能描述  : 物品栏
*****************************************************/
public class ItemPack : Singleton<ItemPack>
{
    public ItemGrid[] itemGrids;
    public MergeItemGrid mergeItem;
    public Transform DragTrans;
    public GameObject tip;
    bool isShow;
    private void Start()
    {
        // The bar hides itself at start, so other code must activate it before it is seen.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 往背包里装入物品
    /// </summary>
    public bool PutIn(Prop prop, Action backCall = null)
    {
        // The item is marked as found before the space check, so it counts as collected even when
        // it cannot be placed.
        if (!Singleton<ItemManager>.Instance.ContainsItem(prop.id))
        {
            PlayerPrefs.SetInt("Item" + prop.id, 1);
            Singleton<ItemManager>.Instance.UpdateDta();
        }
        // CloseTip is called by name through Invoke one second later, so it must keep that exact
        // name.
        if (!HaveEmptyGrid())
        {
            OpenTip();
            Invoke("CloseTip", 1f);
            return false;
        }
        // The pickup panel opens before the item is placed, and backCall is handed to it.
        Singleton<UIGameManager>.Instance.OpenTipPanel(prop.itemSprite, backCall);
        // The item fills the first empty slot in array order.
        for (int i = 0; i < itemGrids.Length; i++)
        {
            if (itemGrids[i].isEmpty)
            {
                itemGrids[i].PutIn(prop);
                return true;
            }
        }
        return false;
    }

    public bool PutIn(Prop prop,bool isShowTip, Action backCall = null)
    {

        if (!Singleton<ItemManager>.Instance.ContainsItem(prop.id))
        {
            PlayerPrefs.SetInt("Item" + prop.id, 1);
            Singleton<ItemManager>.Instance.UpdateDta();
        }
        if (!HaveEmptyGrid())
        {
            OpenTip();
            Invoke("CloseTip", 1f);
            return false;
        }
        // Identical to the overload above except that the pickup panel opens only when isShowTip
        // is true.
        if (isShowTip)
        {
            Singleton<UIGameManager>.Instance.OpenTipPanel(prop.itemSprite, backCall);
        }
        for (int i = 0; i < itemGrids.Length; i++)
        {
            if (itemGrids[i].isEmpty)
            {
                itemGrids[i].PutIn(prop);
                return true;
            }
        }
        return false;

    }

    public void PutInMerge(Prop prop)
    {
        // With an empty merge slot, the dragged item moves in and its source slot is emptied; no
        // merging happens.
        if (mergeItem.isEmpty)
        {
            mergeItem.PutIn(prop);
            Singleton<UIGameManager>.Instance.currentItemGrid.TakeAway();
            return;
        }
        // The merge slot's id goes first and the dragged id second; a result of zero or less
        // leaves everything in place.
        int id = Singleton<GameManager>.Instance.MergeResult(mergeItem.GetProp().id, Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id);
        if (id > 0)
        {
            Prop prop1 = new Prop();
            prop1.id = id;
            // Result ids sit 100 above gallery positions: result 105 loads the sprite at position
            // 5.
            prop1.itemSprite = Singleton<ItemManager>.Instance.GetSpItem(prop1.id - 100);
            // Removes the first slot holding the dragged id (the merge slot's item already left the
            // bar), then adds the result through PutIn, which also records it as found and opens the
            // pickup panel. The merge slot is emptied last.
            Singleton<ItemPack>.Instance.RemveItem(Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id);
            Singleton<ItemPack>.Instance.PutIn(prop1);
            mergeItem.TakeAway();
        }
    }
    public void OpenTip()
    {

        // isShow blocks a second warning from restarting the grow animation while one is already
        // showing.
        if (!isShow)
        {
            isShow = true;
            tip.transform.localScale = Vector3.zero;
            tip.SetActive(true);
            tip.transform.DOScale(1, 0.5f);
        }
    }
    public void CloseTip()
    {
        // isShow is cleared only after the 0.5 s shrink ends, so an OpenTip call during the shrink
        // does nothing.
        tip.transform.DOScale(0, 0.5f).OnComplete(()=> {
            isShow = false;
            tip.SetActive(false);
        });
    }
    /// <summary>
    ///判断物品栏是不是有我的物品
    /// </summary>
    public bool HaveItem()
    {
        foreach (var grid in itemGrids)
        {
            if (grid.GetItem() != null)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取某个物品
    /// </summary>
    public bool IsContainsItem(string itemName = null, Prop prop = null)
    {
        // A null or empty name always fails. With no prop a match is only reported; otherwise it
        // empties that slot and puts prop in the first empty slot, which may be an earlier one.
        if (string.IsNullOrEmpty(itemName))
        {
            return false;
        }
        foreach (var grid in itemGrids)
        {
            if (grid.GetItem() != null && grid.GetItem().name == itemName)
            {
                if (prop == null)
                    return true;
                grid.TakeAway();
                PutIn(prop);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取某个物品
    /// </summary>
    public bool IsContainsItem(int id = 0, Prop prop = null)
    {
        // An id of 0 always returns false; unlike the name overload, this one only checks and
        // changes nothing.
        if (id == 0)
        {
            return false;
        }
        foreach (var grid in itemGrids)
        {
            if (grid.GetItem() != null && grid.GetItem().id == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 移除所有物品
    /// </summary>
    public void RemveAllItem(int id)
    {
        // Empties every slot holding id, not just the first.
        foreach (var grid in itemGrids)
        {
            if (grid.GetItem() != null && grid.GetItem().id == id)
            {
                grid.TakeAway();
            }
        }
    }
    /// <summary>
    /// 移除某个物品
    /// </summary>
    public void RemveItem(int id)
    {
        // Empties only the first matching slot in array order.
        foreach (var grid in itemGrids)
        {
            if (grid.GetItem() != null && grid.GetItem().id == id)
            {
                grid.TakeAway();
                return;
            }
        }
        return;
    }
    /// <summary>
    /// 物品栏背包是否有空位
    /// </summary>
    public bool HaveEmptyGrid()
    {
        // True as soon as any slot is empty, so PutIn's search after this check finds a slot.
        foreach (var grid in itemGrids)
        {
            if (grid.isEmpty)
                return true;
        }
        return false;
    }

    public int HaveItemNum(int id)
    {
        int num = 0;
        foreach (var grid in itemGrids)
        {
            // Empty slots are skipped before GetItem is read.
            if (!grid.isEmpty && grid.GetItem().id == id)
            {
                num++;
            }
        }
        return num;
    }
}
