/*
 * Receives reward video events from the Java interface named in the base constructor. It forwards
 * each one through AndroidSDKUtility.UnityDispatcher.PostTask to the matching listener method.
 * Ready and error report the result of loading.
 */
using UnityEngine;

public sealed class RewardVideoCallback : AndroidJavaProxy
{
    public IRewardVideoCallback listener;
    public RewardVideoCallback(IRewardVideoCallback listener)
        : base("com.rentador.gdtads.IRewardVideoCallback")
    {
        this.listener = listener;
    }
    public void OnAdReady()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnRewardVideoReady();
        });
    }
    public void OnAdError()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {   
            listener.OnRewardVideoError();
        });
    }
    /// <summary>
    /// Completion and closing arrive as two separate events, so the listener can react to a
    /// finished video apart from the ad being closed.
    /// </summary>
    public void OnRewardVideoCompleted()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnRewardVideoCompleted();
        });
    }
    public void OnRewardVideoClosed()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnRewardVideoClosed();
        });
    }
}
