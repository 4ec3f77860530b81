/*
 * Serializable data for merge recipes. Each MergeItemData lists the ids that combine (idGrounp)
 * and the id they produce, and MergeItemGrounp stores the recipe list as an asset.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UniRx;

[System.Serializable]
public class MergeItemData
{
    [SerializeField]
    public int[] idGrounp; //并易素材
    public int mergeId; //合成后物体
}
[System.Serializable]
public class MergeItemGrounp : ScriptableObject
{
    [SerializeField]
    public MergeItemData[] mergeItemDatas;

}
