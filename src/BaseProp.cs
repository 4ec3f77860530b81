/*
 * Base class for interactive props in a level. Each prop tags itself Interaction on Start and
 * works through UIGameManager to open and close named objects, check the held item, and end or
 * complete the game. The ConstainId methods compare the selected item grid's item id with the
 * required one and run the callback only on a match. They differ in whether the item is consumed
 * and whether the game stops. Fade helpers tween Image or CanvasGroup alpha with DOTween and run
 * callbacks when done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class BaseProp : MonoBehaviour
{
    /// <summary>
    /// Prop of the matching grid, recorded by ConstainIdRepeat while the item stays in the
    /// inventory.
    /// </summary>
    protected Prop tempProp;
    // Start is called before the first frame update
    protected virtual void Start()
    {
        gameObject.tag = "Interaction";
    }

    /// <summary>
    /// 获取对象
    /// </summary>
    public GameObject GetObj(string name)
    {
        return UIGameManager.Instance.GetObj(name);
    }
    /// <summary>
    /// 打开对象
    /// </summary>
    public void OpenObj(string name)
    {
        UIGameManager.Instance.OpenObj(name);
    }
    /// <summary>
    /// 关闭对象
    /// </summary>
    public void CloseObj(string name)
    {
        UIGameManager.Instance.CloseObj(name);
    }
    /// <summary>
    /// 拿走物品
    /// </summary>
    public void TakeAway()
    {
        UIGameManager.Instance.currentItemGrid.TakeAway();
    }
    /// <summary>
    /// 只能使用一次道具
    /// </summary>
    public void ConstainIdOnce(int id, System.Action play  = null)
    {
        // No grid, an empty grid or another id does nothing; on a match the item is taken before
        // the callback runs.
        if (UIGameManager.Instance.currentItemGrid != null && UIGameManager.Instance.currentItemGrid.GetItem() != null && UIGameManager.Instance.currentItemGrid.GetItem().id == id)
        {
            TakeAway();
            if (play != null)
            {
                play();
                play = null;
            }
            return;
        }
        
    }
    /// <summary>
    /// 可重复使用道具
    /// </summary>
    public void ConstainIdRepeat(int id, System.Action play  = null)
    {
        if (UIGameManager.Instance.currentItemGrid != null && UIGameManager.Instance.currentItemGrid.GetItem() != null && UIGameManager.Instance.currentItemGrid.GetItem().id == id)
        {
            tempProp = UIGameManager.Instance.currentItemGrid.GetProp();
            if (play != null)
            {
                play();
                play = null;
            }
            return;
        }
    }
    /// <summary>
    /// 使用道具就游戏结束
    /// </summary>
    public void ConstainIdOver(int id, System.Action play = null)
    {
        if (UIGameManager.Instance.currentItemGrid != null && UIGameManager.Instance.currentItemGrid.GetItem() != null && UIGameManager.Instance.currentItemGrid.GetItem().id == id)
        {
            TakeAway();
            // isGameStart is cleared before the callback, so the callback already runs with the
            // game stopped.
            UIGameManager.Instance.isGameStart = false;
            if (play != null)
            {
                play();
                play = null;
            }
            return;
        }
        
    }
    /// <summary>
    /// 决定点击了
    /// </summary>
    public void EnterAction()
    {
        // Only one pending action is held at a time: this prop's PlayAction replaces any earlier
        // one, and enterId records which object set it.
        UIGameManager.Instance.enterAction = null;
        UIGameManager.Instance.enterAction = PlayAction;
        UIGameManager.Instance.enterId = gameObject.GetInstanceID();
    }
    /// <summary>
    /// 小物品动画
    /// </summary>
    public virtual void PlayAction()
    {
    }
    /// <summary>
    /// 游戏结束
    /// </summary>
    public void GameOver(string name = null)
    {
        UIGameManager.Instance.GameOver(name);
    }
    /// <summary>
    /// 游戏通关
    /// </summary>
    public void GameCompelete(string name = null)
    {
        UIGameManager.Instance.GameCompelete(name);
    }
    /// <summary>
    /// 关闭图片
    /// </summary>
    public void CloseImage(GameObject obj)
    {
        UIGameManager.Instance.CloseImage(obj.GetComponent<CanvasGroup>());
    }
    /// <summary>
    /// 开启图片
    /// </summary>
    public void OpenImage(GameObject obj)
    {
        UIGameManager.Instance.OpenImage(obj.GetComponent<CanvasGroup>());
    }
    /// <summary>
    /// 开启点击
    /// </summary>
    public void OpenImageRaycast(GameObject obj)
    {
        UIGameManager.Instance.OpenImageRaycast(obj);
    }
    protected IEnumerator Delety(float timer,System.Action play)
    {
        // Runs on this component, so Unity stops it if the object is deactivated or destroyed
        // before timer seconds pass.
        yield return new WaitForSeconds(timer);
        play?.Invoke();
    }
    /// <summary>
    /// 开启延迟
    /// </summary>
    protected void StartDelety(float timer,System.Action play)
    {
        StartCoroutine(Delety(timer,play));
    }
    /// <summary>
    /// 关闭点击
    /// </summary>
    public void CloseImageRaycast(GameObject obj)
    {
        UIGameManager.Instance.CloseImageRaycast(obj);
    }
    /// <summary>
    /// 渐变出来
    /// </summary>
    public void FadeOpen(string name, System.Action action = null,float timer = 1f)
    {
        // The Image's alpha before the call becomes the fade target; the color is set to
        // Constant.alpha before the object is opened and then fades from there.
        var temp = GetObj(name).GetComponent<Image>().color.a;
        GetObj(name).GetComponent<Image>().color = Constant.alpha;
        OpenObj(name);
        GetObj(name).GetComponent<Image>().DOFade(temp, timer).OnComplete(()=>
        { 
            action?.Invoke();
        });
    }
    public void FadeOpen(GameObject obj, System.Action action = null,float timer = 1f)
    {
        // Alpha as set before the call becomes the target, e.g. an alpha of 1 makes the group fade
        // from 0 to 1 over timer seconds.
        var temp = obj.GetComponent<CanvasGroup>().alpha;
        obj.GetComponent<CanvasGroup>().alpha = 0;
        obj.SetActive(true);
        obj.GetComponent<CanvasGroup>().DOFade(temp, timer).OnComplete(()=>
        { 
            action?.Invoke();
        });
    }
    /// <summary>
    /// 渐变消失
    /// </summary>
    public void FadeClose(string name, System.Action action = null,float timer = 1f,bool isHide = true)
    {
        // A null or empty name skips the fade entirely, so the action never runs.
        if (!string.IsNullOrEmpty(name))
            GetObj(name).GetComponent<Image>().DOFade(0, timer).OnComplete(()=>
            { 
                action?.Invoke();
                if (isHide)
                    CloseObj(name);
            });
    }
    public void FadeClose(GameObject obj, System.Action action = null, float timer = 1f,bool isHide = true)
    {
        // The action runs before the object is hidden, and alpha stays at 0 afterwards.
        obj.GetComponent<CanvasGroup>().DOFade(0, timer).OnComplete(()=>
        { 
            action?.Invoke();
            if (isHide)
                obj.SetActive(false);
        });
    }

    public float GetAnimatorTimer(float timer, float startPos, float endPos, float offset)
    {
        // Scales a duration by distance measured in units of offset, e.g. timer 0.5, start 0, end
        // 300 and offset 100 give 0.5 * 3 = 1.5 seconds.
        return timer * Mathf.Abs((startPos - endPos) / Mathf.Abs(offset));
    }
    
}
