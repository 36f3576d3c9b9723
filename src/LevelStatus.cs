/// <summary>
/// Four level states, with OPEN as value 0 and so the default.
/// </summary>
public enum LevelStatus
{
    OPEN, BLOCEKD, PASSED, IN_PROGRESS
}
