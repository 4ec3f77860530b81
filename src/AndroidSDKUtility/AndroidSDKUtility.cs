/*
 * Wraps Android FrameLayout.LayoutParams and View objects through Unity's JNI bridge, and uses the
 * current UnityPlayer activity to add views. AndroidLayoutParam keeps a C# copy of each value it
 * sets, so reading a value needs no Java call. AndroidView methods and the permission calls go
 * through SDK.RunOnUiThread. Their work is queued to the Android UI thread, so it may not have run
 * yet when the call returns. Permission results come back through CheckPermissionCallbackProxy,
 * which forwards them via UnityDispatcher.
 */
using UnityEngine;
using System;


namespace AndroidSDKUtility
{
    public class AndroidLayoutParam
    {
        /// <summary>
        /// The Java LayoutParams instance that AndroidView passes to addContentView and
        /// setLayoutParams.
        /// </summary>
        public AndroidJavaObject param { get; private set; }

        public AndroidLayoutParam(int width, int height)
        {
            param = new AndroidJavaObject("android.widget.FrameLayout$LayoutParams", width, height);
            this.width = width;
            this.height = height;
            this.gravity = -1;
        }

        public AndroidLayoutParam(int width, int height, int gravity)
        {
            param = new AndroidJavaObject("android.widget.FrameLayout$LayoutParams", width, height, gravity);
            this.width = width;
            this.height = height;
            this.gravity = gravity;
        }

        /// <summary>
        /// Returns this so margins can be chained onto construction, e.g. new AndroidLayoutParam(w,
        /// h).setMargins(0, 10, 0, 0).
        /// </summary>
        public AndroidLayoutParam setMargins(int left, int top, int right, int bottom)
        {
            param.Call("setMargins", left, top, right, bottom);
            leftMargin = left;
            topMargin = top;
            rightMargin = right;
            bottomMargin = bottom;
            return this;
        }

        /// <summary>
        /// These cached copies match the Java fields only while every change goes through this
        /// class. The two-argument constructor leaves gravity unspecified (-1), as the Java side does.
        /// </summary>
        private int width;

        private int height;

        private int gravity;

        private int leftMargin;

        private int topMargin;

        private int rightMargin;

        private int bottomMargin;

        public int Width
        {
            get => width;
            set
            {
                width = value;
                // Writes the public Java field directly on the calling thread, not through
                // RunOnUiThread.
                param.Set("width", width);
            }
        }
        public int Height
        {
            get => height;
            set
            {
                height = value;
                param.Set("height", height);
            }
        }

        public int Gravity
        {
            get => gravity;
            set
            {
                gravity = value;
                param.Set("gravity", gravity);
            }
        }

        public int LeftMargin
        {
            get => leftMargin;
            set
            {
                leftMargin = value;
                param.Set("leftMargin", leftMargin);
            }
        }

        public int TopMargin
        {
            get => topMargin;
            set
            {
                topMargin = value;
                param.Set("topMargin", topMargin);
            }
        }

        public int RightMargin
        {
            get => rightMargin;
            set
            {
                rightMargin = value;
                param.Set("rightMargin", rightMargin);
            }
        }

        public int BottomMargin
        {
            get => bottomMargin;
            set
            {
                bottomMargin = value;
                param.Set("bottomMargin", bottomMargin);
            }
        }
    }

    public class AndroidView
    {

        public AndroidJavaObject view { get; private set; }

        public AndroidView(Func<AndroidJavaObject> func)
        {
            // A null func leaves view null.
            view = func?.Invoke();
        }


        public void AddContentView(AndroidLayoutParam param)
        {
            SDK.RunOnUiThread(() =>
            {
                // Posted to the UI thread because Android only lets that thread change the view
                // hierarchy.
                SDK.activity.Call("addContentView", view, param.param);
            });
        }

        public void SetLayoutParams(AndroidLayoutParam param)
        {
            SDK.RunOnUiThread(() =>
            {
                view.Call("setLayoutParams", param.param);
            });
        }

        public void SetVisibility(bool show)
        {
            SDK.RunOnUiThread(() =>
            {
                // INVISIBLE hides the view but keeps its layout space.
                view.Call("setVisibility", show ? 0 : 4);//VISIBLE = 0,INVISIBLE = 4
            });
        }

    }

    public static class SDK
    {
        /// <summary>
        /// Each access creates a new AndroidJavaClass, but only the first activity lookup uses it,
        /// because the result is cached in _activity.
        /// </summary>
        private static AndroidJavaClass UnityClass => new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        private static AndroidJavaObject _activity;

        public static AndroidJavaObject activity
        {
            get
            {
                if (_activity == null)
                {
                    _activity = UnityClass.GetStatic<AndroidJavaObject>("currentActivity");
                }
                return _activity;
            }
        }

        public static void RunOnUiThread(Action action)
        {
            // AndroidJavaRunnable wraps the lambda as a Java Runnable, so action runs on the
            // Android UI thread, not on Unity's main thread.
            activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
            {
                 action?.Invoke();
            }));
        }

        private static AndroidJavaObject permissionChecker;

        public static void CheckPermission(ICheckPermissionCallback callback)
        {
            RunOnUiThread(() =>
            {
                // The checker is created only once. Later calls keep the existing checker, which
                // holds the callback passed the first time, so a callback passed in a later call
                // is not registered.
                if (permissionChecker == null) 
                {
                    permissionChecker = (new AndroidJavaClass("com.lolitsundere.permissionchecker.PermissionChecker"))
                                        .CallStatic<AndroidJavaObject>("GetInstance", new CheckPermissionCallbackProxy(callback));
                }
            });
        }

        public static void JumpToSettingPanel(bool checkPermissionOnResume, string msg)
        {
            RunOnUiThread(() =>
            {
                if (permissionChecker == null)
                {
                    // Does nothing until CheckPermission has created the checker.
                    return;
                }

                permissionChecker.Call("ShowSettingPanel", checkPermissionOnResume, msg);  
            });
        }
    }


    public interface ICheckPermissionCallback
    {
        void onPermissionReady();
        void onPermissionDeny();
    }

    internal sealed class CheckPermissionCallbackProxy : AndroidJavaProxy
    {
        private readonly ICheckPermissionCallback listener;
        /// <summary>
        /// The proxy implements the Java interface named here, so the Java checker can call
        /// onPermissionReady and onPermissionDeny by name.
        /// </summary>
        public CheckPermissionCallbackProxy(ICheckPermissionCallback listener) : base("com.lolitsundere.permissionchecker.ICheckPermissionCallback")
        {
            this.listener = listener;
        }

        public void onPermissionReady()
        {
            // The call is handed to UnityDispatcher.PostTask rather than invoking the listener on
            // the Java calling thread.
            UnityDispatcher.PostTask(() => listener.onPermissionReady());
        }

        void onPermissionDeny()
        {
            UnityDispatcher.PostTask(() => listener.onPermissionDeny());
        }
    }

}
