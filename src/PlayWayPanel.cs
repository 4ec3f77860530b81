/*
 * Closes the panel by deactivating its own game object.
 */
using UnityEngine;

public class PlayWayPanel : MonoBehaviour
{
    public void Close()
    {
        gameObject.SetActive(false);
    }
    
}
