/*
 * Drop target for inventory items. When the pointer enters it, it registers its PlayAction as
 * UIGameManager.enterAction together with its instance id. PlayAction does nothing unless the item
 * in UIGameManager.currentItemGrid has this target's id. In that case it plays an optional sound,
 * takes the item out of its slot, and applies show, raycast, hide and destroy steps like
 * SimpleClick.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class SimpleDrag : BaseProp, IPointerEnterHandler
{
    public GameObject[] showItem;
    public int id;
    public GameObject[] hideItem;
    public Prop prop;
    public bool isDestory;
    public GameObject Object;
    public GameObject[] showRaycast;
    public GameObject[] hideRaycast;
    public SoundType soundType;
    public bool isVoice;
    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        // Replaces any earlier registration, so the object the pointer entered most recently wins.
        Singleton<UIGameManager>.Instance.enterAction = null;
        Singleton<UIGameManager>.Instance.enterAction = PlayAction;
        Singleton<UIGameManager>.Instance.enterId = gameObject.GetInstanceID();
    }

    public override void PlayAction()
    {
        if (Singleton<UIGameManager>.Instance.currentItemGrid != null && Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == id)
        {
            if (isVoice && Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(soundType);
            }
            // The used item leaves its slot before the scene changes. Unlike in SimpleClick,
            // entries in these lists are not checked for null.
            Singleton<UIGameManager>.Instance.currentItemGrid.TakeAway();
            if (showItem.Length != 0)
            {
                foreach (GameObject g in showItem)
                {
                    g.SetActive(true);
                }
            }
            if (prop != null)
            {
                Singleton<ItemPack>.Instance.PutIn(prop);
            }
            if (showRaycast.Length != 0)
            {
                for (int i = 0; i < showRaycast.Length; i++)
                {
                    Singleton<UIGameManager>.Instance.OpenImageRaycast(showRaycast[i]);
                }
            }
            if (hideRaycast.Length != 0)
            {
                for (int i = 0; i < hideRaycast.Length; i++)
                {
                    Singleton<UIGameManager>.Instance.CloseImageRaycast(hideRaycast[i]);
                }
            }
            if (hideItem.Length != 0)
            {
                foreach (GameObject g in hideItem)
                {
                    g.SetActive(false);
                }
            }
            // Only Object is destroyed; unlike SimpleClick, there is no fallback to this object.
            if (isDestory)
            {
                Destroy(Object);
            }
        }
    }
}
