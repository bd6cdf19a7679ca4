/*
 * Loads sound and constant configuration into static fields and converts selected millisecond
 * constants to seconds, then measures the screen's dots per inch and physical size. Init must run
 * before reading Const, AudioId, the timing properties, ScreenDPI or ScreenSize, which otherwise
 * hold null or zero.
 */
using UnityEngine;

public partial class GlobalVar
{
    public static SoundConfig AudioId;
    public static ConstConfig Const;

    public static float FinishAnimationSeconds = 3f;
    public static float StartCountDownSeconds = 3f;

    private static float moveSyncInterval;
    private static float nearAttackTime;
    private static float trackTipMaxLongTime;
    private static float assaultModeMissleCD;

    public static float FarVisibleDistance = 1000;
    /// <summary>
    /// Computed once during type initialization from the initial 1000, giving 1,000,000; assigning
    /// FarVisibleDistance later does not update it.
    /// </summary>
    public static float FarVisibleDistanceSqr = FarVisibleDistance * FarVisibleDistance;

    public static float MoveSyncInterval
    {
        get { return moveSyncInterval; }
        private set { moveSyncInterval = value; }
    }
    public static float NearAttackTime
    {
        get { return nearAttackTime; }
        private set { nearAttackTime = value; }
    }
    public static float TrackTipMaxLongTime
    {
        get { return trackTipMaxLongTime; }
        private set { trackTipMaxLongTime = value; }
    }
    public static float AssaultModeMissleCD
    {
        get { return assaultModeMissleCD; }
        private set { assaultModeMissleCD = value; }
    }

    private static Vector2 screenDPI;
    private static Vector2 screenSize;

    public static void Init()
    {
        AudioId = ConfigManager.GetSoundConfig();
        Const = ConfigManager.GetConstConfig();
        // A config value of 200 becomes 0.2 seconds; the f suffix keeps the division fractional.
        MoveSyncInterval = Const.MoveSyncInterval / 1000f;
        NearAttackTime = Const.NearAttackTime / 1000f;
        TrackTipMaxLongTime = Const.TrackTipMaxLongTime / 1000f;
        AssaultModeMissleCD = Const.AssaultModeMissleCD / 1000f;

        AndroidJavaClass dpiHelperClass;
        // Android reads separate horizontal and vertical densities, xdpi and ydpi, from a
        // DisplayMetrics object filled through Java calls; other platforms use the single
        // Screen.dpi for both axes.
        if (Application.platform == RuntimePlatform.Android)
        {
            dpiHelperClass = new AndroidJavaClass("com.torladex.MobileUtil");
            AndroidJavaObject activity = dpiHelperClass.GetStatic<AndroidJavaObject>("mActivity");
            AndroidJavaObject dpiNum = new AndroidJavaObject("android.util.DisplayMetrics");
            activity.Call<AndroidJavaObject>("getmDisplayMetrics")
                .Call<AndroidJavaObject>("getResources")
                .Call("getDisplayMetrics", dpiNum);
            screenDPI.x = dpiNum.Get<float>("xdpi");
            screenDPI.y = dpiNum.Get<float>("ydpi");
        }
        else
        {
            screenDPI.x = Screen.dpi;
            screenDPI.y = Screen.dpi;
        }

        // Pixels divided by dots per inch give inches, so 1920 pixels at 480 dpi is 4; a reported
        // dpi of 0 makes the float division produce infinity instead of throwing.
        screenSize.x = Screen.width / screenDPI.x;
        screenSize.y = Screen.height / screenDPI.y;
        // The diagonal in inches: a 4 by 2.25 inch screen gives about 4.59, used here only in the
        // log output.
        float screenSizeInches = screenSize.magnitude;
        Debug.LogFormat("ScreenSize{0}.{1}  ScreenDPI:{2}.{3}.{4}", screenSize.x, screenSize.y, screenDPI.x, screenDPI.y, Screen.dpi);
        Debug.LogFormat("spensize：{0}", screenSizeInches);
    }

    public static Vector2 ScreenDPI
    {
        get { return screenDPI; }
    }

    public static Vector2 ScreenSize
    {
        get { return screenSize; }
    }
}
