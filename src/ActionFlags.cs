/// <summary>
/// Names three states, None, Load and Unload, valued 0, 1 and 2.
/// </summary>
public enum ActionFlags
{
    None,
    Load,
    Unload
}
