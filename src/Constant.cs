/*****************************************************
文件名称  :Constant
功能描述  : 常量
*****************************************************/
using UnityEngine;

/// <summary>
/// Holds keys and names shared across scripts: PlayerPrefs keys, scene names passed to
/// SceneManager.LoadScene, and tags. The code that writes a stored value and the code that reads it
/// must use the same constant. Changing a value leaves data saved under the old key unread.
/// </summary>
public class Constant
{
    public const string InteractionTag = "Interaction";
    public const string NormalItem = "NormalItem";
    public const string MergeItem = "MergeItem";

    public const string First = "First";
    public const string getAchievementNum = "GetAchievementNum";
    public const string OpenPanel = "OpenPanel";
    public const string StartPanel = "StartPanel";
    public const string ChoicePanel = "ChoicePanel";
    public const string StartGameScene = "StartGame";
    public const string EscapeClassScene = "EscapeClass";
    public const string currentLevel = "QBCurrentLevel";
    /// <summary>
    /// ConfigPanel stores MaxLevel + 1, that is 25, as the current level before it loads the escape
    /// scene.
    /// </summary>
    public const int MaxLevel = 24;
    public const string Bgm = "Bgm";
    public const string Effect = "Effect";

    /// <summary>
    /// 各种语言缩写
    /// </summary>
    public const string Language = "Language";
    /// <summary>简体中文语言缩写</summary>
    public const string ChineseS = "CN";
    /// <summary>繁体中文语言缩写</summary>
    public const string ChineseT = "CT";
    public const string English = "EN";
    public const string Japanese = "JP";
    public const string Korea = "KR";
    /// <summary>
    /// White with zero alpha. It is static but not readonly, so an assignment anywhere changes it
    /// for every user.
    /// </summary>
    public static Color alpha = new Color(1, 1, 1, 0);
    /// <summary>新手引导字段</summary>
    public const string Tutorial = "QBTutorial";
    public const string StartAni = "StartAni";

    public const string Complete = "QBComplete";
    /// <summary>当前最大进度值</summary>
    public const string currentMaxLevel = "QBcurrentMaxLevel";

    // 素材文件夹
    public const string AdsAndTip = "AdsAndTip";
}
