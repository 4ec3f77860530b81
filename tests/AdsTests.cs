// The 4399 ads, GDT ads, the remove-ads purchase, share and rate, Android views and
// permissions.
using System.Linq;
using System.Threading;
using AndroidSDKUtility;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Every test here starts from a fresh Game.Boot, directly or through Game.EnterLevel. Each checks
/// the native side by matching strings in AndroidDevice.Calls, which are written as
/// class.method(arguments).
/// </summary>
public class AdsTests
{
    [Fact]
    public void AdCallsReachTheDeviceEverySixthInterstitialShowsAndARewardCallsBack()
    {
        Game.Boot();
        var ads = AdmobInterface.instance;
        ads.ShowBanner();
        ads.HideRect();
        // Boot, ShowBanner and HideRect together leave exactly these four banner calls, in this
        // order. Each entry is cut to the text after its last dot, so a call ending in
        // ".Show_Banner()" compares as "Show_Banner()".
        Assert.Equal(new[] { "Init_Banner()", "Show_Banner()", "del_Banner()", "Show_Banner()" },
            System.Array.FindAll(AndroidDevice.Calls, c => c.Contains("Banner()")).Select(c => c.Substring(c.LastIndexOf('.') + 1)));
        // Five requests make no Show_Interstitial call; the sixth request below makes exactly one.
        for (int i = 1; i <= 5; i++) ads.ShowInterstitialIE();
        Assert.DoesNotContain(AndroidDevice.Calls, c => c.EndsWith("Show_Interstitial()"));
        ads.ShowInterstitialIE();
        Assert.Single(AndroidDevice.Calls, c => c.EndsWith("Show_Interstitial()"));
        bool rewarded = false;
        // The reward callback is not run inside ShowRewardVideo; it fires during the next
        // Engine.Frame.
        ads.ShowRewardVideo(() => rewarded = true);
        Assert.False(rewarded);
        Engine.Frame();
        Assert.True(rewarded);
        // The first Escape only shows a toast through makeToast.
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.Contains(AndroidDevice.Calls, c => c.Contains("makeToast"));
        Engine.Run(2);
        // Two seconds after the toast, this press still does not quit. The next press, with no
        // time run in between, reports Quit.
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.False(Game.Reported("Quit"));
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(Game.Reported("Quit"));
    }

    [Fact]
    public void GdtAdsLoadShowAndAnswerOnTheMainThread()
    {
        Game.Boot();
        // The object is made inactive before AddComponent so image1 and image2 are assigned before
        // SetActive(true) lets GDT start up.
        var go = new GameObject("GDT");
        go.SetActive(false);
        var gdt = go.AddComponent<GDT>();
        gdt.image1 = new GameObject("Native1").transform as RectTransform;
        gdt.image2 = new GameObject("Native2").transform as RectTransform;
        // Both rectangles in the expected call fit [x - 50, 1920 - y - 50, 100, 100]. image2 at
        // (540, 960) gives [490, 910, ...] and image1 at the origin gives [-50, 1870, ...].
        gdt.image2.localPosition = new Vector3(540, 960, 0);
        go.SetActive(true);
        Engine.Frame();
        Assert.Contains(AndroidDevice.Calls, c => c.Contains("GDTAdsMgr.LoadNativeExpress([-50, 1870, 100, 100], [490, 910, 100, 100], com.rentador.gdtads.INativeExpressCallback)"));
        // WaitIdle lets device-side work finish, and the Frame after it delivers any answers that
        // work queued.
        AndroidDevice.WaitIdle();
        Engine.Frame();
        int main = Thread.CurrentThread.ManagedThreadId, answered = 0;
        // After WaitIdle the answer is still 0, so it was not run on the device's thread. Only the
        // next Engine.Frame runs it, on the test's own thread.
        GDTAdsMgr.ShowRewardVideo(() => answered = Thread.CurrentThread.ManagedThreadId);
        AndroidDevice.WaitIdle();
        Assert.Equal(0, answered);
        Engine.Frame();
        Assert.Equal(main, answered);
        AndroidDevice.WaitIdle();
        Engine.Frame();
        gdt.ShowReward();
        gdt.ShowUnifiedInterstitial();
        gdt.ShowNativeExpress();
        AndroidDevice.WaitIdle();
        Engine.Frame();
        // These counts are totals since Boot, so they include the static GDTAdsMgr.ShowRewardVideo
        // call above as well as the three component calls.
        string[] calls = AndroidDevice.Calls;
        Assert.Equal(2, System.Array.FindAll(calls, c => c.Contains("GDTAdsMgr.ShowRewardVideo")).Length);
        Assert.Equal(3, System.Array.FindAll(calls, c => c.Contains("GDTAdsMgr.LoadRewardVideo")).Length);
        Assert.Equal(2, System.Array.FindAll(calls, c => c.Contains("GDTAdsMgr.LoadUnifiedInterstitial")).Length);
        Assert.Contains(calls, c => c.EndsWith("GDTAdsMgr.ShowNativeExpress(1)"));
    }

