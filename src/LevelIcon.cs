/*
 * Asset pairing a level number with an integer kept in its sprite field.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LevelIcon : ScriptableObject {
    public int level;
    public int sprite;
}
