/*
 * Scene animations that other scripts or UI events start once the game has begun. Move tweens
 * moveTransform to pos at a constant speed and, on arrival, shows and hides objects and switches
 * image raycasts through UIGameManager. Fade fades pos's Image to transparent and then deactivates
 * it. timer is the duration in seconds for both.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class SimpleAnimation : MonoBehaviour
{
    public Transform pos;
    public float timer;
    public GameObject[] showItems;
    public GameObject[] hideItems;
    public GameObject[] hideItemRay;
    public GameObject[] showItemRay;
    public Transform moveTransform;

    public void Move()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        // A zero or negative duration is replaced by one second, and the field keeps that new
        // value.
        if (timer <= 0)
        {
            timer = 1;
        }
        moveTransform.DOMove(pos.position, timer).SetEase(Ease.Linear).OnComplete(() =>
        {
            // On arrival the steps run as show, enable raycasts, disable raycasts, then hide. An
            // object listed in both showItems and hideItems therefore ends up hidden.
            if (showItems.Length != 0)
            {
                foreach (GameObject game in showItems)
                {
                    game.SetActive(true);
                }
            }
            if (showItemRay.Length != 0)
            {
                foreach (GameObject game in showItemRay)
                {
                    Singleton<UIGameManager>.Instance.OpenImageRaycast(game);
                }
            }
            if (hideItemRay.Length != 0)
            {
                foreach (GameObject game in hideItemRay)
                {
                    Singleton<UIGameManager>.Instance.CloseImageRaycast(game);
                }
            }
            if (hideItems.Length != 0)
            {
                foreach (GameObject game in hideItems)
                {
                    game.SetActive(false);
                }
            }
        });
    }
    public void Fade()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (timer <= 0)
        {
            timer = 1;
        }
        // pos must carry an Image, and it is deactivated only after the fade finishes.
        pos.GetComponent<Image>().DOFade(0, timer).SetEase(Ease.Linear).OnComplete(() =>
        {
            pos.gameObject.SetActive(false);
        });
    }
}
