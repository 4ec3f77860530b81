/*
 * Serializable quiz data. Each QuestionData holds a level, the question text, its images and the
 * answer string, and QuestionGrounp stores the array as an asset.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class QuestionData
{
    public int level; //等级
    public string question;//问题
    public List<Sprite> sprites;//问题图片
    public string answer;
}
[System.Serializable]
public class QuestionGrounp : ScriptableObject
{
    [SerializeField]
    public QuestionData[] questionDatas;

}
