/*
 * Serializable record for one item: id, name, image name and sprite.
 */
using UnityEngine;

[System.Serializable]
public class ItemData {
    //道具ID
    public int id;
    //道具名称
    public string itemName;

    public string itemImageName;
    //道具图片
    public Sprite sprite;
}
