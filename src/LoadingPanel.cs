/*
 * Keeps the loading panel up for two seconds, then has UIGameManager load the level and hides the
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadingPanel : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(Loading());
    }

    IEnumerator Loading()
    {
        yield return new WaitForSeconds(2);

        Singleton<UIGameManager>.Instance.LoadLevel();
        gameObject.SetActive(false);
    }
}
