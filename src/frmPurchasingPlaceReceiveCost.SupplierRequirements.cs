using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.Data;
using Keys = System.Windows.Forms.Keys;
using System.Data.SqlClient;

namespace NORNEREN
{
    public partial class frmPurchasingPlaceReceiveCost : Form
    {
        // Add the note above the line items and the Testing tick (T) column.
        private void SetUpSupplierRequirements()
        {
            MTC.Caption = "MTC";
            MTC.ToolTip = "Material Test Certificate Required";

            T = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                Caption = "T", FieldName = "T", Name = "T",
                ToolTip = "Testing Required", ColumnEdit = repositoryItemCheckEdit1,
                Visible = true, Width = 28
            };
            gridView1.Columns.Add(T);
            // The T column is placed directly after MTC; this only holds if MTC already has its
            // visible index when this runs.
            T.VisibleIndex = MTC.VisibleIndex + 1;

            // The note is pushed down above the line items grid - between the
            // clerk's choice of supplier and the thing he is ticking by hand.
            supplierRequiresNote = new System.Windows.Forms.Label()
            {
                Dock = System.Windows.Forms.DockStyle.Top,
                Height = 20,
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                ForeColor = System.Drawing.Color.FromArgb(138, 83, 0),   // a dark amber - better seen than black on a grey screen
                AutoEllipsis = true,
                Visible = false
            };
            tpPlace.Controls.Add(supplierRequiresNote);
            // Docked controls lay out in reverse z-order, so bringing the note to the front makes
            // it dock after the others and take the top strip left over below them.
            supplierRequiresNote.BringToFront();   // under the toolbar, over the grid

            // A row the clerk takes is a row of that supplier's order, so it
            // is ticked the moment it is taken (not only when he saves/prints).
            dtLineItems.TableNewRow += (sender, e) => SetSupplierRequirementsOn(e.Row);
        }


        // Nothing is forced any more. Call before the screen is set up for a
        // different order.
        private void ClearSupplierRequirements()
        {
            // A fresh, empty set of requirements, so every column is unlocked and the note is
            // hidden.
            supplierRequires = new NORNEREN.Common_Code.SupplierQuality.OnAPurchaseOrderLine();
            ShowSupplierRequirements(0);
        }

        // The clerk has chosen the supplier - switch on, or switch off, what
        // The List says that supplier needs.
        private void RememberSupplierRequirements(int supplierId)
        {
            try
            {
                NORNEREN.Common_Code.SupplierQuality.Requirements requirement =
                    NORNEREN.Common_Code.SupplierQuality.ForAllWork(DevExpress.Xpo.Session.DefaultSession, supplierId);
                supplierRequires = NORNEREN.Common_Code.SupplierQuality.ForAPurchaseOrderLine(requirement);

                ShowSupplierRequirements(supplierId);
                // This runs after the locks are set, so lines already on the order get the same
                // ticks that new lines get as they are added.
                TickSupplierRequirementsOnEveryLine();
            }
            catch
            {
                // A failed lookup leaves no box locked and nothing forced, but the note and the
                // lock state from an earlier supplier stay as they were, because
                // ShowSupplierRequirements is not reached.
                supplierRequires = new NORNEREN.Common_Code.SupplierQuality.OnAPurchaseOrderLine();   // if unsure - nothing is forced
            }
        }


        private void ShowSupplierRequirements(int supplierId)
        {
            Lock(CC, supplierRequires.CertificateOfConformity);
            Lock(CA, supplierRequires.CertificateOfAnalysis);
            Lock(T, supplierRequires.Testing);
            Lock(MTC, supplierRequires.MaterialTestCertificate);

            if (supplierRequiresNote == null) return;
            string reason = NORNEREN.Common_Code.SupplierQuality.WhyTheseAreSet(SupplierName(supplierId), supplierRequires);
            supplierRequiresNote.Text = reason;
            // An empty explanation hides the note, so no blank strip is left above the grid.
            supplierRequiresNote.Visible = (reason.Length > 0);
            toolTip1.SetToolTip(supplierRequiresNote, reason);
        }


        // Greyed out and not editable - so the clerk can see what the
        // supplier requires, and cannot untick it.
        private static void Lock(DevExpress.XtraGrid.Columns.GridColumn column, bool required)
        {
            if (column == null) return;
            column.OptionsColumn.AllowEdit = !required;
            // Color.Empty together with UseBackColor false gives the cell back its normal
            // appearance.
            column.AppearanceCell.BackColor = required ? Color.FromArgb(224, 224, 224) : Color.Empty;
            column.AppearanceCell.Options.UseBackColor = required;
        }


        private static string SupplierName(int supplierId)
        {
            try
            {
                Database_Objects.tblCompanies company = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblCompanies>(supplierId);
                // A supplier id not found gives an empty name rather than an error, and the note
                // text is built without it.
                return company == null ? string.Empty : Convert.ToString(company.Company_Name);
            }
            catch
            {
                return string.Empty;
            }
        }


        // Every line already on the order (this is what happens when the order
        // is REopened for more items).
        private void TickSupplierRequirementsOnEveryLine()
        {
            // When nothing is required, nothing is unticked; ticks left from an earlier supplier
            // or set by hand stay on the rows.
            if (supplierRequires.Anything == false || dtLineItems == null) return;
            foreach (DataRow row in dtLineItems.Rows)
            {
                // A deleted row throws when its fields are written, so it is passed over.
                if (row.RowState != DataRowState.Deleted) SetSupplierRequirementsOn(row);
            }
        }


        private void SetSupplierRequirementsOn(DataRow row)
        {
            // Only sets fields to true, never false, so a requirement can be added to a row but
            // never removed here.
            if (row == null || supplierRequires.Anything == false) return;
            if (supplierRequires.CertificateOfConformity) row["CC"] = true;
            if (supplierRequires.CertificateOfAnalysis) row["CA"] = true;
            if (supplierRequires.Testing) row["T"] = true;
            if (supplierRequires.MaterialTestCertificate) row["MTC"] = true;
        }


        // The detail about to be saved - so the quality paperwork follows the
        // supplier, whether or not anyone ticked
        private void ForceSupplierRequirements(Database_Objects.tblPurchaseOrderDetails detail)
        {
            // The same rule as on the grid rows: requirements are only switched on, and a detail
            // the clerk ticked beyond them keeps those ticks.
            if (detail == null || supplierRequires.Anything == false) return;
            if (supplierRequires.CertificateOfConformity) detail.C_Of_C_Required = true;
            if (supplierRequires.CertificateOfAnalysis) detail.C_of_A_Required = true;
            if (supplierRequires.Testing) detail.Testing_Required = true;
            if (supplierRequires.MaterialTestCertificate) detail.MTC_Required = true;
        }
    }
}
