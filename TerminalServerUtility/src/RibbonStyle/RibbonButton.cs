using System;
using System.Drawing;
using System.Windows.Forms;

namespace RibbonStyle
{
    /// <summary>
    /// A ribbon button: it always shows <see cref="img"/> as its Image, and behind it, stretched
    /// as BackgroundImage, <see cref="img_on"/> while the mouse is over it, <see cref="img_click"/>
    /// while it is pressed and <see cref="img_back"/> otherwise.
    /// </summary>
    public class RibbonButton : Button
    {
        private Image image;
        private Image imageOn;
        private Image imageClick;
        private Image imageBack;
        private bool hot;
        private bool pressed;

        /// <summary>The button's picture; setting it also sets Image.</summary>
        public Image img
        {
            get { return image; }
            set { image = value; Image = value; }
        }

        /// <summary>Background while the mouse is over the button.</summary>
        public Image img_on
        {
            get { return imageOn; }
            set { imageOn = value; UpdateBackground(); }
        }

        /// <summary>Background while the button is pressed.</summary>
        public Image img_click
        {
            get { return imageClick; }
            set { imageClick = value; UpdateBackground(); }
        }

        /// <summary>Background while the button is neither hot nor pressed; may be null.</summary>
        public Image img_back
        {
            get { return imageBack; }
            set { imageBack = value; UpdateBackground(); }
        }

        /// <summary>Name of an image file for the button. Only stored.</summary>
        public string filename { get; set; }

        /// <summary>Folder of <see cref="filename"/>. Only stored.</summary>
        public string folder { get; set; }

        /// <summary>Background colour of the button's information tip. Only stored.</summary>
        public Color InfoColor { get; set; }

        /// <summary>Text of the button's information tip. Only stored.</summary>
        public string InfoComment { get; set; }

        /// <summary>Image name of the button's information tip. Only stored.</summary>
        public string InfoImage { get; set; }

        /// <summary>Title of the button's information tip. Only stored.</summary>
        public string InfoTitle { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            hot = true;
            UpdateBackground();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hot = false;
            UpdateBackground();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                pressed = true;
                UpdateBackground();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                pressed = false;
                hot = ClientRectangle.Contains(e.Location);
                UpdateBackground();
            }
            base.OnMouseUp(e);
        }

        private void UpdateBackground()
        {
            BackgroundImage = pressed ? imageClick : hot ? imageOn : imageBack;
        }
    }
}
