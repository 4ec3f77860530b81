/*
 * Test component for GDTAdsMgr. Start initialises the SDK, then preloads a native express ad
 * placed using the two rects and the main camera, a reward video and an interstitial; the public
 * methods show them.
 */
using UnityEngine;
using UnityEngine.UI;

public class GDT : MonoBehaviour
{
    public RectTransform image1;
    public RectTransform image2;
    private void Start()
    {
        GDTAdsMgr.InitSdk();
        GDTAdsMgr.LoadNativeExpress(image1, image2, Camera.main);
        GDTAdsMgr.LoadRewardVideo();
        GDTAdsMgr.LoadUnifiedInterstitial();
    }
    public void ShowReward()
    {
        // No completion callback is supplied here.
        GDTAdsMgr.ShowRewardVideo(null);
    }
    public void ShowUnifiedInterstitial()
    {
        GDTAdsMgr.ShowUnifiedInterstitial();
    }
    public void ShowNativeExpress()
    {
        GDTAdsMgr.ShowNative2();
    }
}
