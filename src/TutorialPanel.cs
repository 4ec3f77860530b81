/*
 * Plays a scripted tutorial each time the panel is enabled. Child objects are looked up by name in
 * gameObjects. OnEnable resets them to their starting state and restarts the coroutine. On fixed
 * delays the coroutine fades in localized text, flashes Quan and moves Hand with DOTween in three
 * steps: tapping JianDao into the item pack, selecting Item, then dragging it onto beer. The last
 * tween reveals EnterBtn, whose handler saves the tutorial key and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TutorialPanel : MonoBehaviour {

    public GameObject[] gameObjects;
    public Text text;

    /// <summary>
    /// Linear search by object name; it returns null when no entry matches, so every name used
    /// below must exist in the array or the chained SetActive gets a null reference.
    /// </summary>
    public GameObject GetGameObject (string name) {
        foreach (var item in gameObjects) {
            if (item.name == name) {
                return item;
            }
        }
        return null;
    }

    public void OnEnable () {
        GetGameObject ("badBeer").SetActive (false);
        GetGameObject ("EnterBtn").SetActive (false);
        GetGameObject ("beer").SetActive (true);
        GetGameObject ("JianDao").SetActive (true);
        GetGameObject ("Item").SetActive (true);
        GetGameObject ("HandItem").SetActive (false);
        // Stopping by the same string name first keeps a re-enable from running two copies at
        // once, and StopCoroutine(string) only finds coroutines that were started by name.
        StopCoroutine ("StartTuTorialPanel");
        StartCoroutine ("StartTuTorialPanel");
        text.gameObject.SetActive (false);
    }

    IEnumerator StartTuTorialPanel () {
        yield return new WaitForSeconds (0.5f);
        GetGameObject ("bg").SetActive (true);
        yield return new WaitForSeconds (1);
        text.text = Singleton<LocalizationManager>.Instance.GetValue ("游戏介绍");
        text.color = new Color (1, 1, 1, 0);
        text.gameObject.SetActive (true);
        // The fade and the one-second wait after it have the same length, so this callback and the
        // Quan hide below fall at almost the same moment.
        text.DOFade (1, 1).OnComplete (() => {
            text.text = Singleton<LocalizationManager>.Instance.GetValue ("点击特别的物品");
            GetGameObject ("Quan").SetActive (true);
        });

        yield return new WaitForSeconds (1);
        GetGameObject ("Quan").SetActive (false);

        yield return new WaitForSeconds (.5f);
        GetGameObject ("Quan").SetActive (true);
        yield return new WaitForSeconds (0.5f);
        GetGameObject ("Quan").SetActive (false);
        // Hand is placed at position1 before it is shown, so it never appears where the last run
        // left it.
        GetGameObject ("Hand").transform.position = GetGameObject ("position1").transform.position;
        GetGameObject ("Hand").SetActive (true);
        GetGameObject ("Hand").transform.DOMove (GetGameObject ("JianDao").transform.position, 2, false)
            .OnComplete (() => {
                GetGameObject ("JianDao").SetActive (false);
                GetGameObject ("Hand").SetActive (false);
                GetGameObject ("itemPack").SetActive (true);
            });

        // The 3.2-second wait outlasts the 2-second move, so JianDao has been hidden and the pack
        // shown before the next step begins.
        yield return new WaitForSeconds (3.2f);
        text.text = Singleton<LocalizationManager>.Instance.GetValue ("选中道具栏中道具");
        GetGameObject ("Hand").SetActive (true);
        GetGameObject ("Hand").transform.position = GetGameObject ("position2").transform.position;
        GetGameObject ("Hand").transform.DOMove (GetGameObject ("Item").transform.position, 2, false)
            .OnComplete (() => {
                GetGameObject ("Item").SetActive (false);
                GetGameObject ("HandItem").SetActive (true);
            });
        yield return new WaitForSeconds (3.2f);
        text.text = Singleton<LocalizationManager>.Instance.GetValue ("将道具拖到场景中的物品中");

        // Hand is not repositioned here; the move starts where the previous tween left it, over
        // Item.
        GetGameObject ("Hand").transform.DOMove (GetGameObject ("beer").transform.position, 2, false)
            .OnComplete (() => {
                GetGameObject ("beer").SetActive (false);
                GetGameObject ("badBeer").SetActive (true);
                GetGameObject ("Hand").SetActive (false);
                GetGameObject ("EnterBtn").SetActive (true);
                GetGameObject ("itemPack").SetActive (false);
            });

    }

    public void OnEnterBtn () {
        // The value itself is irrelevant: UIGameManager only checks whether QBTutorial exists to
        // decide that the tutorial is done.
        PlayerPrefs.SetInt ("QBTutorial", 0);
        this.gameObject.SetActive (false);

    }
}
