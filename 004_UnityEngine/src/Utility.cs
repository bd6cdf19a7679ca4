/*
 * Static helpers for the client: 2D segment intersection math, palette colours and rich-text
 * colour tags, conversions between millisecond Unix stamps and dates, localized time strings, UI
 * coordinate and RectTransform helpers, rank and percentage display, small string parsers and
 * filters, fixed-point protocol positions, panel move tweens and version checks. No state is kept
 * here. LineCrossWithCrossPoint builds on CheckLineCross, which builds on CrossProduct2D. UIColor
 * and ColorText both go through PaletteToString. The time-text helpers read format strings from
 * StringManager and, in one case, the server time from PlayerManager. The UI helpers need
 * UIManager's canvas and camera, and Camera.main, to exist when called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Protocols;
using BehaviorDesigner.Runtime;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngineExt;
using UnityEngine.Purchasing;

/// <summary>
/// All members are static, so results depend only on the arguments and on the singletons some
/// methods read.
/// </summary>
public class Utility
{
    /// <summary> 
    /// 叉积
    /// </summary> 
    /// <returns>The product.</returns> 
    /// <param name="p1">P1.</param> 
    /// <param name="p2">P2.</param> 
    public static float CrossProduct2D(Vector2 p1, Vector2 p2)
    {
        // This is the z-component of the 3D cross product. It is positive when p2 turns
        // counterclockwise from p1, negative when clockwise and zero when they are parallel, e.g.
        // (1,0)×(0,1) = 1.
        return p1.x * p2.y - p1.y * p2.x;
    }
    /// <summary> 
    /// 判断两条线段是否相交
    /// </summary> 
    /// <returns><c>true</c>, if cross was checked, <c>false</c> otherwise.</returns> 
    /// <param name="sp1">Sp1.</param> 
    /// <param name="ep1">Ep1.</param> 
    /// <param name="sp2">Sp2.</param> 
    /// <param name="ep2">Ep2.</param> 
    public static bool CheckLineCross(Vector2 sp1, Vector2 ep1, Vector2 sp2, Vector2 ep2)
    {
        //快速排斥法判断两条线有没有交点
        if (Mathf.Max(sp1.x, ep1.x) < Mathf.Min(sp2.x, ep2.x))
        {
            // Segment 1 lies wholly left of segment 2's box; the next three tests cover below,
            // right and above. Boxes that only touch pass on to the side tests.
            return false;
        }

        if (Mathf.Max(sp1.y, ep1.y) < Mathf.Min(sp2.y, ep2.y))
        {
            return false;
        }

        if (Mathf.Min(sp1.x, ep1.x) > Mathf.Max(sp2.x, ep2.x))
        {
            return false;
        }

        if (Mathf.Min(sp1.y, ep1.y) > Mathf.Max(sp2.y, ep2.y))
        {
            return false;
        }

        //(p2-p1)×(p3-p1)与(p2-p1)×(p4-p1)异号
        var a = CrossProduct2D(sp2 - sp1, ep1 - sp1) * CrossProduct2D(ep1 - sp1, ep2 - sp1);
        //(p3-p1)×(p4-p1)与(p3-p1)×(p2-p1) 异号即相交
        var b = CrossProduct2D(sp1 - sp2, ep2 - sp2) * CrossProduct2D(ep2 - sp2, ep1- sp2);
        // In a, the first factor's operands are swapped relative to the second's. So a ≥ 0 means
        // sp2 and ep2 sit on opposite sides of the line through segment 1, or one lies on it. b
        // checks sp1 and ep1 against segment 2 in the same way. A zero product covers touching
        // endpoints.
        if (a >= 0 && b >= 0)
        {
            return true;
        }

        return false;
    }
    /// <summary> 
    /// 求线段交点
    /// </summary> 
    /// <returns>The cross with cross point.</returns> 
    /// <param name="sp1">Sp1.</param> 
    /// <param name="ep1">Ep1.</param> 
    /// <param name="sp2">Sp2.</param> 
    /// <param name="ep2">Ep2.</param> 
    public static LineCrossState LineCrossWithCrossPoint(Vector2 sp1, Vector2 ep1, Vector2 sp2, Vector2 ep2, out Vector2 outPoint)
    {
        // Each segment is kept as the line a·x − b·y + c = 0 through its endpoints; putting sp1
        // into it gives zero, which is why c takes this form.
        float a1 = ep1.y - sp1.y;
        float b1 = ep1.x - sp1.x;
        float c1 = ep1.x * sp1.y - ep1.y * sp1.x;

        float a2 = ep2.y - sp2.y;
        float b2 = ep2.x - sp2.x;
        float c2 = ep2.x * sp2.y - ep2.y * sp2.x;
        if (CheckLineCross(sp1, ep1, sp2, ep2))
        {
            // a1·b2 − a2·b1 is the determinant of the two lines. Zero means they are parallel, and
            // since the crossing test passed they lie on one line, where the division below would
            // be by zero.
            if (a1 * b2 - a2 * b1 == 0f)
            {
                // Collinear segments: take a point that lies on both of them.
                outPoint = InSegmentBox(sp2, sp1, ep1) ? sp2 : (InSegmentBox(ep2, sp1, ep1) ? ep2 : sp1);
                return LineCrossState.Cross;
            }
            // Cramer's rule on the two line equations. Example: (0,0)–(2,2) and (0,2)–(2,0) give
            // a1=2, b1=2, c1=0 and a2=−2, b2=2, c2=4. The determinant is 8, so the point is (8/8,
            // 8/8) = (1,1).
            outPoint.x = ((b1 * c2 - b2 * c1) / (a1 * b2 - a2 * b1));
            outPoint.y = ((a1 * c2 - a2 * c1) / (a1 * b2 - a2 * b1));
            return LineCrossState.Cross;
        }
        else
        {
            // NaN compares unequal to everything, itself included, so the returned state is the
            // reliable test for a crossing.
            outPoint.x = float.NaN;
            outPoint.y = float.NaN;
            return LineCrossState.NotCross;
        }
    }

    /// <summary>
    /// Tests only the box spanned by s and e, inclusive on every edge; for a point already known to
    /// be on the line, this is the same as lying on the segment.
    /// </summary>
    private static bool InSegmentBox(Vector2 p, Vector2 s, Vector2 e)
    {
        return p.x >= Mathf.Min(s.x, e.x) && p.x <= Mathf.Max(s.x, e.x)
            && p.y >= Mathf.Min(s.y, e.y) && p.y <= Mathf.Max(s.y, e.y);
    }

    public static GameObject CreatePrimitive(PrimitiveType type, Vector3 pos, float scale)
    {
        // Each call adds a new object with a collider to the scene; nothing here destroys it.
        GameObject prim = GameObject.CreatePrimitive(type);
        prim.transform.localScale = Vector3.one * scale;
        prim.transform.position = pos;
        return prim;
    }

    public static Color UIColor(Palette palette)
    {
        // Strips the '#' that PaletteToString adds, because StringToColor reads hex pairs from
        // index 0.
        return StringToColor(PaletteToString(palette).TrimStart('#'));
    }

    public static string ColorText(Palette color, string str)
    {
        // Keeps the '#' form, which Unity's rich-text color tag accepts.
        return "<color=" + PaletteToString(color) + ">" + str + "</color>";
    }

    private static string PaletteToString(Palette a)
    {
        switch (a)
        {
            case Palette.White:
                return "#FFFFFF";
            case Palette.Offwhite_Common:
                return "#E4E4E4";
            case Palette.Lime_Common:
                return "#AAFF7F";
            case Palette.Yellow_Common:
                return "#FFD642";
            case Palette.Yellow_Progress:
                return "#FFF172";
            case Palette.Lightblue_Common:
                return "#6CE0FF";
            case Palette.Lightblue_Battle:
                return "#00FFFF";
            case Palette.DarkRad_Battle:
                return "#BA9AFF";
            case Palette.lightRad_Battle:
                return "#FF28FF";
            case Palette.White_Outline_Battle:
                return "#9AB7FF";
            case Palette.Lightblue_Outline_Battle:
                return "#02B2FF";
            case Palette.lightRad_Outline_Battle:
                return "#FF8689";
            case Palette.Yellow_Battle:
                return "#FFF765";
            case Palette.Blue_Battle:
                return "#4C5AFF";
            case Palette.Purple:
                return "#8E19FF";
            case Palette.Level_Blue:
                return "#2BC9FF";
            case Palette.Level_Red:
                return "#FF2A7C";
            case Palette.Cyan_AircraftSpecial:
                return "#00C0F1";
            // Palette values without a case fall back to white.
            default:
                return "#FFFFFF";
        }
    }

    /// <summary>
    /// Reads two hex digits per channel: RRGGBB with alpha 1, or RRGGBBAA when longer than six
    /// characters. Example: "FF8000" gives r=1, g=128/255≈0.502, b=0, a=1. Fewer than six
    /// characters make Substring throw, and a non-hex pair makes Convert.ToByte throw.
    /// </summary>
    public static Color StringToColor(string str)
    {
        Color color = new Color();
        if (str.Length > 6)
        {
            color.a = Convert.ToByte(str.Substring(6, 2), 16) / 255f;
        }
        else
        {
            color.a = 1;
        }


        color.r = Convert.ToByte(str.Substring(0, 2), 16) / 255f;
        color.g = Convert.ToByte(str.Substring(2, 2), 16) / 255f;
        color.b = Convert.ToByte(str.Substring(4, 2), 16) / 255f;
      
        return color;
    }

    /// <summary>
    /// 获取时间戳
    /// </summary>
    /// <returns></returns>
    public static long Timestamp => Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
    /// <summary>
    /// 毫秒级时间戳转换成时间  Convert.ToDateTime(timeStampStr) 字符串转成时间 
    /// </summary>
    /// <param name="timeStamp"></param>
    /// <returns></returns>
    public static DateTime StampToDateTime(long timeStamp)
    {
        // Starts from the epoch converted to local time and adds the milliseconds as ticks (1 ms =
        // 10,000 ticks of 100 ns), giving the stamp as local clock time. It reverses Timestamp,
        // which counts milliseconds since the UTC epoch.
        System.DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        TimeSpan toNow = new TimeSpan(timeStamp * 10000);
        return dateTimeStart.Add(toNow);
    }

    public static DateTime StampToDateTime(string timeStamp)
    {
        System.DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Appending four zeros multiplies the decimal text by 10,000, turning milliseconds into
        // ticks, e.g. "1500" becomes 15,000,000 ticks = 1.5 s. Non-numeric text makes long.Parse
        // throw.
        long lTime = long.Parse(timeStamp + "0000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dateTimeStart.Add(toNow);
    }
    /// <summary>
    /// 时间转毫秒级时间戳
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static long DateTimeToStamp(DateTime time)
    {
        DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Inverse of StampToDateTime, so time is expected in local time; the cast cuts off any
        // fraction of a millisecond.
        return (long)(time - dt).TotalMilliseconds;
    }

    public static string GetTimeStr(double time, bool isColon, bool returnSeconds = false)
    {
        // Only the 0–59 Minutes component is printed, so whole hours are left out. Seconds are
        // padded to two digits and milliseconds to three. Example: 75.5 s gives "1:15:500", or
        // "1:15" with returnSeconds, or 1'15"500 without colons.
        TimeSpan span = TimeSpan.FromSeconds(time);
        string secondsStr = span.Seconds >= 10 ? span.Seconds.ToString() : "0" + span.Seconds;
        string milliseconds = (span.Milliseconds >= 100 ? span.Milliseconds.ToString() : (span.Milliseconds >= 10 ? "0" + span.Milliseconds : "00" + span.Milliseconds));
        return isColon
            ? (returnSeconds ? $"{span.Minutes}:{secondsStr}" : $"{span.Minutes}:{secondsStr}:{milliseconds}")
            : (returnSeconds ? $"{span.Minutes}'{secondsStr}" : $"{span.Minutes}'{secondsStr}\"{milliseconds}");
    }

    public static string GetTimeStr(long time)
    {
        string timeString = "";
        // Shows only the largest non-zero unit. The day count is rounded up when more than 12
        // hours remain: 1 day 13 h gives 2 days, 1 day 12 h gives 1.
        TimeSpan span = TimeSpan.FromSeconds(time);
        if (span.Days != 0)
        {
            if (span.Hours > 12)
                timeString = string.Format(StringManager.GetString("FormatN_D"), span.Days + 1);
            else
                timeString = string.Format(StringManager.GetString("FormatN_D"), span.Days);
        }
        else if (span.Hours != 0)
            timeString = string.Format(StringManager.GetString("FormatN_H"), span.Hours);
        else if (span.Minutes != 0)
            timeString = string.Format(StringManager.GetString("FormatN_M"), span.Minutes);
        else
            timeString = string.Format(StringManager.GetString("FormatN_SS"), span.Seconds);

        return timeString;
    }

    /// <summary>
    /// 时间缩写方法 
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetTimeStrAbbreviation(long time)
    {
        string timeString = "";
        // Same steps and format keys as GetTimeStr(long), so both give the same text for the same
        // input.
        TimeSpan span = TimeSpan.FromSeconds(time);
        if (span.Days != 0)
        {
            if (span.Hours > 12)
                timeString = string.Format(StringManager.GetString("FormatN_D"), span.Days + 1);
            else
                timeString = string.Format(StringManager.GetString("FormatN_D"), span.Days);
        }
        else if (span.Hours != 0)
            timeString = string.Format(StringManager.GetString("FormatN_H"), span.Hours);
        else if (span.Minutes != 0)
            timeString = string.Format(StringManager.GetString("FormatN_M"), span.Minutes);
        else
            timeString = string.Format(StringManager.GetString("FormatN_SS"), span.Seconds);
        return timeString;
    }

    public static string GetTimeToString(long time)
    {
        // Both instants go through StampToDateTime, so the server time and the stamp are compared
        // in the same local frame.
        DateTime date = StampToDateTime(Singleton<PlayerManager>.Instance.ServerTime);
        DateTime time1 = StampToDateTime(time);
        string showtime = "";
        string hour = "";
        string min = "";
        TimeSpan nowtime = date - time1;
        // The round trip through the short date string drops the time of day, so dayspan counts
        // calendar days, not elapsed 24-hour periods.
        DateTime day = Convert.ToDateTime(date.ToShortDateString());
        DateTime day1 = Convert.ToDateTime(time1.ToShortDateString());
        TimeSpan dayspan = day - day1;
        // More than three calendar days back shows the full date, and one to three shows a day
        // count. On the same day, an hour or more shows the stamp's HH:mm, under that minutes ago,
        // and otherwise 'JustNow'. A later stamp on the same day has non-positive Hours and
        // Minutes and also ends at 'JustNow'.
        if (dayspan.Days > 3)
        {
            showtime = string.Format(StringManager.GetString("Year_Month_Day"), time1.Year, time1.Month, time1.Day);
        }
        else if (dayspan.Days > 0)
        {

            showtime = string.Format(StringManager.GetString("FormatN_D2"), dayspan.Days);
        }
        else if (nowtime.Hours > 0)
        {
            hour = time1.Hour + "";
            if (time1.Hour < 10)
            {
                hour = "0" + time1.Hour;
            }

            min = time1.Minute + "";
            if (time1.Minute < 10)
            {
                min = "0" + time1.Minute;
            }

            showtime = hour + ":" + min;
        }
        else if (nowtime.Minutes > 0)
        {
            showtime = string.Format(StringManager.GetString("FormatN_M2"), nowtime.Minutes);
        }
        else
        {
            showtime = StringManager.GetString("JustNow");
        }

        return showtime;
    }

    /// <summary>
    /// 转换为小时或者分钟(每分钟显示1分钟,超过1小时都显示小时)
    /// </summary>
    /// <param name="minutes"></param>
    /// <returns></returns>
    public static int GetHoursOrMinutes(int minutes)
    {
        int time = 0;
        // Under an hour the minutes come back as they are; from 60 upwards the result is hours
        // rounded up, e.g. 61 → 2, 120 → 2, 150 → 3. Zero and negative inputs give 0, and the unit
        // of the result follows from the input alone.
        float surplusTime = minutes % 60;
        if (minutes <= 0)
            time = 0;
        else if (minutes < 60)
            time = minutes;
        else if (surplusTime > 0)
            time = minutes / 60 + 1;
        else if (surplusTime == 0)
            time = minutes / 60;
        return time;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        // Checks the object itself first, then walks up the hierarchy and returns the nearest
        // match, or null when no ancestor has a T.
        if (go == null) return null;
        var comp = go.GetComponent<T>();

        if (comp != null)
            return comp;

        Transform t = go.transform.parent;
        while (t != null && comp == null)
        {
            comp = t.gameObject.GetComponent<T>();
            t = t.parent;

        }
        return comp;
    }

    /// <summary> 
    /// 世界坐标转UI坐标(中心为0点) 
    /// </summary>
    public static Vector2 WordToUIPoint(Vector3 wordPosition)
    {
        CanvasScaler canvasScaler = UIManager.Instance.canvas.GetComponent<CanvasScaler>();
        // Screen pixels per reference pixel, blended linearly between the width and height ratios
        // by matchWidthOrHeight.
        float ratio = Screen.width / canvasScaler.referenceResolution.x * (1 - canvasScaler.matchWidthOrHeight) + Screen.height / canvasScaler.referenceResolution.y * canvasScaler.matchWidthOrHeight;

        Vector2 viewportPos = Camera.main.WorldToScreenPoint(wordPosition);
        // Dividing by ratio gives reference-resolution units, and subtracting half the reference
        // size puts the origin at the centre. Example: reference 1920×1080, screen 960×540, match
        // 0.5 gives ratio 0.5, so screen point (480,270) maps to (960,540) − (960,540) = (0,0).
        Vector2 temp = new Vector2((viewportPos.x / ratio) - (canvasScaler.referenceResolution.x / 2f), (viewportPos.y / ratio) -
                                  (canvasScaler.referenceResolution.y / 2f));
        return new Vector2(temp.x, temp.y);
    }

    /// <summary> 
    /// 世界坐标转UI世界坐标
    /// </summary>
    public static Vector3 WordToUIWordPoint(Vector3 wordPosition)
    {
        Canvas mainCanvas = UIManager.Instance.canvas;
        Camera canvasCamera = UIManager.Instance.UICamera;
        Vector3 viewportPos = Camera.main.WorldToScreenPoint(wordPosition);
        // The depth passed is the canvas's z distance from the UI camera, so the unprojected point
        // lands on the canvas plane.
        Vector3 temp = canvasCamera.ScreenToWorldPoint(new Vector3(viewportPos.x, viewportPos.y, mainCanvas.transform.position.z - canvasCamera.transform.position.z));
        return temp;
    }

    public static void SetRectTransformSize(RectTransform trans, Vector2 newSize)
    {
        Vector2 oldSize = trans.rect.size;
        Vector2 deltaSize = newSize - oldSize;
        // The size change is split by the pivot so the pivot stays put. With pivot x 0.5 and width
        // 100 → 140, offsetMin.x moves by −20 and offsetMax.x by +20; with pivot x 0, all 40 go to
        // the right edge.
        trans.offsetMin = trans.offsetMin - new Vector2(deltaSize.x * trans.pivot.x, deltaSize.y * trans.pivot.y);
        trans.offsetMax = trans.offsetMax + new Vector2(deltaSize.x * (1f - trans.pivot.x), deltaSize.y * (1f - trans.pivot.y));
    }

    /// <summary>
    /// string转换成Vector3
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static Vector3 StringToVector3(string pos)
    {
        // Reads the "(x,y,z)" text that Vector3ToString writes. Parentheses are optional, values
        // past the third are ignored, and fewer than three make the indexing throw.
        pos = pos.Replace("(", string.Empty).Replace(")", string.Empty);
        string[] strs = pos.Split(new char[] { ',' });
        Vector3 vec = new Vector3(float.Parse(strs[0]), float.Parse(strs[1]), float.Parse(strs[2]));
        return vec;
    }
    /// <summary>
    /// 转换成string Vector3(x,y,z)
    /// </summary>
    /// <param name="vec"></param>
    /// <returns></returns>
    public static string Vector3ToString(Vector3 vec)
    {
        // The floats use the default formatting of the current culture, the same culture
        // float.Parse reads with in StringToVector3.
        string str = "(" + vec.x + "," + vec.y + "," + vec.z + ")";
        return str;
    }

    /// <summary>
    /// 根据飞机属性返回对应的字符串描述（★★★）
    /// </summary>
    public static string GetPlaneLv(AircraftConfig aircraftConfig)
    {
        string str;
        // Star 0 and unknown values give no stars, and 1 gives a plain star. 2 and 3 are wrapped
        // in Level_Blue and Level_Red colour tags.
        switch (aircraftConfig.Star)
        {
            case 0://精英
                str = string.Empty;
                break;
            case 1://稀有
                str = "★";
                break;
            case 2://史诗
                str = ColorText(Palette.Level_Blue, "★★");
                break;
            case 3://传说
                str = ColorText(Palette.Level_Red, "★★★");
                break;
            default:
                str = string.Empty;
                break;
        }

        return str;
    }

    public static float GetPercent(int rank)
    {
        //计算最大万分比
        System.Double valuePercent = System.Math.Floor((rank / 1e9f) * 10000f);
        // Negative ranks are returned unchanged. Otherwise rank is read as parts per billion,
        // floored to parts per ten thousand and divided by 100. Example: 123,456,789 gives 1234,
        // then 12.34, and 1,000,000,000 gives 100.
        if (rank < 0)
        {
            return rank;
        }
        else
        {
            return (int)valuePercent / 100f;
        }
    }

    /// <summary>
    /// 当前设置项-Rank仪表盘上data值设定字体颜色
    /// </summary>
    public static void SetTOPTextColor(Text topText, float percent, string str)
    {
        topText.text = str;
        // percent is in percent units, so 5 becomes 0.05. Negative values, up to 5%, up to 10% and
        // the rest each get their own vertical gradient, the last plain white. The Text must carry
        // a UnityEngine.UI.Gradient, or the property sets throw.
        float thePercent = percent / 100f;
        UnityEngine.UI.Gradient gradient = topText.GetComponent<UnityEngine.UI.Gradient>();
        gradient.GradientType = UnityEngine.UI.Gradient.Type.Vertical;
        if (thePercent < 0f)
        {
            gradient.EffectGradient = new UnityEngine.Gradient { colorKeys = new GradientColorKey[] { new GradientColorKey(new Color(0.92941177f, 0.7921569f, 1f), 0f), new GradientColorKey(new Color(0.92941177f, 0.7921569f, 1f), 0.5f), new GradientColorKey(new Color(0.9764706f, 0.93333334f, 0.9882353f), 1f) } };
        }
        else if (thePercent <= 0.05f)
        {
            gradient.EffectGradient = new UnityEngine.Gradient { colorKeys = new GradientColorKey[] { new GradientColorKey(new Color(1f, 0.70980394f, 0.34509805f), 0.0f), new GradientColorKey(new Color(0.92156863f, 0.827451f, 0.4745098f), 0.25f), new GradientColorKey(new Color(0.9882353f, 0.9764706f, 0.76862746f), 0.5f), new GradientColorKey(new Color(1f, 1f, 1f), 1f) } };
        }
        else if (thePercent <= 0.1f)
        {
            gradient.EffectGradient = new UnityEngine.Gradient { colorKeys = new GradientColorKey[] { new GradientColorKey(new Color(0.37254903f, 0.49411765f, 0.6784314f), 0f), new GradientColorKey(new Color(0.7921569f, 0.96862745f, 1f), 0.5f), new GradientColorKey(new Color(0.8509804f, 0.9843137f, 0.9882353f), 1f) } };
        }
        else
        {
            gradient.EffectGradient = new UnityEngine.Gradient { colorKeys = new GradientColorKey[] { new GradientColorKey(new Color(1f, 1f, 1f), 0.0f), new GradientColorKey(new Color(1f, 1f, 1f), 1f) } };
        }
    }

    /// <summary>
    /// 根据不同段位，有不同的“位次”显示方式
    /// </summary>
    public static string GetRankString(int rank)
    {
        string rankString;
        // Exactly 100 percent gives the text "-1". Other non-negative ranks show RANK_MAX_3D with
        // the percent truncated (12.34 → 12%), and negative ranks show RANK_MAX_2D with the
        // absolute value.
        if (GetPercent(rank) == 100f)
        {
            rankString = "-1";
        }
        else if (rank >= 0)
        {
            rankString = Global.RANK_MAX_3D + "  " + (int)GetPercent(rank) + "%";
        }
        else
        {
            rankString = Global.RANK_MAX_2D + "  " + Mathf.Abs(rank);
        }

        return rankString;

    }
    //字体大小和颜色动画
    public static void SetFontSizeAnimAndColor(Text text, int value, Color color)
    {
        int size = (int)text.fontSize;
        text.color = color;
        // The colour changes at once, while the size is tweened over 0.2 s in a captured local and
        // copied to fontSize on each update.
        DOTween.To(() => size, x => size = x, value, 0.2f).OnUpdate(() => { text.fontSize = size; });
    }

    //获取金钱数，按货币符号把金额放入数组对应位置，其余位置为"0"
    public static string[] GetMoney(string str)
    {
        string[] strs = new string[3];
        // The first character picks the slot: $ or G (gold) is 0, ￥ or D (diamonds) is 1 and € is
        // 2, as the shop screens read the same letter for the currency icon. Any other symbol
        // leaves all three slots null.
        string tmpStr = str.Substring(0, 1);
        // An empty string makes Substring throw, and a one-character string yields an empty
        // amount. The array always has three slots.
        string money = str.Substring(1, str.Length - 1);

        if (tmpStr == "$" || tmpStr == "G")
        {
            strs[0] = money;
            strs[1] = "0";
            strs[2] = "0";
        }
        else if (tmpStr == "￥" || tmpStr == "D")
        {
            strs[0] = "0";
            strs[1] = money;
            strs[2] = "0";
        }
        else if (tmpStr == "€")
        {
            strs[0] = "0";
            strs[1] = "0";
            strs[2] = money;
        }

        return strs;
    }

    public static long GetTrailTime(string time)
    {
        // The last character is the unit, matched against Global's hour and day suffixes, and the
        // rest is parsed as an int. Example: 3 with the day suffix gives 3 × 86,400 = 259,200
        // seconds. Other suffixes give 0, and a non-numeric prefix makes int.Parse throw.
        string tmpStr = time.Substring(time.Length - 1, 1);
        long subscribeTime;
        switch (tmpStr)
        {
            case Global.PAYTIME_APPLICABLE_HOUR:
                string tmp = time.Substring(0, time.Length - 1);
                subscribeTime = int.Parse(tmp) * 60 * 60;
                break;
            case Global.PAYTIME_APPLICABLE_DAY:
                tmp = time.Substring(0, time.Length - 1);
                subscribeTime = int.Parse(tmp) * 24 * 60 * 60;
                break;
            default:
                subscribeTime = 0;
                break;
        }

        return subscribeTime;
    }

    //算字符串的长度，一个汉字的长度等于两个字符
    public static int GetStringLength(string str)
    {
        int wordLength = 0, byteLength = 0;
        while (byteLength < str.Length)
        {
            // Each UTF-16 code unit up to U+024F (ASCII and the Latin blocks) counts 1 and
            // anything else 2, so "ab中" gives 4. A surrogate pair is two units and counts 4.
            if (str[byteLength] >= '\0' && str[byteLength] <= '\u024F')
            {
                wordLength++;
            }
            else
            {
                wordLength += 2;
            }
            byteLength++;
        }
        return wordLength;
    }

    public static bool StringIsNotBlank(string str)
    {
        bool flag = false;
        int i = 0;
        // Returns true at the first character that is neither an ASCII space nor U+3000
        // ideographic space. An empty string gives false, and tabs or line breaks count as
        // content.
        while (i < str.Length)
        {
            if (str[i] == ' ')
            {
                i++;
            }
            else if (str[i] == '　')
            {
                i++;
            }
            else
            {
                flag = true;
                break;
            }
        }
        return flag;
    }

    public static string OperationalCharacter(string str)
    {
        int i = 0;
        while (i < str.Length)
        {
            // Drops C0 control characters, DEL, the Control Pictures block U+2400–U+243F, no-break
            // space, soft hyphen and several C1 code points.
            if (((str[i] >= 0) && (str[i] <= 0x1f)) || (str[i] == 0x7f) ||
                ((str[i] >= 0x2400) && (str[i] <= 0x243f)) ||
                (str[i] == 0xa0) || (str[i] == 0xad) || (str[i] == 0x90) || (str[i] == 0x8f) || (str[i] == 0x9d) || (str[i] == 0x81))
            {
                str = str.Remove(i, 1);
                // Stepping back cancels the i++ below, so the character that slid into slot i
                // after the removal is checked too.
                i--;
            }
            i++;
        }
        return str;
    }

    public static int GetprocessorFrequency()
    {
        int processorFrequency = 0;
        // Unity reports this in MHz, or 0 when the platform cannot tell.
        processorFrequency = SystemInfo.processorFrequency;
        return processorFrequency;
    }
    /// <summary>
    /// 将Vector3转换为协议格式 
    /// </summary>
    public static Position Vector3ToPostion(float x, float y, float z)
    {
        Position position = new Position();
        // Protocol positions are fixed-point tenths, and the cast truncates toward zero: 1.27 → 12
        // and −1.27 → −12, which PostionToVector3 turns back into 1.2 and −1.2.
        position.x = (int)(x * 10f);
        position.y = (int)(y * 10f);
        position.z = (int)(z * 10f);

        return position;
    }

    public static Vector3 PostionToVector3(int x, int y, int z)
    {
        return new Vector3((x / 10f), (y / 10f), (z / 10f));
    }

    /// <summary>
    /// 面板及标题栏的移动动画
    /// </summary>
    public static void PanelTitleAnimation(Transform transform, float y, bool isOpen)
    {
        if (transform != null)
        {
            // Closing snaps the panel to y at once, while opening tweens it there over 0.2 s with
            // linear easing.
            if (!isOpen)
            {
                Vector3 oldVec = transform.transform.position;
                transform.transform.position = new Vector3(oldVec.x, y, oldVec.z);
            }
            else
            {
                transform.DOMoveY(y, 0.2f).SetEase(Ease.Linear);
            }
        }
        // The title panel is found from the static TitlePanel.m_title and moved the same way, to
        // world heights 40 and 26.6. This part runs even when transform is null.
        TitlePanel TP = TitlePanel.m_title.GetComponentInParent<TitlePanel>();
        if (!isOpen)
        {
            Vector3 oldVec = TP.transform.position;
            TP.transform.position = new Vector3(oldVec.x, 40f, oldVec.z);
        }
        else
        {
            TP.transform.DOMoveY(26.6f, 0.2f).SetEase(Ease.Linear);
        }
    }
    /// <summary>
    /// 版本对比
    /// </summary>
    public static bool CompareVersion(string versionData1, string versionData2)
    {
        bool IsLegal;
        // System.Version compares numbers component by component, so "1.10.0" ≥ "1.9.2" is true. A
        // missing component counts lower, so "1.2" < "1.2.0", and malformed text throws.
        Version verin1 = new Version(versionData1);
        Version verin2 = new Version(versionData2);
        if (verin1 >= verin2)
        {
            IsLegal = true;
        }
        else
        {
            IsLegal = false;
        }
        return IsLegal;
    }
    /// <summary>
    /// 获取客戶端版本号
    /// </summary>
    public static string GetClientVersion()
    {
        // Application.version is the version string set in the player settings.
        string client_version = Application.version;
        return client_version;
    }
    /// <summary>
    /// 判断维护时间是否合理(小于24小时,大于当前时间的维护时间点)
    /// </summary>
    public static bool MaintainingTimeIsLegal(long MaintainingTimeTimeStamp)
    {
        bool IsLegal;
        DateTime date = Utility.StampToDateTime(MaintainingTimeTimeStamp);
        DateTime date1 = Utility.StampToDateTime(Utility.Timestamp);
        TimeSpan span = date - date1;
        // Both times pass through the same conversion, so the local offset cancels. TotalHours ≤
        // 24 lets exactly 24 h through, but Days == 0 then fails, so the window runs from now to
        // just under 24 hours. Now comes from the device clock via Timestamp, not from the server
        // time.
        if (span.TotalSeconds >= 0 && span.TotalHours <= 24 && span.Days == 0)
        {
            IsLegal = true;
        }
        else
        {
            IsLegal = false;
        }
        return IsLegal;
    }
}
