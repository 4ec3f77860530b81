/*
 * Before the first scene loads, switches to the scene named Init whenever play starts from any
 * other scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Helper
{
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void LoadScene()
    {
        if (SceneManager.GetActiveScene().name != "Init")
            SceneManager.LoadScene("Init");
    }
}
