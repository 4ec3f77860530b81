/*
 * Asset holding an ordered list of sprites filled in the Inspector.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class LevelIconGrounp : ScriptableObject {

    [SerializeField]
    public List<Sprite> levelIconGrounp;
}
