namespace SyroRa.Utils.Messages;

/// <summary>
/// Tells the shell whether its info button is shown.
/// </summary>
public class InfoButtonVisibilityMessage
{
    public InfoButtonVisibilityMessage(bool isVisible)
    {
        IsVisible = isVisible;
    }

    public bool IsVisible { get; }
}
