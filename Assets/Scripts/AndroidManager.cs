/*
 * Forwards game requests to the current Android activity through Unity's Java bridge. GetInstance
 * lazily creates one hidden GameObject carrying this component, and its Awake looks up
 * UnityPlayer.currentActivity into a static field. Each bridge method returns without action off
 * Android or while that field is null. The three ad methods also skip their call once the
 * "isBuyAds" PlayerPrefs key exists.
 */
using UnityEngine;

public class AndroidManager : MonoBehaviour
{
    //要引用的类，就是桥梁UnityPlayerActivity
    private static AndroidJavaObject _plugins;
    //保证整个游戏里只有这一个游戏对象，我们需要保证其他类都能引用到AndroidManager这个游戏对象
    private static AndroidManager _instance;

    //AndroidManager接口，在其他类里都需要通过这个接口来调用安卓功能函数
    public static AndroidManager GetInstance()
    {
        if (_instance == null)
        {
            // AddComponent runs Awake at once, so the activity is already fetched when the new
            // instance is returned.
            _instance = new GameObject("AndroidManager").AddComponent<AndroidManager>();
        }
        return _instance;
    }

    //只走一次的初始化函数
    private void Awake()
    {
        // Off Android, _plugins stays null, which turns every bridge call below into a no-op.
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        //获取当前的UnityPlayerActivity
        _plugins = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");

    }

    //-------------------------------------
    //以下是调用安卓Java的方法函数
    //-------------------------------------
    public void MyGetJavaFunc(int num)
    {
        //传递参数出去

        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (_plugins == null)
        {
            return;
        }
        // Calls the Java instance method OrderPrice on the activity, passing num as its argument.
        _plugins.Call("OrderPrice", num);
    }

    public void ShowAD(int i)
    {

        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (_plugins == null)
        {
            return;
        }
        // Only the key's presence matters, not its value, so interstitials stay suppressed while
        // it exists.
        if (!PlayerPrefs.HasKey("isBuyAds"))
        {
            _plugins.Call("showAD", i);
        }


    }

    public void ShowBanner(int i)
    {

        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (_plugins == null)
        {
            return;
        }
        if (!PlayerPrefs.HasKey("isBuyAds"))
        {
            _plugins.Call("showBannerAD", i);
           
        }

    }

    public void CloseBanner()
    {

        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (_plugins == null)
        {
            return;
        }
        if (!PlayerPrefs.HasKey("isBuyAds"))
        {
            // Because this call is gated too, a banner shown before the key was set is not closed
            // through this method afterwards.
            _plugins.Call("closeBannerAD");

        }
    }

    public void ShareApp()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (_plugins == null)
        {
            return;
        }
            // Sharing is not gated by the ad-purchase key.
            _plugins.Call("shareApk");
        
        
    }

    public void PrintTheTitle(string file)
    {

        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (_plugins == null)
        {
            return;
        }
        _plugins.Call("printTitle", file);
    }

    public void ExitApp()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (_plugins == null)
        {
            return;
        }
            // Exiting is left to the Java side; Application.Quit is not called here.
            _plugins.Call("exitApp");

    }

}
