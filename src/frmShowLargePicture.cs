/*
 * Opens a window that shows one image, sized to the image but never larger than the primary
 * screen's working area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN
{
    /// <summary>
    /// Shows a picture (e.g. a product's image) at full size, scaled down to the screen when it is larger.
    /// </summary>
    public class frmShowLargePicture : Form
    {
        private PictureBox pbLargePicture;

        public frmShowLargePicture(Image image, string caption)
        {
            InitializeComponent();
            pbLargePicture.Image = image;
            Text = caption;
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            // A 3000x2000 image on a 1920x1040 working area gives a 1880x960 client area, and Zoom
            // then shrinks the image to fit while keeping its aspect ratio.
            ClientSize = new Size(Math.Min(image.Width, screen.Width - 40), Math.Min(image.Height, screen.Height - 80));
        }

        private void InitializeComponent()
        {
            this.pbLargePicture = new PictureBox();
            this.pbLargePicture.Dock = DockStyle.Fill;
            this.pbLargePicture.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbLargePicture.BackColor = Color.White;
            this.pbLargePicture.Name = "pbLargePicture";
            this.Controls.Add(this.pbLargePicture);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmShowLargePicture";
        }
    }
}
