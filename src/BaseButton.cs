/*
 * Base for menu buttons: loads a scene by name and leaves OnClick empty for subclasses to
 * override.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class BaseButton : MonoBehaviour
{
    public virtual void OnEnterSence(string senceName)
    {
        SceneManager.LoadScene(senceName);
    }
    public virtual void OnClick()
    {
        
    }
}
