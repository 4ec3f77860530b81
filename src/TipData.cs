/*
 * Serializable tip record: id, level, tip text, strategy text, image name and sprite.
 */
using UnityEngine;

[System.Serializable]
public class TipData {
    //道具ID
    public int id;

    //关卡中提示数目
    public int Level;
    public string tip;

    //提示策略
    public string strategy;
    //提示图片名称
    public string strategyImageName;
    //提示图片
    public Sprite sprite;
}
