/*
 * A serializable name, url and Sprite record that can be edited in Unity's inspector.
 */
using UnityEngine;

[System.Serializable]
public class GameUrl
{
	public string name;
    public string url;
    public Sprite sprite;

}
