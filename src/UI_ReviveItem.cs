/// <summary>
/// The revive item prompt.
/// </summary>
public class UI_ReviveItem : UI_Base {
}
