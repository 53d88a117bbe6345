using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RibbonStyle
{
    /// <summary>
    /// Holds the <see cref="TabStripPage"/>s of a <see cref="TabStrip"/> and shows only the page
    /// of the strip's selected tab.
    /// </summary>
    public class TabPageSwitcher : Panel
    {
        private TabStrip tabStrip;
        private TabStripPage selectedTabStripPage;

        /// <summary>
        /// The strip whose selection decides the page shown. Setting it shows the page of the
        /// strip's selected tab, if there is one yet, and follows the strip's later changes.
        /// </summary>
        [DefaultValue(null)]
        public TabStrip TabStrip
        {
            get { return tabStrip; }
            set
            {
                if (tabStrip == value)
                {
                    return;
                }
                if (tabStrip != null)
                {
                    tabStrip.SelectedTabChanged -= TabStrip_SelectedTabChanged;
                }
                tabStrip = value;
                if (tabStrip != null)
                {
                    tabStrip.SelectedTabChanged += TabStrip_SelectedTabChanged;
                    ShowPageOfSelectedTab();
                }
            }
        }

        /// <summary>
        /// The page shown; every other <see cref="TabStripPage"/> child is hidden.
        /// </summary>
        [DefaultValue(null)]
        public TabStripPage SelectedTabStripPage
        {
            get { return selectedTabStripPage; }
            set
            {
                selectedTabStripPage = value;
                foreach (Control control in Controls)
                {
                    if (control is TabStripPage)
                    {
                        control.Visible = control == value;
                    }
                }
            }
        }

        /// <summary>The designer laid the pages out with this padding (frmMain does not set it).</summary>
        protected override Padding DefaultPadding
        {
            get { return new Padding(4, 0, 4, 2); }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            if (selectedTabStripPage != null && e.Control is TabStripPage)
            {
                e.Control.Visible = e.Control == selectedTabStripPage;
            }
            base.OnControlAdded(e);
        }

        private void TabStrip_SelectedTabChanged(object sender, EventArgs e)
        {
            ShowPageOfSelectedTab();
        }

        // A tab without a page (as while the designer code is still running) leaves the shown page.
        private void ShowPageOfSelectedTab()
        {
            if (tabStrip.SelectedTab != null && tabStrip.SelectedTab.TabStripPage != null)
            {
                SelectedTabStripPage = tabStrip.SelectedTab.TabStripPage;
            }
        }
    }
}
