/*
 * Base of the managers: keeps the first live instance of T in Instance. A later duplicate (the Init
 * scene loaded again) destroys its own GameObject; an instance destroyed with its scene counts as
 * gone, so the next scene's one takes its place.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance;

    protected virtual void Awake()
    {
        if (Instance == null)
        {
            Instance = this as T;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }
}
