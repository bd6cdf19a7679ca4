/*
 * Starts Umeng analytics with logging on, then draws two buttons every GUI pass that report a
 * start and a finish for the same level name.
 */
using UnityEngine;

public class Example : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "umeng");
        Umeng.Analytics.SetLogEnabled(true);
    }


    void OnGUI()
    {
        if (GUI.Button(new Rect(150, 100f, 500, 100), "开始关卡"))
        {
            Umeng.GA.StartLevel("关卡名");
        }
        if (GUI.Button(new Rect(150, 300f, 500, 100), "关卡结束"))
        {
            Umeng.GA.FinishLevel("关卡名");
        }
    }


}
