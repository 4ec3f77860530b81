/*
 * Code pad. OnNumber appends a digit and CheckPassword rechecks the whole buffer against
 * rightPassward. Each matching digit d lights its button by swapping CloseNumberObj[d-1] for
 * OpenNumberObj[d-1], and any mismatch resets everything through HideAll.
 */
using UnityEngine;

/// <summary>
/// 密码盘
/// </summary>
public class MiMaPanel:BaseProp
{

    private string passward = "";
    private string rightPassward = "13746258";

    public GameObject[] CloseNumberObj;

    public GameObject[] OpenNumberObj;

    public void OnNumber(string num){
        passward += num;
        CheckPassword();
    }

    private void CheckPassword(){
        
        // Example: keys 1, 3, 5. Positions 0 and 1 match, so buttons 1 and 3 are lit. '5' differs
        // from '7' at index 2, so HideAll empties the buffer and unlights every button.
        for (int i = 0; i < passward.Length; i++)
        {
            if(rightPassward[i] == passward[i])
            {
                // The activeSelf check lets earlier, already-lit digits be rechecked on every
                // keypress without changing them again.
                if(CloseNumberObj[int.Parse(passward[i].ToString())-1].activeSelf){
                    CloseNumberObj[int.Parse(passward[i].ToString())-1].SetActive(false);
                    OpenNumberObj[int.Parse(passward[i].ToString())-1].SetActive(true);
                }
                    
            }
            else
            {
                HideAll();
                break;
            }
        }

        // On a full match GaiZi is closed, Dian is opened and the panel deactivates itself; the
        // buffer is not reset on this path.
        if(passward.Length==rightPassward.Length && rightPassward.Equals(passward)){
            //密码正确
            CloseObj("GaiZi");
            OpenObj("Dian");
            this.gameObject.SetActive(false);
        }
    }

    public void HideAll()
    {
        for (int i = 0; i < CloseNumberObj.Length; i++)
        {
            if(!CloseNumberObj[i].activeSelf)
                CloseNumberObj[i].SetActive(true);
        }
        for (int i = 0; i < OpenNumberObj.Length; i++)
        {
            if(OpenNumberObj[i].activeSelf)
                OpenNumberObj[i].SetActive(false);
        }
        passward = "";
    }

    /// <summary>
    /// Resetting before hiding means the panel reopens with an empty buffer and unlit buttons.
    /// </summary>
    public void HidePanel(){
        HideAll();
        gameObject.SetActive(false);
    }

}
