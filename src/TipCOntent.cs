/*
 * UI component whose only behaviour is replacing the content of its Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipCOntent : MonoBehaviour {
    public Text text;
    void Start () {

    }

    void Update () {

    }

    public void ChangeText (string content) {
        text.text = content;
    }
}
