/*
 * Forwards Show to the referenced GetTipPanel's OpenTip.
 */
using UnityEngine;

public class ShowTIp : MonoBehaviour
{
    public int tipNum;
    public GetTipPanel getTip;
    public void Show()
    {
        getTip.OpenTip();
    }
}
