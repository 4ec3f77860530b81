/*
 * Asset holding a list of text assets filled in the Inspector.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class LanguageData : ScriptableObject {

    [SerializeField]
    public List<TextAsset> textAssets;
}
