using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Database_Objects;
using NORNEREN.CommonCode;
using DevExpress.Xpo;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// The colours a Routing Line is drawn in, shared by the grids that show it and by the legend that
    /// explains them.
    /// </summary>
    public static class RoutingLineColours
    {
        /// <summary>
        /// The work centre code for sub-assembly work. Its lines turn a different colour once the
        /// estimate is complete.
        /// </summary>
        public const string SubAssemblyCode = "MFR";

        public static readonly Color SubAssembly = Color.LightSteelBlue;
        public static readonly Color SubAssemblyComplete = Color.MediumSeaGreen;

        public static readonly Color Uncoloured = Color.White;

        /// <summary>
        /// The order is the order the key is shown in.
        /// </summary>
        private static readonly List<KeyValuePair<string, Color>> byCode = new List<KeyValuePair<string, Color>>
        {
            new KeyValuePair<string, Color>("REM", Color.SandyBrown),
            new KeyValuePair<string, Color>(SubAssemblyCode, SubAssembly),
            new KeyValuePair<string, Color>("XS", Color.Khaki),
            new KeyValuePair<string, Color>("BOM", Color.DarkTurquoise),
            new KeyValuePair<string, Color>("BOP", Color.DeepSkyBlue),
            new KeyValuePair<string, Color>("SCP", Color.LightGreen),
            new KeyValuePair<string, Color>("SCM", Color.Orchid),
            new KeyValuePair<string, Color>("FIM", Color.Peru),
            new KeyValuePair<string, Color>("CAR", Color.Plum)
        };

        /// <param name="subAssemblyEstimateComplete">
        /// Whether the works order's estimate is complete, only meaningful on a line whose work centre is
        /// the sub-assembly.
        /// </param>
        public static Color RowColour(string workCentreCode, bool subAssemblyEstimateComplete)
        {
            if (subAssemblyEstimateComplete && IsSubAssembly(workCentreCode))
            {
                return SubAssemblyComplete;
            }

            foreach (KeyValuePair<string, Color> work_centre_colour in byCode)
            {
                if (string.Equals(work_centre_colour.Key, workCentreCode, System.StringComparison.Ordinal))
                {
                    return work_centre_colour.Value;
                }
            }

            return Uncoloured;
        }

        public static bool IsSubAssembly(string workCentreCode)
        {
            return string.Equals(workCentreCode, SubAssemblyCode, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// The sub-assembly rows get a second swatch, because they are the one place the colour means
        /// something other than which work centre the line is for.
        /// </summary>
        public static List<KeyEntry> KeyEntries()
        {
            List<KeyEntry> entries = new List<KeyEntry>();

            foreach (KeyValuePair<string, Color> work_centre_colour in byCode)
            {
                entries.Add(new KeyEntry(work_centre_colour.Key, work_centre_colour.Value));

                if (IsSubAssembly(work_centre_colour.Key))
                {
                    entries.Add(new KeyEntry(SubAssemblyCode, SubAssemblyComplete, "Estimate Complete"));
                }
            }

            return entries;
        }

        public class KeyEntry
        {
            public readonly string Code;
            public readonly string Suffix;
            public readonly Color Colour;

            public KeyEntry(string code, Color colour, string suffix = null)
            {
                this.Code = code;
                this.Colour = colour;
                this.Suffix = suffix;
            }
        }
    }

    /// <summary>
    /// The key itself, as a small panel docked along the bottom edge of a form, with one labelled
    /// swatch per colour.
    /// </summary>
    public static class RoutingLineColourKey
    {
        /// <param name="session">
        /// Only used to turn a code into its work centre description. Where that cannot be read, the
        /// bare code is shown.
        /// </param>
        public static Panel Create(DevExpress.Xpo.Session session)
        {
            Panel key = new Panel();
            key.Dock = DockStyle.Bottom;
            key.Height = 36;

            FlowLayoutPanel row = new FlowLayoutPanel();
            row.Dock = DockStyle.Fill;
            row.WrapContents = false;
            row.AutoScroll = true;
            row.Padding = new Padding(8, 7, 8, 7);
            key.Controls.Add(row);

            Label heading = new Label();
            heading.Text = "Key:";
            heading.AutoSize = true;
            heading.Font = new System.Drawing.Font(heading.Font, System.Drawing.FontStyle.Bold);
            heading.Margin = new Padding(0, 4, 8, 0);
            row.Controls.Add(heading);

            foreach (RoutingLineColours.KeyEntry entry in RoutingLineColours.KeyEntries())
            {
                row.Controls.Add(Swatch(Describe(session, entry), entry.Colour));
            }

            return key;
        }

        static Label Swatch(string text, System.Drawing.Color colour)
        {
            return new Label
            {
                Text = text,
                BackColor = colour,
                ForeColor = System.Drawing.Color.Black,
                BorderStyle = BorderStyle.FixedSingle,
                AutoSize = true,
                Padding = new Padding(6, 3, 6, 3),
                Margin = new Padding(0, 0, 6, 0),
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter
            };
        }

        static string Describe(DevExpress.Xpo.Session session, RoutingLineColours.KeyEntry entry)
        {
            if (!string.IsNullOrEmpty(entry.Suffix))
            {
                return entry.Code + " - " + entry.Suffix;
            }

            try
            {
                tblWorkCentres work_centre = session.GetObjectByKey<tblWorkCentres>(entry.Code);

                if (work_centre != null && !string.IsNullOrEmpty(work_centre.Description))
                {
                    return entry.Code + " - " + work_centre.Description;
                }
            }
            catch
            {
                // The code alone is still a legend the colour can be read against.
            }

            return entry.Code;
        }
    }
}
