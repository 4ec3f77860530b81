/*
 * Holds the objects of one level scene and lets other scripts find, show or hide them by name.
 * Start applies per-level setup based on UIGameManager.currentLevel: looping music for level 12,
 * extra objects for levels 16 and 18, and a counter reset to 0 at level 25.
 */
using UnityEngine;
using DG.Tweening;
public class Scene : MonoBehaviour
{
    public LevelType levelType;
    public GameObject bg;

    [SerializeField]
    GameObject[] playerArray;
    public GameObject[] gameObjects;
    public Vector3[] movePos;
    public int num;
    public Tweener currentTweener1;
    public Tweener currentTweener2;
    void Start()
    {
        if (Singleton<UIGameManager>.Instance.currentLevel == 12)
        {
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayBgm(SoundType.KongBu,true);
            }
         
        }
        if(Singleton<UIGameManager>.Instance.currentLevel== 16)
        {
            // The named objects must be in gameObjects, because GetObj returns null for an unknown
            // name.
            GetObj("QiFei").SetActive(true);
        }
        if (Singleton<UIGameManager>.Instance.currentLevel == 18)
        {
            GetObj("CloderL").SetActive(true);
            GetObj("CloderR").SetActive(true);
            GetObj("CloderL2").SetActive(true);
        }
        if(Singleton<UIGameManager>.Instance.currentLevel == 25)
        {
           Singleton<UIGameManager>.Instance.currentLevel = 0;
        }
    }

    /// <summary>
    /// Fills in two default move positions only when none were set in the inspector. They are the
    /// centre and three quarters of a 1920 width to the left, which is -1440.
    /// </summary>
    public void Init()
    {
        if (movePos.Length == 0)
        {
            movePos = new Vector3[2];
            movePos[0] = new Vector3(0, 0, 0);
            movePos[1] = new Vector3(-1920*0.75f, 0, 0);
        }
    }

    public GameObject GetBg()
    {
        return bg;
    }

    public void Close(GameObject gameObj)
    {
        gameObj.SetActive(false);
    }

    /// <summary>
    /// Deactivates any player objects that are still active, skipping empty slots.
    /// </summary>
    public void HidePlayer()
    {
        if (playerArray.Length == 0)
        {
            return;
        }
        foreach (GameObject g in playerArray)
        {
            if (g != null)
            {
                if (g.activeSelf)
                {
                    g.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Searches gameObjects linearly by name, skipping empty slots. It returns the first match, or
    /// null when no name matches.
    /// </summary>
    public GameObject GetObj(string name)
    {
        foreach(GameObject game in gameObjects)
        {
            if (game == null)
                continue;
            if(game.name == name)
            {
                return game;
            }
        }
        return null;
    }

    /// <summary>
    /// The name must exist in gameObjects, because SetActive is called on the lookup result
    /// directly.
    /// </summary>
    public void CloseObj(string name)
    {
        GetObj(name).SetActive(false);
    }

    public void OpenObj(string name)
    {
        GetObj(name).SetActive(true);
    }

    public void OpenObj(GameObject obj)
    {
        obj.SetActive(true);
    }
}
