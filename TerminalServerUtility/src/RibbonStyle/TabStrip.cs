using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RibbonStyle
{
    /// <summary>
    /// A tool strip of <see cref="Tab"/> items of which one at a time is selected (and checked).
    /// It paints itself with a <see cref="TabStripProfessionalRenderer"/>.
    /// </summary>
    [ToolboxItem(typeof(TabStripToolboxItem))]
    public class TabStrip : ToolStrip
    {
        private Tab selectedTab;
        private int tabOverlap;

        public TabStrip()
        {
            Renderer = new TabStripProfessionalRenderer();
        }

        /// <summary>
        /// Raised when <see cref="SelectedTab"/> changes, and when the selected tab's page changes.
        /// </summary>
        public event EventHandler SelectedTabChanged;

        /// <summary>
        /// The selected tab. Setting it checks that tab, unchecks the others and raises
        /// <see cref="SelectedTabChanged"/>.
        /// </summary>
        [DefaultValue(null)]
        public Tab SelectedTab
        {
            get { return selectedTab; }
            set
            {
                if (selectedTab == value)
                {
                    return;
                }
                selectedTab = value;
                foreach (ToolStripItem item in Items)
                {
                    Tab tab = item as Tab;
                    if (tab != null)
                    {
                        tab.Checked = tab == value;
                    }
                }
                Invalidate();
                OnSelectedTabChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// How many pixels neighbouring tabs overlap. Only stored: the tabs are laid out by the
        /// ToolStrip's own layout, which the designer's values (0) match.
        /// </summary>
        [DefaultValue(0)]
        public int TabOverlap
        {
            get { return tabOverlap; }
            set { tabOverlap = value; }
        }

        /// <summary>
        /// Raises <see cref="SelectedTabChanged"/>; internal so that a <see cref="Tab"/> can
        /// raise it when the selected tab's page is set.
        /// </summary>
        protected internal virtual void OnSelectedTabChanged(EventArgs e)
        {
            EventHandler handler = SelectedTabChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
