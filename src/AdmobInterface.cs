/*
 * Singleton front end that game code calls for ads. It forwards banner, interstitial and reward
 * video requests to the assigned AdTest4399 component. Awake keeps the first instance across scene
 * loads and destroys later copies. Interstitials are rate-limited by a counter, and completion and
 * failure handlers for reward videos can be registered and kept on the instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class AdmobInterface : MonoBehaviour
{
    public static AdmobInterface instance;
    /// <summary>
    /// Must be assigned in the inspector; every ad method uses it without a null check.
    /// </summary>
    public AdTest4399 adTest4399;
    public enum BannerPosition
    {
        ABSOLUTE,
        TOP_LEFT,
        TOP_CENTER,
        TOP_RIGHT,
        MIDDLE_LEFT,
        MIDDLE_CENTER,
        MIDDLE_RIGHT,
        BOTTOM_LEFT,
        BOTTOM_CENTER,
        BOTTOM_RIGHT
    }
    public BannerPosition bannerPosition;
    public bool IsBannerAvailable;

    [Header("Action")]
    public bool IsRewardVideoAvailable = true;
    [HideInInspector]
    public System.Action OnCompletedRewardVideo;
    [HideInInspector]
    public System.Action OnFailedRewardVideo;
    [HideInInspector]
    public System.Action OnCompletedFullScreen;



    public bool IsVideoAdsAvailable = true;
    public bool IsFullScreenAvailable = true;

    public int AdOnVideo = 0;
    /// <summary>
    /// Counts ShowInterstitialIE calls since the last interstitial was shown.
    /// </summary>
    public int AdOnFial = 0;
    private bool IsRemoveAds = false;
    private Coroutine maskCoroutine;

    private GameObject loadingMask;
    private bool isFinished = false;
    public GameObject LoadingMask
    {
        get
        {
            return loadingMask;
        }
    }
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
            Destroy(transform.gameObject);
    }
    /// <summary>
    /// Replaces any earlier handlers rather than adding to them.
    /// </summary>
    public void RegisterEvent(System.Action OnCompleted, System.Action OnFailed)
    {
        OnCompletedRewardVideo = null;
        OnFailedRewardVideo = null;
        OnCompletedRewardVideo = OnCompleted;
        OnFailedRewardVideo = OnFailed;

    }
    public void RegisterEventFullScreen(System.Action OnCompleted, System.Action OnFailed)
    {
        // Only the completion handler is stored; the second argument is not kept.
        OnCompletedFullScreen = OnCompleted;
    }
    public void ShowInterstitialIE()
    {
        // Starting from 0, calls one to five only count up to 5, and the sixth shows an
        // interstitial and resets the count, so one ad appears per six calls.
        if (AdOnFial >= 5)
        {
            adTest4399.Show_Interstitial();
            AdOnFial = 0;
        }
        else { AdOnFial += 1; }
    }
    public void ShowBanner()
    {
        adTest4399.Show_Banner();
    }
    public void RemoveBanner()
    {

        adTest4399.Hid_Banner();
    }
    public void ShowRect()
    {
        RemoveBanner();
        ShowBanner();
    }
    public void HideRect()
    {
        RemoveBanner();
        ShowBanner();
    }
    public void ShowRewardVideo(Action backCall)
    {
        // The callback goes to AdTest4399, which keeps only the most recent one.
        adTest4399.Show_Incentive_video(backCall);
    }
    private IEnumerator ShowMask()
    {
        yield return new WaitForSeconds(4f);
    }
    private void onRewardedVideoEvent(string eventName, string msg)
    {
    }
}
