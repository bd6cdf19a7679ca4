/// <summary>
/// Element type of DebugMgr's Interactions list. Nothing reads or fills that list, so the type
/// has no members.
/// </summary>
public class DebugInteraction
{
}
