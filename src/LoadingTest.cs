/*
 * Loads the other of the two game scenes on top of the current one. From "StartGame" it adds
 * "EscapeClass"; from any other scene it adds "StartGame".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingTest : MonoBehaviour
{
    private AsyncOperation async;
    void Start()
	{
        StartCoroutine(Load());
	}
    private IEnumerator Load()
	{
        // Waits one frame before choosing the scene and starting the load.
        yield return 0;
        if(SceneManager.GetActiveScene().name == "StartGame")
		{
			// Additive mode keeps the current scene loaded alongside the new one.
			async = SceneManager.LoadSceneAsync("EscapeClass", LoadSceneMode.Additive);
		}
		else
		{
            async = SceneManager.LoadSceneAsync("StartGame", LoadSceneMode.Additive);
        }   
    }
}
