/*
 * Measures frame timing and shows it as an IMGUI label. Each Update adds deltaTime, counts frames,
 * tracks the shortest and longest frame, counts frames under targetFPS, and rebuilds the label
 * text. Every updatePeriod seconds the averages and min/max FPS are worked out and the window
 * resets. The low-frame rate uses its own one-second window. Timing fields are static, so all
 * instances share them.
 */
using UnityEngine;
using StringLeakTest;
using System.Text;
public class ShowFPS : MonoBehaviour
{
    public float updatePeriod = 0.5f;//采样时间
    public float targetFPS = 20f;//低于20帧报警

    private static float mLastUpdateTime;//上一次采样时间
    private static float mUpdateTime;//上一次统计低帧的时间

    private static int mUpdateFrame;//更新帧数
    private static int mLowFrame;//低于目标帧率的帧数

    private static float mMs;//毫秒数
    private static float mAvgFPS;//平均FPS

    private static float mFrameTime;//采样内累计的帧时间
    private static float mMaxFrameTime;//采样内最长帧时间
    private static float mMinFrameTime = 1f;//采样内最短帧时间

    private float mMaxFPS;
    private float mMinFPS;
    private float mLowFPS;//每秒低帧数

    private StringBuilder mFpsUsed = new StringBuilder();
    // Use this for initialization
    void Start()
    {
        mLastUpdateTime = Time.time;
        mUpdateTime = Time.time;
    }

    void OnGUI()
    {
        GUILayout.Label(mFpsUsed.ToString());
    }

    void Update()
    {
        if (Time.time - mLastUpdateTime > updatePeriod)
        {
            //平均每帧时间
            mFrameTime /= mUpdateFrame;
            // mFrameTime is now the mean frame time. For example, 30 frames totalling 0.6 s give
            // 0.02 s, so mMs is 20.
            mMs = mFrameTime * 1000f;
            mAvgFPS = mUpdateFrame / (Time.time - mLastUpdateTime);
            // The shortest frame gives the highest FPS. Resetting to 1 s and 0 lets the next
            // window's first frame set both bounds.
            mMaxFPS = 1f / mMinFrameTime;
            mMinFPS = 1f / mMaxFrameTime;
            mLastUpdateTime = Time.time;
            mUpdateFrame = 0;
            mFrameTime = 0;
            mMinFrameTime = 1f;
            mMaxFrameTime = 0;
        }

        if (Time.time - mUpdateTime > 1)
        {
            // For example, 6 low frames over 1.2 s give 5 per second.
            mLowFPS = mLowFrame / (Time.time - mUpdateTime);
            mUpdateTime = Time.time;
            mLowFrame = 0;
        }

        mFrameTime += Time.deltaTime;
        float mFPS = 1.0f / Time.deltaTime;
        if (mFPS < targetFPS)
        {
            mLowFrame++;
        }

        if (Time.deltaTime > mMaxFrameTime)
        {
            mMaxFrameTime = Time.deltaTime;
        }

        if (Time.deltaTime < mMinFrameTime)
        {
            mMinFrameTime = Time.deltaTime;
        }

        mUpdateFrame++;

        // Setting Length to 0 empties the builder but keeps its buffer.
        mFpsUsed.Length = 0;
        mFpsUsed.ConcatFormat("FPS {0:f2} 低,运动耗时 {1:f2} ms", mAvgFPS, mMs);
        mFpsUsed.ConcatFormat("{0:f2} {1:f2} {2:f2}", mMinFPS, mMaxFPS, mLowFPS);
    }
}
