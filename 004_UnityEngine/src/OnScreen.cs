/*
 * Shows key/value pairs on a phone screen through IMGUI. Print stores or overwrites one value per
 * key in a static dictionary, and OnGUI draws each pair as a 15-pixel row starting at mid-screen.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine.Events;
using Configs;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Core.Enums;

/// <summary>
/// 调试，手机上查看log
/// </summary>
public class OnScreen : MonoBehaviour
{
    private static Dictionary<string,string> mKVPair;

    void Start()
    {
        if (mKVPair == null)
            mKVPair = new Dictionary<string, string>();
    }

    void OnGUI()
    {
        int i = 0;
        foreach (KeyValuePair<string, string> kvp in mKVPair)
        {
            GUI.Label(new Rect(0,Screen.height/2 + i*15,80,30), kvp.Key);
            GUI.Label(new Rect(80, Screen.height/2 + i*15, 200, 30), kvp.Value);
            i++;
        }
    }

    public static void Print(string key, string value)
    {
        // Calls made before any instance's Start creates the dictionary are dropped.
        if (mKVPair != null)
            mKVPair[key] = value;
    }
}
