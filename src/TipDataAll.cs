/*
 * Asset listing tip groups, each its own asset of tip records.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class TipDataAll : ScriptableObject {

    [SerializeField]
    public List<TipDataGrounp> tipDataAll;
}
