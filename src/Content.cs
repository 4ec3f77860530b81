/*
 * Forwards ChangeLevel to every Level in levels, and QiaoAni only when contentNum equals
 * GameManager's multiple.
 */
using UnityEngine;

public class Content : MonoBehaviour
{
    public Level[] levels;
    public int contentNum;

    public void ChangeLevel()
    {
        foreach (var level in levels)
		{
            level.ChangeLevel();
        }
    }

    public void PlayAni()
    {
        if (contentNum == Singleton<GameManager>.Instance.multiple)
        {
            foreach (var level in levels)
            {
                level.QiaoAni();
            }
        }
    }
}
