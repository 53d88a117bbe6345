using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RibbonStyle
{
    /// <summary>
    /// A group of ribbon controls: a framed box in <see cref="BaseColor"/> (<see cref="BaseColorOn"/>
    /// while the mouse is over it) with its <see cref="Caption"/> centred along the bottom edge.
    /// </summary>
    public class TabPanel : Panel
    {
        private Color baseColor = Color.FromArgb(215, 227, 242);
        private Color baseColorOn = Color.FromArgb(231, 238, 248);
        private string caption = "";
        private int opacity = 255;
        private int speed = 1;
        private bool hot;

        public TabPanel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>Background colour while the mouse is not over the panel.</summary>
        public Color BaseColor
        {
            get { return baseColor; }
            set { baseColor = value; Invalidate(); }
        }

        /// <summary>Background colour while the mouse is over the panel.</summary>
        public Color BaseColorOn
        {
            get { return baseColorOn; }
            set { baseColorOn = value; Invalidate(); }
        }

        /// <summary>Text drawn centred along the bottom edge, in ForeColor.</summary>
        [DefaultValue("")]
        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; Invalidate(); }
        }

        /// <summary>Alpha (0 to 255) of the background fill.</summary>
        [DefaultValue(255)]
        public int Opacity
        {
            get { return opacity; }
            set { opacity = Math.Max(0, Math.Min(255, value)); Invalidate(); }
        }

        /// <summary>
        /// Speed of a hover fade. Only stored: the colour changes at once, without animation.
        /// </summary>
        [DefaultValue(1)]
        public int Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        /// <summary>Returns <paramref name="color"/> with each channel scaled to percent.</summary>
        internal static Color Shade(Color color, int percent)
        {
            return Color.FromArgb(color.A, color.R * percent / 100, color.G * percent / 100,
                color.B * percent / 100);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(opacity, hot ? baseColorOn : baseColor)))
            using (Pen pen = new Pen(Shade(baseColor, 80)))
            {
                e.Graphics.FillRectangle(brush, bounds);
                e.Graphics.DrawRectangle(pen, bounds);
            }
            if (caption.Length > 0)
            {
                Rectangle captionBounds = new Rectangle(0, Height - Font.Height - 3, Width, Font.Height + 2);
                TextRenderer.DrawText(e.Graphics, caption, Font, captionBounds, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter |
                    TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            SetHot(true);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            UpdateHot();
            base.OnMouseLeave(e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            e.Control.MouseLeave += ChildMouseLeave;
            base.OnControlAdded(e);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            e.Control.MouseLeave -= ChildMouseLeave;
            base.OnControlRemoved(e);
        }

        // Moving onto a child makes the panel leave; moving off a child may leave the panel too.
        private void ChildMouseLeave(object sender, EventArgs e)
        {
            UpdateHot();
        }

        private void UpdateHot()
        {
            SetHot(ClientRectangle.Contains(PointToClient(Cursor.Position)));
        }

        private void SetHot(bool value)
        {
            if (hot != value)
            {
                hot = value;
                Invalidate();
            }
        }
    }
}
