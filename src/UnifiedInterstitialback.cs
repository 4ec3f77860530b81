/*
 * Receives interstitial ready, error and close events from the Java interface named in the base
 * constructor. It forwards each one through AndroidSDKUtility.UnityDispatcher.PostTask to the
 * matching OnUnifiedInterstitial method on the listener.
 */
using UnityEngine;

public sealed class UnifiedInterstitialback : AndroidJavaProxy
{
    public IUnifiedInterstitialCallback listener;
    public UnifiedInterstitialback(IUnifiedInterstitialCallback listener)
        : base("com.rentador.gdtads.IUnifiedInterstitialCallback")
    {
        this.listener = listener;
    }
    public void OnAdReady()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnUnifiedInterstitialReady();
        });
    }
    public void OnAdError()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {   
            listener.OnUnifiedInterstitialError();
        });
    }
    /// <summary>
    /// The close event is forwarded in the same way as ready and error, with no argument.
    /// </summary>
    public void OnAdClosed()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnUnifiedInterstitialClosed();
        });
    }
}