    [Fact]
    public void TheUnpaidStoreLeavesAdsOnWhileAPaidPurchaseStopsInterstitials()
    {
        Game.Boot();
        Game.Click("StartBtn");
        Game.Click("ConfigBtn");
        Game.Click("RemoveAdsBtn");
        // With the store not paid, the click only reports the failure: no Wait overlay appears and
        // no AdsAndTip key is stored.
        Assert.True(Game.Reported("Store purchase removeads: not paid"));
        Assert.False(Game.Active("ConfigPanel/Wait"));
        Assert.False(PlayerPrefs.HasKey("AdsAndTip"));
        var iap = Game.Find("ConfigPanel").GetComponent<IAPManager>();
        // The checks below time the Wait overlay from ShowWait: it is still shown after 4.9 s and
        // hidden by 5.1 s.
        Engine.Run(5.2f);
        iap.ShowWait();
        Engine.Run(4.9f);
        Assert.True(Game.Active("ConfigPanel/Wait"));
        Engine.Run(0.2f);
        Assert.False(Game.Active("ConfigPanel/Wait"));

        // A completed removeads purchase stores AdsAndTip. Losing a level afterwards leaves
        // AdOnFial at 0, where the same kind of loss in PlayTests counts 1.
        iap.OnPuchaseComplete1(new Product("removeads"));
        Assert.True(PlayerPrefs.HasKey("AdsAndTip"));
        // First and QBTutorial are set so the level click goes straight into level 2 rather than
        // into the opening or the tutorial.
        PlayerPrefs.SetInt("First", 1);
        PlayerPrefs.SetInt("QBTutorial", 1);
        Game.Click("ConfigPanel/CloseBtn");
        Game.Click("Content1/level2");
        Engine.Run(2.5f);
        UIGameManager.Instance.GameOver();
        Engine.Run(2.5f);
        Assert.True(Game.Active("Failed"));
        Assert.Equal(0, AdmobInterface.instance.AdOnFial);
    }

    [Fact]
    public void ShareHandsTheTextOnAndRateOpensTheStorePage()
    {
        Game.EnterLevel(1);
        // Game.Reported matches a substring of the engine's report lines, so this checks that the
        // share text carries the link.
        Game.Click("ShareBtn");
        Assert.True(Game.Reported("Share https://www.taptap.com/app/167317"));
        Game.Click("BackBtn");
        Engine.Run(0.5f);
        Game.Click("ConfigBtn");
        // CommentBtn opens a different link from the share text and also closes ConfigPanel.
        Game.Click("CommentBtn");
        Assert.True(Game.Reported("OpenURL https://www.taptap.com/app/174689"));
        Assert.False(Game.Active("ConfigPanel"));
    }

    class Permission : ICheckPermissionCallback
    {
        /// <summary>
        /// Thread id on which onPermissionReady ran; it stays 0 until the method is called.
        /// </summary>
        public int readyOn;
        public void onPermissionReady() { readyOn = Thread.CurrentThread.ManagedThreadId; }
        public void onPermissionDeny() { }
    }

    [Fact]
    public void ViewCallsRunOnTheUiThreadAndThePermissionAnswerOnTheMainThread()
    {
        Game.Boot();
        // setMargins returns the param, so it chains. The Width setter reaches the device as "set
        // width(300)".
        var param = new AndroidLayoutParam(100, 200, 17).setMargins(1, 2, 3, 4);
        param.Width = 300;
        Assert.Equal(300, param.Width);
        var view = new AndroidView(() => new AndroidJavaObject("android.view.View", SDK.activity));
        view.AddContentView(param);
        // SetVisibility(false) arrives as setVisibility(4), Android's INVISIBLE value.
        view.SetVisibility(false);
        var listener = new Permission();
        SDK.CheckPermission(listener);
        SDK.JumpToSettingPanel(true, "allow");
        // WaitIdle lets the view and permission calls queued for the device run before the call
        // list is read.
        AndroidDevice.WaitIdle();
        string[] calls = AndroidDevice.Calls;
        Assert.Contains("android.widget.FrameLayout$LayoutParams.new(100, 200, 17)", calls);
        Assert.Contains("android.widget.FrameLayout$LayoutParams.setMargins(1, 2, 3, 4)", calls);
        Assert.Contains("android.widget.FrameLayout$LayoutParams.set width(300)", calls);
        Assert.Contains("com.unity3d.player.UnityPlayerActivity.addContentView(android.view.View, android.widget.FrameLayout$LayoutParams)", calls);
        Assert.Contains("android.view.View.setVisibility(4)", calls);
        Assert.Contains("com.lolitsundere.permissionchecker.PermissionChecker.ShowSettingPanel(True, allow)", calls);
        // The permission answer waits for the next Engine.Frame and then runs on the test's
        // thread.
        Assert.Equal(0, listener.readyOn);
        Engine.Frame();
        Assert.Equal(Thread.CurrentThread.ManagedThreadId, listener.readyOn);
    }
}
