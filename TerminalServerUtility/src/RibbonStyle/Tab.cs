using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RibbonStyle
{
    /// <summary>
    /// A tab of a <see cref="TabStrip"/>. Clicking it makes it the strip's selected tab, which in
    /// turn shows its <see cref="TabStripPage"/> in the <see cref="TabPageSwitcher"/> attached to
    /// the strip.
    /// </summary>
    public class Tab : ToolStripButton
    {
        private TabStripPage tabStripPage;

        /// <summary>
        /// The page shown while this tab is selected. Setting it on the selected tab raises the
        /// strip's SelectedTabChanged again, so the designer may set it after SelectedTab.
        /// </summary>
        [DefaultValue(null)]
        public TabStripPage TabStripPage
        {
            get { return tabStripPage; }
            set
            {
                if (tabStripPage == value)
                {
                    return;
                }
                tabStripPage = value;
                TabStrip strip = Owner as TabStrip;
                if (strip != null && strip.SelectedTab == this)
                {
                    strip.OnSelectedTabChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Selects this tab before raising Click, so Click handlers already see the new selection.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            TabStrip strip = Owner as TabStrip;
            if (strip != null)
            {
                strip.SelectedTab = this;
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Keeps Checked equal to "is the strip's selected tab": the designer sets Checked on every
        /// tab, and only the selected one may stay checked.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            TabStrip strip = Owner as TabStrip;
            if (strip != null && strip.SelectedTab != null && Checked != (strip.SelectedTab == this))
            {
                Checked = !Checked;
                return;
            }
            base.OnCheckedChanged(e);
        }
    }
}
