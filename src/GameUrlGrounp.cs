/*
 * A ScriptableObject asset that holds a serialized list of GameUrl entries.
 */
using UnityEngine;

using System.Collections.Generic;

public class GameUrlGrounp : ScriptableObject
{
    [SerializeField]public List<GameUrl> games;
}
