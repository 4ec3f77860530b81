/*
 * The game's bridge to the GDT ad SDK's Java side (com.rentador.gdtads.GDTAdsMgr). It hands the
 * SDK the callback proxies and is their listener: it remembers what is loaded, runs the reward
 * callback when a video completes, and loads a new video or interstitial once one closes.
 */
using System;
using UnityEngine;

/// <summary>
/// Bridges the game to an Android ad SDK reached through one Java class. The static Load and Show
/// methods call into it, and the SDK reports back through callback objects built around the single
/// listener instance. Those callbacks only change the static ready flags and the stored reward
/// action. The reward and interstitial Show calls do nothing until the matching Ready callback has
/// arrived, and they clear the flag before showing. Their Closed callbacks start loading the next
/// ad.
/// </summary>
public class GDTAdsMgr : IGDTAdsMgrCallback, INativeExpressCallback, IRewardVideoCallback, IUnifiedInterstitialCallback
{
    private static readonly GDTAdsMgr listener = new GDTAdsMgr();
    private static readonly AndroidJavaClass sdk = new AndroidJavaClass("com.rentador.gdtads.GDTAdsMgr");

    private static bool rewardReady;
    private static bool interstitialReady;
    /// <summary>
    /// One flag per native slot, indexed 0 and 1 as the SDK's callbacks pass them.
    /// </summary>
    private static bool[] nativeReady = new bool[2];
    private static Action rewardBack;

    public static void InitSdk()
    {
        sdk.CallStatic("Init", AndroidSDKUtility.SDK.activity, new GDTAndroidMgrCallback(listener));
    }

    //两个原生广告位在屏幕上的区域
    public static void LoadNativeExpress(RectTransform rect1, RectTransform rect2, Camera camera)
    {
        sdk.CallStatic("LoadNativeExpress", ScreenRect(rect1, camera), ScreenRect(rect2, camera), new NativeExpressCallback(listener));
    }

    private static int[] ScreenRect(RectTransform rect, Camera camera)
    {
        Vector3[] corners = new Vector3[4];
        rect.GetWorldCorners(corners);
        Vector3 min = camera.WorldToScreenPoint(corners[0]);
        Vector3 max = camera.WorldToScreenPoint(corners[2]);
        // Corners 0 and 2 are bottom-left and top-right. Unity screen points grow upward, so the
        // second value measures the top edge from the screen's top. For example, min (100, 200)
        // and max (500, 600) on a 1920-high screen give {100, 1320, 400, 400}.
        return new int[] { (int)min.x, Screen.height - (int)max.y, (int)(max.x - min.x), (int)(max.y - min.y) };
    }

    public static void LoadRewardVideo()
    {
        sdk.CallStatic("LoadRewardVideo", new RewardVideoCallback(listener));
    }

    public static void LoadUnifiedInterstitial()
    {
        sdk.CallStatic("LoadUnifiedInterstitial", new UnifiedInterstitialback(listener));
    }

    public static void ShowRewardVideo(Action back)
    {
        if (!rewardReady)
        {
            return;
        }
        // A second call before the next Ready returns without showing and without replacing the
        // stored callback.
        rewardReady = false;
        rewardBack = back;
        sdk.CallStatic("ShowRewardVideo");
    }

    public static void ShowUnifiedInterstitial()
    {
        if (!interstitialReady)
        {
            return;
        }
        interstitialReady = false;
        sdk.CallStatic("ShowUnifiedInterstitial");
    }

    public static void ShowNative2()
    {
        if (nativeReady[1])
        {
            // The flag stays set after showing, so later calls show slot 1 again until an error or
            // a close clears it.
            sdk.CallStatic("ShowNativeExpress", 1);
        }
    }

    public void OnFragmentCreated()
    {
        Debug.Log("GDT fragment created");
    }

    public void OnNativeExpressReady(int index)
    {
        nativeReady[index] = true;
    }

    public void OnNativeExpressError(int index)
    {
        nativeReady[index] = false;
    }

    public void OnNativeExpressClosed(int index)
    {
        nativeReady[index] = false;
    }

    public void OnRewardVideoReady()
    {
        rewardReady = true;
    }

    public void OnRewardVideoError()
    {
        rewardReady = false;
    }

    public void OnRewardVideoCompleted()
    {
        // Runs the reward once and drops it, so a repeated completion does not grant it twice.
        rewardBack?.Invoke();
        rewardBack = null;
    }

    public void OnRewardVideoClosed()
    {
        LoadRewardVideo();
    }

    public void OnUnifiedInterstitialReady()
    {
        interstitialReady = true;
    }

    public void OnUnifiedInterstitialError()
    {
        interstitialReady = false;
    }

    public void OnUnifiedInterstitialClosed()
    {
        LoadUnifiedInterstitial();
    }
}
