/*
 * Asset listing item groups, each its own asset of item records.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class ItemDataAll : ScriptableObject {

    [SerializeField]
    public List<ItemGrounp> itemDataAll;
}
