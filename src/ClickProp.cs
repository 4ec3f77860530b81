/*
 * Reacts to a UI pointer click on this object by starting a coroutine that yields for one frame
 * and then ends with no further effect.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using UnityEngine.EventSystems;

public class ClickProp : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        PlayAction();
    }
    /// <summary>
    /// 小物品动画
    /// </summary>
    public void PlayAction()
    {
        StartCoroutine(Delety());
    }
    IEnumerator Delety()
    {
        yield return 0;
    }
   
}
