/*
 * Serializable record that maps one sound type to its audio clip.
 */
using UnityEngine;

[System.Serializable]
public class SoundData {
    [SerializeField]
    public SoundType soundType;
    //声效
    public AudioClip audioClip;
}
