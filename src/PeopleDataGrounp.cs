/*
 * Asset holding a list of name-and-sprite records filled in the Inspector.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PeopleDataGrounp : ScriptableObject {
    [SerializeField]
    public List<PeopleData> peoplesList;
}
