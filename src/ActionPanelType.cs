/// <summary>
/// Four action panel kinds, with TOWERS as value 0 and so the default.
/// </summary>
public enum ActionPanelType
{
    TOWERS, BARRIERS, MANAGER, NOTHING
}
