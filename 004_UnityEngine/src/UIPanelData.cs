/// <summary>
/// Describes one panel by path, UIType and two flags; its name is the text after the last slash, so
/// Panles/HintPopup gives HintPopup.
/// </summary>
public class UIPanelData
{
    public UIType uiType;
    public string path;
    public string name;
    public bool bRecord;
    public bool bCache;

    public UIPanelData(string path, UIType uiType, bool bRecord, bool bCache)
    {
        this.path = path;
        this.name = path.Substring(path.LastIndexOf('/') + 1);
        this.uiType = uiType;
        this.bRecord = bRecord;
        this.bCache = bCache;
    }
}
