/*
 * Serializable record that pairs a name with a sprite.
 */
using UnityEngine;

[System.Serializable]
public class PeopleData {
    public string name;
    public Sprite sprite;
}
