/*
 * Plays an intro each time the panel is enabled, switching named child objects on and off and
 * moving two of them with DOTween. When the teacher's run finishes, it saves "First" = 1 in
 * PlayerPrefs and resets the game UI through UIGameManager. All objects are found by name in
 * gameObjects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FirstPanel : MonoBehaviour
{
    public GameObject[] gameObjects;
    void OnEnable()
	{
        StartCoroutine(Delety());
	}
	/// <summary>
	/// Timeline after enable: at 1 s the turn plays; at 2 s XiaoHuang starts a 1.5 s run; at 2.5 s
	/// the teacher starts a 3 s run to the same end point. The flag is therefore saved about 5.5 s
	/// in.
	/// </summary>
	private IEnumerator Delety()
	{
        yield return new WaitForSeconds(1f);
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangTurn");
        yield return new WaitForSeconds(1f);
        CloseObj("XiaoHuangTurn");
        OpenObj("XiaoHuangRun");
        GetObj("XiaoHuangRun").transform.DOMove(GetObj("XiaoHuangRunEnd").transform.position, 1.5f).OnComplete(()=> { CloseObj("XiaoHuangRun"); });
        yield return new WaitForSeconds(.5f);

        CloseObj("Teacher");
        OpenObj("TeacherRun");
        GetObj("TeacherRun").transform.DOMove(GetObj("XiaoHuangRunEnd").transform.position, 3f).OnComplete(() => {
            CloseObj("TeacherRun");
            PlayerPrefs.SetInt("First", 1);
            Singleton<UIGameManager>.Instance.Reset();
        });
        
    }
    public GameObject GetObj(string name)
	{
        // Linear search that returns the first non-null entry with that name, or null. CloseObj
        // and OpenObj use the result directly, so every name passed to them must exist in
        // gameObjects.
        foreach(var obj in gameObjects)
		{
            if (obj != null)
            {
                if (obj.name == name)
                {
                    return obj;
                }
            } 
		}
        return null;
	}
    public void CloseObj(string name)
    {
        GetObj(name).SetActive(false);
    }
    public void OpenObj(string name)
    {
        GetObj(name).SetActive(true);
    }
}
