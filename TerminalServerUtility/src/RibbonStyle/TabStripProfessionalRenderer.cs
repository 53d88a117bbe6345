using System.Drawing;
using System.Windows.Forms;

namespace RibbonStyle
{
    /// <summary>
    /// Paints a <see cref="TabStrip"/>: a flat background in the strip's BackColor, the selected
    /// tab filled with <see cref="BaseColor"/> and the tab under the mouse outlined in
    /// <see cref="HaloColor"/>. Everything else is left to the professional renderer.
    /// </summary>
    public class TabStripProfessionalRenderer : ToolStripProfessionalRenderer
    {
        private Color haloColor = Color.FromArgb(254, 209, 94);
        private Color baseColor = Color.FromArgb(215, 227, 242);

        /// <summary>Outline colour of the tab under the mouse.</summary>
        public Color HaloColor
        {
            get { return haloColor; }
            set { haloColor = value; }
        }

        /// <summary>Fill colour of the selected tab; it should match the pages' BaseColor.</summary>
        public Color BaseColor
        {
            get { return baseColor; }
            set { baseColor = value; }
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(e.ToolStrip.BackColor))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // No border: the selected tab runs into the page below it.
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            Tab tab = e.Item as Tab;
            if (tab == null)
            {
                base.OnRenderButtonBackground(e);
                return;
            }
            TabStrip strip = e.ToolStrip as TabStrip;
            Rectangle bounds = new Rectangle(0, 0, tab.Width - 1, tab.Height);
            if (strip != null && strip.SelectedTab == tab)
            {
                using (SolidBrush brush = new SolidBrush(baseColor))
                using (Pen pen = new Pen(TabPanel.Shade(baseColor, 75)))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                    e.Graphics.DrawLine(pen, bounds.Left, bounds.Bottom, bounds.Left, bounds.Top);
                    e.Graphics.DrawLine(pen, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
                    e.Graphics.DrawLine(pen, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
                }
            }
            if (tab.Selected)
            {
                using (Pen pen = new Pen(haloColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, tab.Width - 1, tab.Height - 1);
                }
            }
        }
    }
}
