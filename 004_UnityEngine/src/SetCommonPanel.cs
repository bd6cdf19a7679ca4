/*
 * Fills a scrolling panel from an array of tagged strings: entries starting with the image tag
 * become sprite images, and all others become text rows, some of which can be clickable links.
 * Awake finds the content container and loads the two row prefabs, so it must run before SetItem.
 * SetItem reuses pooled instances from earlier calls, creates more only when needed, fills them in
 * array order, and hides any that are left over. Text entries are handled by setTextUI and image
 * entries by WsetImageUI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Events;
using UnityEngineExt;
public class SetCommonPanel : MonoBehaviour
{
    /// <summary>
    /// Parent for every row. Rows are placed under it, and its width sets text and default image
    /// widths.
    /// </summary>
    private Transform content;
    private GameObject text_image;
    private GameObject line;
    /// <summary>
    /// Pools that only grow. Each holds instances made from one prefab, kept across SetItem calls
    /// so rows can be reused.
    /// </summary>
    private List<GameObject> texts = new List<GameObject>();
    private List<GameObject> lines = new List<GameObject>();
    void Awake()
    {
        content = transform.Find("ScrollView/Viewport/content");
        text_image = AssetManager.Load(ResourcePath.UIItemPath+"text_image") as GameObject;
        line = AssetManager.Load(ResourcePath.UIItemPath+"line") as GameObject;
    }
    public void SetItem(string[] arr)
    {
        int text_count = 0;
        int line_count = 0;
        // The first pass only counts each kind, so the pools can be grown before any row is
        // filled.
        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i].StartsWith(GlobalVar.ItemDataType.Image))
            {
                line_count++;
            }
            else
            {
                text_count++;
            }
        }
        while (texts.Count < text_count)
        {
            GameObject text_go = GameObject.Instantiate(text_image);
            texts.Add(text_go);
        }
        while (lines.Count < line_count)
        {
            GameObject go = GameObject.Instantiate(line);
            lines.Add(go);
        }
        int text_index = 0;
        int line_index = 0;
        // Rows are handed out in array order, and each one is moved to the last sibling. The panel
        // order therefore follows the array order. For example, ["a", image, "b"] uses texts[0],
        // lines[0], texts[1].
        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i].StartsWith(GlobalVar.ItemDataType.Image))
            {
                WsetImageUI(arr[i], lines[line_index]);
                line_index++;
            }
            else
            {
                setTextUI(arr[i], texts[text_index], i);
                text_index++;
            }
        }
        // Instances beyond this call's counts stay parented but are hidden. A later call with more
        // entries shows them again.
        for (int i = text_count; i < texts.Count; i++)
        {
            texts[i].gameObject.SetActive(false);
        }
        for (int i = line_count; i < lines.Count; i++)
        {
            lines[i].gameObject.SetActive(false);
        }
    }
    private void setTextUI(string info1, GameObject go, int index)
    {
        Button btn;
        Text text;
        string content;
        go.transform.SetParent(this.content, false);
        go.transform.SetAsLastSibling();
        go.gameObject.SetActive(true);
        btn = go.GetComponent<Button>();
        // A reused row may still hold a link listener from an earlier call, so all listeners are
        // cleared first.
        btn.onClick.RemoveAllListeners();
        text = go.GetComponent<Text>();
        content = string.Empty;
        if (info1.StartsWith(GlobalVar.ItemDataType.ArrowBoldFont))
        {
            int url_index;
            int url_last_index;
            string url;
            // The link target is the text between the first and the last double quote in the
            // entry.
            url_index = info1.IndexOf('"');
            url_last_index = info1.LastIndexOf('"');
            url = info1.Substring(url_index + 1, url_last_index - url_index - 1);
            int text_start;
            int is_bold;
            // The shown label runs from one character after the bold-start marker up to the last
            // bold marker.
            text_start = info1.IndexOf(GlobalVar.ItemDataType.boldFontStart);
            is_bold = info1.LastIndexOf(GlobalVar.ItemDataType.boldFont);
            content = info1.Substring(text_start + 1, is_bold - (text_start + 1));
            // The lambda captures this call's url, so each link row opens its own address and then
            // plays a sound.
            btn.onClick.AddListener(() => { Application.OpenURL(url); GameMain.PlaySound(GlobalVar.AudioId.Inside, false); });
        }
        else
        {
            content = info1;
        }
        text.text = content;
        Font font;
        Font font_DBCYT;
        font = AssetManager.Load<Font>("Font/Heiti SC|STHeiti Medium");
        font_DBCYT = AssetManager.Load<Font>("Font/DBCYuT W7");
        text.fontStyle = FontStyle.Normal;
        // Only the first array entry uses the larger font and a size of 40. Later text rows use
        // size 35.
        if (index != 0)
        {
            text.font = font;
            text.fontSize = 35;
        }
        else
        {
            text.font = font_DBCYT;
            text.fontSize = 40;
        }
        // The preferred width is taken from the container's current rect, so it matches the width
        // at the moment of this call.
        Rect rect = this.content.GetComponent<RectTransform>().rect;
        float width = rect.width;
        text.GetComponent<LayoutElement>().preferredWidth = width;
    }
    private void WsetImageUI(string info2, GameObject go)
    {
        string imageURL = string.Empty;
        float img_width = 0f;
        // All image tags are removed first, and the markers are then located within the remaining
        // text.
        string info = info2.Replace(GlobalVar.ItemDataType.Image, string.Empty);
        int namestart = info.IndexOf(GlobalVar.ItemDataType.ImageName);
        int widthstart = info.IndexOf(GlobalVar.ItemDataType.ImageWidth);
        int namelast = info.IndexOf(GlobalVar.ItemDataType.ImageCompleted);
        if (widthstart < 0)
        {
            // With no width marker, the name runs from four characters past the name marker to the
            // completion marker, and the image fills the container width.
            string imagename = info.Substring(namestart + 4, namelast - (namestart + 4));
            imageURL = imagename.Replace(GlobalVar.ItemDataType.ImageEnd, string.Empty);
            Rect rect = content.GetComponent<RectTransform>().rect;
            img_width = rect.width;
        }
        else if (namestart >= widthstart)
        {
            // The width marker comes first here, so the width is read from six characters past it
            // up to the name marker.
            string imagename = info.Substring(namestart + 4, namelast - (namestart + 4));
            imageURL = imagename.Replace(GlobalVar.ItemDataType.ImageEnd, string.Empty);
            img_width = float.Parse(info.Substring(widthstart + 6, namestart - (widthstart + 6)));
        }
        else
        {
            // The name comes first here, so it ends at the width marker, and the width runs up to
            // the completion marker.
            string imagename = info.Substring(namestart + 4, widthstart - (namestart + 4));
            imageURL = imagename.Replace(GlobalVar.ItemDataType.ImageEnd, string.Empty);
            img_width = int.Parse(info.Substring(widthstart + 6, namelast - (widthstart + 6)));
        }
        go.transform.SetParent(this.content, false);
        go.transform.SetAsLastSibling();
        go.gameObject.SetActive(true);
        Sprite sp;
        Image img_UIImage;
        img_UIImage = go.GetComponent<Image>();
        sp = AtlasManager.LoadSprite(imageURL);
        img_UIImage.overrideSprite = sp;
        Rect rt = sp.rect;
        // The aspect ratio sets the height. For example, a 200×100 sprite shown 300 wide gives a
        // ratio of 2 and a height of 150.
        float img_rt = rt.width / sp.rect.height;
        img_UIImage.GetComponent<LayoutElement>().preferredWidth = img_width;
        img_UIImage.GetComponent<LayoutElement>().preferredHeight = img_width / img_rt;
    }
}
