/*
 * On pointer enter, replaces UIGameManager's enterAction with PlayAction alone. When that action
 * is invoked after the game has started, it empties the current item grid.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragEvent : MonoBehaviour, IPointerEnterHandler
{
    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        Singleton<UIGameManager>.Instance.enterAction = null;
        Singleton<UIGameManager>.Instance.enterAction += PlayAction;
    }
    public virtual void PlayAction()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.currentItemGrid.TakeAway();
    }
}
