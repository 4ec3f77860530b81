/*
 * Shows a waiting overlay during a purchase and hides it on success, on failure or after a fixed
 * delay. A completed purchase also saves AdsAndTip as 1.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class IAPManager : MonoBehaviour
{
    public GameObject wait;

    public void ShowWait()
    {

        wait.SetActive(true);

        // Invoke hides the overlay after 5 seconds even if no purchase callback arrives.
        Invoke("HideWait", 5);
    }

    public void HideWait()
    {
        wait.SetActive(false);
    }

    public void OnPuchaseComplete1(Product product)
    {

        HideWait();
        PlayerPrefs.SetInt("AdsAndTip", 1);



    }

    public void OnPuchaseFail(Product product, PurchaseFailureReason reason)
    {

        HideWait();
    }
}
