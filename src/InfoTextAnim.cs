/// <summary>
/// The scale animation of an info panel, which can also pulse: shrink, then grow back once its
/// content has changed.
/// </summary>
public class InfoTextAnim : xyScaleAnim
{
    public void GoBackForward()
    {
        GoBack();
        reopen = true;
    }
}
