/*
 * Singleton registry that finds an audio clip by sound type in an Inspector-filled list.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundRegister : Singleton<SoundRegister> {

    [SerializeField]
    public List<SoundData> soundList;
    /// <summary>
    /// Linear scan returns the first match, so later duplicates are ignored; null when none match.
    /// </summary>
    public AudioClip GetClip (SoundType soundType) {
        foreach (var item in soundList) {
            if (item.soundType == soundType) {
                return item.audioClip;
            }
        }
        return null;
    }
}
