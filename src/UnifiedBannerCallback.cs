/*
 * Receives banner ready and error events from the Java interface named in the base constructor. It
 * passes each one to the listener through AndroidSDKUtility.UnityDispatcher.PostTask instead of
 * calling the listener directly. The Java-side names OnAdReady and OnAdError map to
 * OnUnifiedBannerReady and OnUnifiedBannerError.
 */
using UnityEngine;

public sealed class UnifiedBannerCallback : AndroidJavaProxy
{
    public IUnifiedBannerCallback listener;
    public UnifiedBannerCallback(IUnifiedBannerCallback listener)
        : base("com.rentador.gdtads.IUnifiedBannerCallback")
    {
        this.listener = listener;
    }
    public void OnAdReady()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnUnifiedBannerReady();
        });
    }
    public void OnAdError()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {   
            listener.OnUnifiedBannerError();
        });
    }
}
