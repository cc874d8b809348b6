using System;
using System.Windows.Forms;

namespace NORNEREN.Components
{
    /// <summary>
    /// The "filter by organisation" row of the search lists: a tick box, the kind of organisation (Company or
    /// Contact), the chosen one's name (its ID in Tag) and the lookup button the screen handles itself.
    /// </summary>
    public static class OrganisationFilter
    {
        /// <summary>Sets the row up: kinds offered, read-only name, lookup only while ticked, a new kind clears the choice.</summary>
        public static void Adopt(Panel host, CheckBox filterBox, ComboBox kind, TextBox chosen, Button lookup)
        {
            if (kind.Items.Count == 0)
            {
                kind.Items.AddRange(new object[] { "Company", "Contact" });
            }
            kind.DropDownStyle = ComboBoxStyle.DropDownList;
            if (kind.SelectedIndex < 0)
            {
                kind.SelectedIndex = 0;
            }
            chosen.ReadOnly = true;
            lookup.Enabled = filterBox.Checked;
            kind.Enabled = filterBox.Checked;
            filterBox.CheckedChanged += delegate
            {
                lookup.Enabled = filterBox.Checked;
                kind.Enabled = filterBox.Checked;
            };
            kind.SelectedIndexChanged += delegate
            {
                // An ID chosen as a company means nothing as a contact.
                chosen.Text = "";
                chosen.Tag = null;
            };
            chosen.DoubleClick += delegate
            {
                if (lookup.Enabled)
                {
                    lookup.PerformClick();
                }
            };
            host.Visible = true;
        }

        /// <summary>Chooses the given organisation, as the lookup button does: its kind, its name and (in Tag) its ID.</summary>
        public static void Choose(ComboBox kind, TextBox chosen, string type, int id)
        {
            kind.Text = type;
            chosen.Text = type == "Company" ? NORNEREN.CommonCode.Common.getCompanyName(id) : NORNEREN.CommonCode.Common.getFormattedContactName(id);
            chosen.Tag = id;
        }

        /// <summary>The chosen organisation's ID, or null when none is chosen.</summary>
        public static int? ChosenId(TextBox chosen)
        {
            int id;
            if (chosen == null || chosen.Tag == null || !int.TryParse(Convert.ToString(chosen.Tag), out id))
            {
                return null;
            }
            return id;
        }
    }
}
