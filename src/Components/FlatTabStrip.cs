/*
 * Replaces a TabControl's header with a row of clickable labels in a separate panel. Attach
 * shrinks the native header, places the panel above the tabs in the same parent, and builds one
 * label per page. Each label keeps its TabPage in Tag, and that is how clicks, restyling and the
 * underline find the open tab. A selection change only restyles the labels and repaints. Adding or
 * removing a page rebuilds the whole row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN.Components
{
    /// <summary>
    /// Hides a TabControl's own header - <see cref="TabAppearance.FlatButtons"/> with a one-pixel
    /// item size - and draws a flat strip above the control with the same tabs in it as labels.
    /// A click on a label picks that tab; the open tab is underlined.
    /// </summary>
    public sealed class FlatTabStrip
    {
        private const int StripHeight = 30;
        private const int GapBetweenTabs = 18;
        private const int UnderlineThickness = 2;
        private const int LeftInset = 14;

        private readonly TabControl tabs;
        private readonly Panel strip;

        /// <summary>
        /// Marker written into the TabControl's Tag. Attach replaces whatever Tag held before, and
        /// a second Attach on the same control sees the marker and returns null.
        /// </summary>
        const string AttachedTag = "flat-tab-strip";

        private FlatTabStrip(TabControl tabs)
        {
            this.tabs = tabs;

            strip = new Panel
            {
                Height = StripHeight,
                BackColor = ModernTheme.Surface
            };

            // The strip paints only its bottom rule and the active tab's bar itself; the labels
            // draw their own text.
            strip.Paint += PaintUnderline;
        }

        /// <summary>
        /// Returns null when the control is missing, has no parent, or has already been converted.
        /// </summary>
        public static FlatTabStrip Attach(TabControl tabs)
        {
            if (tabs == null || tabs.Parent == null) return null;
            if (tabs.Tag as string == AttachedTag) return null;

            tabs.Tag = AttachedTag;
            FlatTabStrip flat = new FlatTabStrip(tabs);
            flat.HideNativeHeaders();
            flat.PlaceStrip();
            flat.BuildTabs();
            // Switching tabs keeps the existing labels and only restyles them. Adding or removing
            // a page needs a full rebuild because the set of labels changes.
            tabs.SelectedIndexChanged += delegate { flat.Refresh(); };
            tabs.ControlAdded += delegate { flat.RebuildWhenSettled(); };
            tabs.ControlRemoved += delegate { flat.RebuildWhenSettled(); };

            return flat;
        }

        private void HideNativeHeaders()
        {
            tabs.Appearance = TabAppearance.FlatButtons;
            tabs.SizeMode = TabSizeMode.Fixed;
            // A fixed item size one pixel high leaves the native header all but invisible, and
            // single-line mode keeps it to one row.
            tabs.ItemSize = new Size(0, 1);
            tabs.Multiline = false;
        }

        private void PlaceStrip()
        {
            Control parent = tabs.Parent;

            if (tabs.Dock == DockStyle.Fill || tabs.Dock == DockStyle.Top)
            {
                strip.Dock = DockStyle.Top;
                parent.Controls.Add(strip);
                // Docked controls are laid out from the back of the z-order, so sending the strip
                // to the back lets it claim the top edge before a Fill or Top docked TabControl
                // takes the rest.
                strip.SendToBack();
            }
            else
            {
                strip.Location = tabs.Location;
                strip.Width = tabs.Width;
                strip.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                parent.Controls.Add(strip);
                strip.BringToFront();
                // Otherwise the strip takes the tabs' old top edge and the tabs move down by its
                // height. A 200-pixel-high control becomes 170 high, and the height never goes
                // below zero.
                tabs.Top += StripHeight;
                tabs.Height = Math.Max(0, tabs.Height - StripHeight);
            }
        }

        /// <summary>
        /// Rebuilds the labels straight away while the strip has no handle yet, otherwise once
        /// the pending messages have been processed.
        /// </summary>
        private void RebuildWhenSettled()
        {
            if (!strip.IsHandleCreated)
            {
                BuildTabs();
                return;
            }

            // Deferred through the message queue, so the rebuild runs after the add or remove
            // event handler has returned.
            strip.BeginInvoke(new MethodInvoker(BuildTabs));
        }

        private void BuildTabs()
        {
            strip.Controls.Clear();

            int x = LeftInset;

            foreach (TabPage page in tabs.TabPages)
            {
                bool active = page == tabs.SelectedTab;

                Label label = new Label
                {
                    Text = page.Text,
                    AutoSize = true,
                    Font = active ? ModernTheme.TabFaceActive : ModernTheme.TabFace,
                    ForeColor = active ? ModernTheme.Accent : ModernTheme.LabelText,
                    BackColor = Color.Transparent,
                    Location = new Point(x, 7),
                    Cursor = Cursors.Hand,
                    Tag = page
                };

                label.Click += delegate (object s, EventArgs e)
                {
                    TabPage target = ((Control)s).Tag as TabPage;
                    // The page may have been removed since the label was built, so it is checked
                    // before it is selected.
                    if (target != null && tabs.TabPages.Contains(target))
                        tabs.SelectedTab = target;
                };

                strip.Controls.Add(label);

                // Labels are laid out left to right from the inset: a 60-pixel first label puts
                // the second at 14 + 60 + 18 = 92.
                x = label.Right + GapBetweenTabs;
            }

            strip.Invalidate();
        }

        private void Refresh()
        {
            foreach (Control control in strip.Controls)
            {
                bool active = control.Tag == tabs.SelectedTab;
                control.Font = active ? ModernTheme.TabFaceActive : ModernTheme.TabFace;
                control.ForeColor = active ? ModernTheme.Accent : ModernTheme.LabelText;
            }
            strip.Invalidate();
        }

        private void PaintUnderline(object sender, PaintEventArgs e)
        {
            using (Pen rule = new Pen(ModernTheme.FieldEdge))
            {
                // A one-pixel rule along the strip's bottom edge. The 2-pixel accent bar is then
                // drawn under whichever label's Tag is the selected page.
                e.Graphics.DrawLine(rule, 0, strip.Height - 1, strip.Width, strip.Height - 1);
            }

            foreach (Control control in strip.Controls)
            {
                if (control.Tag != tabs.SelectedTab) continue;

                using (SolidBrush rail = new SolidBrush(ModernTheme.Accent))
                {
                    e.Graphics.FillRectangle(rail, control.Left, strip.Height - UnderlineThickness, control.Width, UnderlineThickness);
                }
            }
        }
    }
}
