namespace RibbonStyle
{
    /// <summary>
    /// The page a <see cref="Tab"/> shows in a <see cref="TabPageSwitcher"/>; it holds the tab's
    /// <see cref="TabPanel"/> groups and paints like a panel without a caption.
    /// </summary>
    public class TabStripPage : TabPanel
    {
    }
}
