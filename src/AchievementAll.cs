/*
 * Asset holding the list of achievement groups, each itself an asset.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class AchievementAll : ScriptableObject {

    [SerializeField]
    public List<AchievementGrounp> achievement;
}
