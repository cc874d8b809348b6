/*
 * Holds preset colors as "R,G,B" strings and turns such strings into Color values. It also reads
 * the background color stored for each product type in tblProductTypeSettings through the default
 * XPO session.
 */
using DevExpress.Xpo;
using System;
using System.Drawing;

namespace NORNEREN.Common_Code
{
    class StockColorScheme
    {


        /// <summary>
        /// Each preset is a comma-separated red,green,blue string in the form convertStringRGBtoRGB
        /// parses.
        /// </summary>
        public static string color1 = "159,255,255";
        public static string color2 = "213,192,192";
        public static string color3 = "168,168,255";
        public static string color4 = "252,192,222";
        public static string color5 = "255,255,128";

        public static string color6 = "255,197,127";
        public static string color7 = "182,236,182";
        public static string color8 = "182,236,182";
        public static string color9 = "182,236,182";
        public static string color10 = "182,236,182";



        /// <summary>
        /// Null input or a part count other than three gives black; an unparsable part leaves that
        /// channel at 0, so "255,x,10" gives (255,0,10).
        /// </summary>
        public static Color convertStringRGBtoRGB(string rgb)
        {

            int r = 0;
            int g = 0;
            int b = 0;

            if (rgb != null)
            {

                string[] rgb_strings = rgb.Split(new char[] { ',' });

                if (rgb_strings.Length == 3)
                {

                    Int32.TryParse(rgb_strings[0], out r);
                    Int32.TryParse(rgb_strings[1], out g);
                    Int32.TryParse(rgb_strings[2], out b);


                }

            }
            return Color.FromArgb(r, g, b);
        }

        public static Color getProductTypeColor(string product_type)
        {
            // Doubling single quotes keeps a quote in the name inside the SQL string literal; null
            // becomes an empty name.
            string safe_product_type = (product_type ?? "").Replace("'", "''");
            object qResult = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Background_Color FROM tblProductTypeSettings WHERE Product_Type = '" + safe_product_type + "'");

            // No matching row gives white.
            if (qResult != null)
            {
                return convertStringRGBtoRGB(qResult.ToString());
            }
            else
            {
                return Color.White;
            }

        }

    }
}
