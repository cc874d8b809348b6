// Stand-in for Zen.Barcode (Zen.Barcode.Rendering.Framework): the QR drawer the program asks the
// factory for. The QR code itself is made by the QRCoder package; this draws its modules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using QRCoder;

namespace Zen.Barcode
{
    public static class BarcodeDrawFactory
    {
        public static CodeQrBarcodeDraw CodeQr
        {
            get { return new CodeQrBarcodeDraw(); }
        }
    }

    public class CodeQrBarcodeDraw
    {
        /// <summary>
        /// Draws text as a QR code, black on white with a four-module quiet zone, as close to
        /// maxBarHeight pixels square as whole pixels per module allow (at least one per module).
        /// </summary>
        public Image Draw(string text, int maxBarHeight)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.M))
            {
                List<BitArray> modules = data.ModuleMatrix;
                int count = modules.Count;
                int scale = Math.Max(1, (int)Math.Round((double)maxBarHeight / count));
                Bitmap image = new Bitmap(count * scale, count * scale);
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.Clear(Color.White);
                    for (int y = 0; y < count; y++)
                    {
                        for (int x = 0; x < count; x++)
                        {
                            if (modules[y][x])
                            {
                                graphics.FillRectangle(Brushes.Black, x * scale, y * scale, scale, scale);
                            }
                        }
                    }
                }
                return image;
            }
        }
    }
}
