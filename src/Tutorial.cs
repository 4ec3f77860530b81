/*
 * Shows a tutorial one panel at a time. OnEnable shows the panel for the current step, and Next
 * hides it and shows the following one. Reaching the second panel starts a looping hand animation
 * that runs until StopMove. Action ends the game through UIGameManager, but only while isGameStart
 * is true, and it clears that flag first.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class Tutorial : Singleton<Tutorial>
{
    public GameObject[] steps;
    public GameObject hand;
    public Transform end1;
    public Transform end2;

    private Tweener tweener1;
    private Tweener tweener2;

    private Vector3 startPos;

    /// <summary>
    /// One-based step index, so steps[num - 1] is the visible panel. It is not reset when the
    /// object is disabled.
    /// </summary>
    int num = 1;
    void Start()
    {
        startPos = hand.transform.position;
    }


    public void HideStep()
    {
        for (int i = 0; i < steps.Length; i++)
        {
            steps[i].SetActive(false);
        }
    }

    private void OnEnable()
    {
        HideStep();
        steps[num - 1].SetActive(true);
    }

    public void Next()
    {
        steps[num - 1].SetActive(false);
        num++;
        steps[num - 1].SetActive(true);
        if (num == 2)
        {
            // The coroutine is started by name so that StopMove's StopCoroutine("HandMove") can
            // stop it.
            StartCoroutine("HandMove",end1);
        }
    }

    public void HidePanel()
    {
        gameObject.SetActive(false);
    }

    public void StopMove()
    {
        StopCoroutine("HandMove");
        hand.SetActive(false);

    }

    IEnumerator HandMove(Transform trans)
    {
        while (true)
        {
            hand.transform.position = startPos;
            hand.SetActive(true);
            tweener1 = hand.transform.DOMove(trans.position, 1).SetDelay(0.5f).OnComplete(() => { hand.SetActive(false); });
            // Each cycle lasts 2 seconds: a 0.5 s delay plus a 1 s move, then the hand stays
            // hidden for 0.5 s before it restarts.
            yield return new WaitForSeconds(2);
        }
    }

    public void Action()
    {
        if (UIGameManager.Instance.isGameStart == false)
        {
            return;
        }
        UIGameManager.Instance.isGameStart = false;

        UIGameManager.Instance.GameCompelete(null);
    }
}
