/*
 * Plain data record pairing a screen effect's type with its value, color and expiry time.
 */
using UnityEngine;

public class ScreenEffectParam
{
    public ScreenEffectType type;
    public float value;
    public Color color;
    public float expireTime;
}
