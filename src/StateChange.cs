using UnityEngine;
public class StateChange : BaseProp {
    public GameObject showItem1;
    public GameObject showItem2;
    bool state;

    public void Change () {
        if (!Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }
        showItem1.SetActive (false);
        showItem2.SetActive (true);
    }
}
