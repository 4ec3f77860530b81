/*
 * Receives native express ad events from the Java interface named in the base constructor and
 * forwards each one to the listener through AndroidSDKUtility.UnityDispatcher.PostTask. The index
 * is passed through unchanged, so the listener can tell which loaded ad a ready, error or close
 * event belongs to.
 */
using UnityEngine;

public sealed class NativeExpressCallback : AndroidJavaProxy
{
    public INativeExpressCallback listener;
    public NativeExpressCallback(INativeExpressCallback listener)
        : base("com.rentador.gdtads.INativeExpressCallback")
    {
        this.listener = listener;
    }
    /// <summary>
    /// Method names must match the Java interface methods, because the proxy is called from Java by
    /// name.
    /// </summary>
    public void OnAdReady(int index)
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnNativeExpressReady(index);
        });
    }
    public void OnAdError(int index)
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {   
            listener.OnNativeExpressError(index);
        });
    }
    public void OnAdClosed(int index)
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {   
            listener.OnNativeExpressClosed(index);
        });
    }
}
