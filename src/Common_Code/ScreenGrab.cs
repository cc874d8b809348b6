using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace NORNEREN.Common_Code {
    /// <summary>
    /// Pictures of the application's windows, and small previews of them.
    /// </summary>
    public static class ScreenGrab {
        /// <summary>The widest a preview is drawn, in pixels.</summary>
        private const int PreviewWidth = 460;
        /// <summary>
        /// What is on screen where the window is, as a PNG -- or <c>null</c> for
        /// a window that is gone, minimised, has no size, or could not be copied.
        /// </summary>
        public static byte[] OfWindow(Form window) {
            try {
                // A minimised window's bounds are not where it appears on screen, so it is not
                // copied.
                if (window == null || window.IsDisposed || window.WindowState == FormWindowState.Minimized) return null;

                var bounds = window.Bounds;
                if (bounds.Width <= 0 || bounds.Height <= 0) return null;

                using (var bitmap = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format24bppRgb)) {
                    using (var graphics = Graphics.FromImage(bitmap)) {
                        // This copies whatever is on screen at those bounds, including anything
                        // covering the window.
                        graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size, CopyPixelOperation.SourceCopy);
                    }
                    using (var png = new MemoryStream()) {
                        bitmap.Save(png, ImageFormat.Png);
                        return png.ToArray();
                    }
                }
            }
            catch {
                // Any failure, including a capture from a locked session, gives null rather than
                // an exception.
                return null;
            }
        }
        /// <summary>
        /// The size of a picture in words -- megabytes to one decimal from a
        /// tenth of one up, kilobytes below that; <c>null</c> for no picture.
        /// </summary>
        public static String Describe(byte[] png) {
            if (png == null || png.Length == 0) return null;

            // For example, 51,200 bytes is about 0.049 MB, which is written as "50 KB".
            var megabytes = png.Length / 1024d / 1024d;
            if (megabytes >= 0.1) return megabytes.ToString("0.0") + " MB";
            // Anything under 1 KB is still shown as "1 KB".
            return Math.Max(1, png.Length / 1024) + " KB";
        }
        /// <summary>
        /// The PNG as a small JPEG, as a <c>data:image/jpeg;base64,…</c> URI a browser
        /// can show.  It is drawn down to at most <see cref="PreviewWidth"/> pixels
        /// wide before it is encoded.
        ///
        /// Returns <c>null</c> for no picture, or one that could not be read.
        /// </summary>
        public static String PreviewDataUri(byte[] png) {
            if (png == null || png.Length == 0) return null;

            try {
                using (var source = new MemoryStream(png))
                using (var original = Image.FromStream(source)) {
                    // Smaller pictures are never enlarged; a 1,920-pixel-wide picture is drawn 460
                    // wide.
                    var width = Math.Min(PreviewWidth, original.Width);
                    // For example, 1920×1080 scales to 460×259 (1080 × 460/1920 = 258.75,
                    // rounded); the height is never below 1.
                    var height = Math.Max(1, (Int32)Math.Round(original.Height * (width / (Double)original.Width)));

                    using (var small = new Bitmap(width, height, PixelFormat.Format24bppRgb)) {
                        using (var graphics = Graphics.FromImage(small)) {
                            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                            graphics.DrawImage(original, new Rectangle(0, 0, width, height));
                        }

                        using (var jpeg = new MemoryStream()) {
                            small.Save(jpeg, ImageFormat.Jpeg);
                            return "data:image/jpeg;base64," + Convert.ToBase64String(jpeg.ToArray());
                        }
                    }
                }
            }
            catch {
                return null;
            }
        }
    }
}
