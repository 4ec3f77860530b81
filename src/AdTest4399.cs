/*
 * Bridges Unity to ad functions on the Android activity. Start fetches the current activity from
 * UnityPlayer, passes all ad ids to its Init, then schedules the per-format init methods by name.
 * Every other method forwards a call to that activity object, skipping it when the activity was
 * not obtained. Hiding the banner uses the Java name "del_Banner"; the others use their own names.
 * Show_Incentive_video stores a callback that TestBackCall later runs, and Update turns Escape
 * into a press-twice-to-quit gesture with a 1.5 second window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdTest4399 : MonoBehaviour
{
    //初始化变量
    private AndroidJavaClass jc;
    private AndroidJavaObject jo;

    //广告变量
    public string App_id = "YOUR_APP_ID";
    public string Banner_id = "YOUR_BANNER_ID";
    public string Incentive_video_id = "YOUR_INCENTIVE_VIDEO_ID";
    public string Interstitial_id = "YOUR_INTERSTITIAL_ID";
    public string OpenScreen_id = "YOUR_OPEN_SCREEN_ID";
    public string Native_id = "YOUR_NATIVE_ID";
    /// <summary>
    /// Set by Show_Incentive_video and run by TestBackCall; only the latest callback is kept.
    /// </summary>
    private System.Action backCall;
    void Start()
    {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        //初始化安卓控件	
        jo.Call("Init", App_id, Banner_id, Incentive_video_id, Interstitial_id, OpenScreen_id, Native_id);
        //延时初始化介子广告
        Invoke("Init_Banner", 0.5f);
        Invoke("Init_Native", 1f);
        Invoke("Init_Incentive_video", 1.5f);
        Invoke("Init_Interstitial", 2f);


    }

    public void Init_Native()
    {
        if (jo != null)
        {
            jo.Call("Init_Native");
        }
    }

    public void Show_Native()
    {
        if (jo != null)
        {
            jo.Call("Show_Native");
        }
    }
    public void Hid_Native()
    {
        if (jo != null)
        {
            jo.Call("Hid_Native");
        }
    }

    //初始化插屏
    public void Init_Interstitial()
    {
        if (jo != null)
        {

            jo.Call("Init_Interstitial");
            Debug.Log("ad banner");
        }
    }
    public void Show_Interstitial()
    {
        if (jo != null)
        {
            jo.Call("Show_Interstitial");
            Debug.Log("ad banner");
        }
    }
    //Banner
    public void Init_Banner()
    {
        if (jo != null)
        {
            jo.Call("Init_Banner");
            Debug.Log("ad banner");
        }
    }
    public void Show_Banner()
    {
        if (jo != null)
        {
            jo.Call("Show_Banner");
            Debug.Log("ad banner");
        }
    }
    public void Hid_Banner()
    {
        if (jo != null)
        {
            // The Java-side method for hiding is named del_Banner, not Hid_Banner.
            jo.Call("del_Banner");
            Debug.Log("ad banner");
        }
    }

    //激励广告
    public void Init_Incentive_video()
    {
        if (jo != null)
        {
            // Unlike the other init calls, this one also passes this GameObject's name to the Java
            // side.
            jo.Call("Init_Incentive_video", gameObject.name);
            Debug.Log("ad banner");
        }
    }
    public void Show_Incentive_video(System.Action back)
    {
        if (jo != null)
        {
            // A later show replaces this callback, so TestBackCall runs whichever one was stored
            // last.
            backCall = back;
            jo.Call("Show_Incentive_video");
            Debug.Log("ad banner");
        }
    }
    public void TestBackCall()
    {
        backCall();
        Debug.Log("zzzzzzzzzzzz");
    }

    void Update()
    {
        // Example: a first press at t=0 shows the toast and sets escapeTimes to 1, and a second
        // press before t=1.5 makes it 2 and quits. Without a second press, Wait resets the count
        // to 0 and the next press toasts again.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (jo != null && escapeTimes == 0)
            {
                jo.Call("makeToast", "再次按下返回退出!");
            }
            escapeTimes++;
            // Started by name so that StopCoroutine("Wait") can refer to it; each press starts
            // another instance.
            StartCoroutine("Wait");
            if (escapeTimes > 1)
            {
                StopCoroutine("Wait");
                Application.Quit();
            }
        }
    }
    /// <summary>
    /// Number of Escape presses in the current window; only Wait sets it back to 0.
    /// </summary>
    int escapeTimes;
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.5f);
        escapeTimes = 0;
    }
}
