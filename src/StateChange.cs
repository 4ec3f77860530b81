/*
 * Prop that hides its first object and shows its second, but only while the game is running.
 */
using UnityEngine;
public class StateChange : BaseProp {
    public GameObject showItem1;
    public GameObject showItem2;
    bool state;

    public void Change () {
        if (!Singleton<UIGameManager>.Instance.isGameStart) {
            return;
        }
        showItem1.SetActive (false);
        showItem2.SetActive (true);
    }
}
