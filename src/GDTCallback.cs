/*
 * Callback contracts for ad events. Implementers are told when a reward video, native express
 * slot, unified banner or interstitial is ready, fails, completes or closes, and when the ad
 * manager's fragment is created. Native express calls pass the slot index.
 */
using UnityEngine;

public interface IRewardVideoCallback
{
    void OnRewardVideoReady();
    void OnRewardVideoError();
    void OnRewardVideoCompleted();
    void OnRewardVideoClosed();
}

public interface INativeExpressCallback
{
    void OnNativeExpressReady(int index);
    void OnNativeExpressError(int index);
    void OnNativeExpressClosed(int index);
}

public interface IUnifiedBannerCallback
{
    void OnUnifiedBannerReady();
    void OnUnifiedBannerError();
}

public interface IUnifiedInterstitialCallback
{
    void OnUnifiedInterstitialReady();
    void OnUnifiedInterstitialError();
    void OnUnifiedInterstitialClosed();
}

public interface IGDTAdsMgrCallback
{
    void OnFragmentCreated();
}
