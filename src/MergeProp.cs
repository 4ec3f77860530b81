/*
 * Clickable item that merges with items already in the pack. If any id in idGrounp is missing from
 * ItemPack, the item is simply picked up. Otherwise those items are removed and mergeProp is added
 * in their place. Only item-type props react, and only after the game has started.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class MergeProp : Prop
{

    public Prop mergeProp;
    public List<int> idGrounp = new List<int>();
    public override void OnPointerClick(PointerEventData eventData)
    {
        if (propType == PropType.PICK)
        {
            if (!Singleton<UIGameManager>.Instance.isGameStart)
            {
                return;
            }
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
            }

            // The check stops at the first missing id. The object is destroyed only if PutIn
            // reports success, and the method returns either way.
            foreach (int i in idGrounp)
            {
                if (!Singleton<ItemPack>.Instance.IsContainsItem(i))
                {
                    if (Singleton<ItemPack>.Instance.PutIn(this))
                    {



                        // When obj is set, it is the object removed instead of this one.
                        if (obj != null)
                        {
                            Destroy(obj);
                        }
                        else
                        {
                            Destroy(gameObject);
                        }
                    }
                    return;
                }
            }
            // This point is reached only when every id in idGrounp is already in the pack.
            foreach (int i in idGrounp)
            {
                Singleton<ItemPack>.Instance.RemveItem(i);
            }
           // Records this merged id as collected in PlayerPrefs the first time, then asks
           // ItemManager to refresh its data.
           if(!Singleton<ItemManager>.Instance.ContainsItem(id))
            {
                PlayerPrefs.SetInt("Item" +id, 1);
                Singleton<ItemManager>.Instance.UpdateDta();
            }
            Singleton<ItemPack>.Instance.PutIn(mergeProp);
            if (obj != null)
            {
                Destroy(obj);
            }
            else
            {
                Destroy(gameObject);
            }

        }
    }

}
