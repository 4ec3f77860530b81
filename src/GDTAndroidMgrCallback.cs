/*
 * Implements the Java callback interface named in the base constructor so the Java side can notify
 * Unity. Each call is handed to AndroidSDKUtility.UnityDispatcher.PostTask, which is given the
 * listener call, instead of calling the listener directly.
 */
using UnityEngine;

public sealed class GDTAndroidMgrCallback : AndroidJavaProxy
{
    public IGDTAdsMgrCallback listener;
    public GDTAndroidMgrCallback(IGDTAdsMgrCallback listener)
        : base("com.rentador.gdtads.IGDTAdsMgrCallback")
    {
        this.listener = listener;
    }
    public void OnFragmentCreated()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {   
            listener.OnFragmentCreated();
        });
    }
}
