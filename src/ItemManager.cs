/*
 * Singleton that takes the first item group from itemDataAll on Awake and counts pages at twelve
 * items each. It tracks collected items by checking PlayerPrefs for a key "Item" plus the item's
 * id. ContainsItem rescans storage on every call, so it sees keys written elsewhere, as
 * ItemPack.PutIn does, without a separate refresh.
 */
using System.Collections.Generic;
using UnityEngine;

/*****************************************************
文件名称  :ItemManager
功能描述  : 物品管理类
*****************************************************/
public class ItemManager : Singleton<ItemManager>
{
    public ItemDataAll itemDataAll;

    [HideInInspector]
    public List<int> haveItem = new List<int>();
    [HideInInspector]
    public ItemGrounp _itemGrounp;
    public int maxPage;
    public int itemNum;
    public int itemNumAll;
    public int currentPage = 1;
    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    public void Init()
    {
        currentPage = 1;
        _itemGrounp = itemDataAll.itemDataAll[0];
        if (_itemGrounp.itemGrounp.Length % 12 > 0)
        {
            // Rounds up: 30 items give 30 / 12 + 1 = 3 pages, while 24 give exactly 2.
            maxPage = _itemGrounp.itemGrounp.Length / 12 + 1;
        }
        else
        {
            maxPage = _itemGrounp.itemGrounp.Length / 12;
        }
        itemNumAll = _itemGrounp.itemGrounp.Length;
        UpdateDta();
    }

    public void UpdateDta()
    {
        haveItem.Clear();
        itemNum = 0;
        foreach (var item in _itemGrounp.itemGrounp)
        {
            // Only the key's presence counts; its stored value is never read.
            if (PlayerPrefs.HasKey("Item" + item.id))
            {
                haveItem.Add(item.id);
                itemNum++;
            }
        }
    }

    /// <summary>
    /// 是否含有这个物品
    /// </summary>
    public bool ContainsItem(int id)
    {
        UpdateDta();
        foreach (var item in haveItem)
        {
            if (item == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 通过序号获取物品id
    /// </summary>
    public int GetItemId(int id)
    {
        // Takes a 1-based position, not an id: position 1 reads element 0, and a position above
        // the length throws IndexOutOfRangeException.
        return _itemGrounp.itemGrounp[id - 1].id;
    }

    public Sprite GetSpItem(int id)
    {
        // Also 1-based. It reads group 0 directly, which after Init is the same array as
        // _itemGrounp.
        return itemDataAll.itemDataAll[0].itemGrounp[id-1].sprite;
    }

}
