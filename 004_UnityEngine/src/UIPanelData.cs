/// <summary>
/// Settings for one screen. bCache decides whether hiding deactivates or destroys it.
/// </summary>
public class UIPanelData
{
    public UIType uiType;
    public string path;
    public string name;
    public bool bRecord;
    public bool bCache;
}
