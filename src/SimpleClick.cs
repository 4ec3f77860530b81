/*
 * Clickable scene object that acts only once the game has started. It can add prop to the pack,
 * show objects, turn image raycasts on or off through UIGameManager, hide objects, and destroy
 * itself or obj. Empty slots in any list are skipped.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class SimpleClick : BaseProp, IPointerClickHandler
{
    public GameObject[] showItems;
    public GameObject[] hideItems;
    public GameObject obj;
    public bool isDestory;
    public Prop prop;
    public GameObject[] hideRaycasts;
    public GameObject[] showRaycasts;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (prop != null)
        {
            Singleton<ItemPack>.Instance.PutIn(prop);
        }
        // The steps run in this order, so raycasts are set before anything is hidden. An object
        // listed in both showItems and hideItems ends up hidden.
        if (showItems.Length != 0)
        {
            foreach (GameObject g in showItems)
            {
                if (g != null)
                {
                    g.SetActive(true);
                }
            }
        }
        if (showRaycasts.Length != 0)
        {
            foreach (GameObject g in showRaycasts)
            {
                if (g != null)
                {
                    Singleton<UIGameManager>.Instance.OpenImageRaycast(g);
                }
            }
        }
        if (hideRaycasts.Length != 0)
        {
            foreach (GameObject g in hideRaycasts)
            {
                if (g != null)
                {
                    Singleton<UIGameManager>.Instance.CloseImageRaycast(g);
                }
            }
        }
        if (hideItems.Length != 0)
        {
            foreach (GameObject g in hideItems)
            {
                if (g != null)
                {
                    g.SetActive(false);
                }
            }
        }
        // With isDestory set, obj is destroyed if it is assigned, otherwise this object is. Unity
        // carries out Destroy at the end of the frame.
        if (isDestory)
        {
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
