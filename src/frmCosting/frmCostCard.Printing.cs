/*
 * Event handlers for the cost card form. The main job is printing: btnPrint_Click copies the
 * on-screen values into print tables and then opens a report over them. It saves one header record
 * under a new GUID string in Print_ID. It then saves one detail record per row of each grid, plus
 * one per rework/remake record, each carrying that same Print_ID. The report viewer filters on
 * that Print_ID, so the report shows only this print's rows. Other handlers open related forms as
 * MDI siblings or load recovery history on demand.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.frmCosting
{
    public partial class frmCostCard : Form
    {
        #region Private Event Handlers

        /// <summary>
        /// Opens the bookings view for the stage in the double-clicked row of the
        /// estimated-vs-actual grid.
        /// </summary>
        private void dgvEstimatedvActual_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 when the column header is double-clicked, so there is no data row to
            // read.
            if (e.RowIndex < 0)
            {
                return;
            }
            // The stage is read as the cell's string and converted to int, and is passed with the
            // form's proID and dtRoutings.
            frmPlanning.frmViewProductionOrderBookings fd = new frmPlanning.frmViewProductionOrderBookings(proID, dtRoutings, Convert.ToInt32(dgvEstimatedvActual.Rows[e.RowIndex].Cells[estStage.Name].Value.ToString()));
            // Sharing this form's MdiParent opens the new window as a sibling child in the same
            // MDI container.
            fd.MdiParent = this.MdiParent;
            fd.Show();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The header record is the root of one print job, and every detail record below points
            // back to it through Print_ID.
            tblCostCardHeaderPrintData dph = new tblCostCardHeaderPrintData();
            // A fresh GUID string is made on each click, so each print writes a new, separate set
            // of rows keyed by this value.
            dph.Print_ID = System.Guid.NewGuid().ToString();

            Double doubCheck;

            dph.Customer = this.lblCustomer.Text;
            dph.Buyer = this.lblBuyer.Text;
            dph.PO_No = this.lblPONo.Text;

            doubCheck = 0;
            // TryParse writes 0 to doubCheck when the label text is not a number, so an empty or
            // non-numeric PO quantity is stored as 0.
            Double.TryParse(this.lblPOQty.Text, out doubCheck);
            dph.PO_Qty = doubCheck;

            dph.Product_Code = this.lblProductCode.Text;
            // The C of C flag is stored as "X" or an empty string for display, and separately as a
            // bool in CC further down.
            dph.C_of_C = this.cbrCofCRequired.Checked ? "X" : "";
            dph.FIM = this.lblFIM.Text;

            doubCheck = 0;
            Double.TryParse(this.lblManQty.Text, out doubCheck);
            dph.Man_Qty = doubCheck;

            dph.Description = this.lblLineDescription.Text;
            dph.Delivery_Date = this.lblDelDate.Text;
            dph.Works_Date = this.lblWorksDate.Text;
            dph.Order_Date = this.lblOrderRecDate.Text;
            dph.SO_IN = this.lblSOIN.Text;
            dph.Quote_IN = this.lblQuote.Text;

            doubCheck = 0;
            Double.TryParse(this.lblSOUnitValue.Text, out doubCheck);
            dph.Unit_Price = doubCheck;

            doubCheck = 0;
            // If the parsed value is infinity or NaN, Act_Return is not assigned and keeps
            // whatever the new object holds. The same rule applies to Est_Return and Recovery
            // below.
            Double.TryParse(this.lblActualWCReturn.Text, out doubCheck);
            if (!Double.IsInfinity(doubCheck) && !Double.IsNaN(doubCheck))
            {
                dph.Act_Return = doubCheck;
            }

            doubCheck = 0;
            Double.TryParse(this.lblEstimatedWCReturn.Text, out doubCheck);
            if (!Double.IsInfinity(doubCheck) && !Double.IsNaN(doubCheck))
            {
                dph.Est_Return = doubCheck;
            }

            doubCheck = 0;
            Double.TryParse(this.lblRecovery.Text, out doubCheck);
            if (!Double.IsInfinity(doubCheck) && !Double.IsNaN(doubCheck))
            {
                dph.Recovery = doubCheck;
            }

            dph.Entered_By = this.lblEnteredBy.Text;
            dph.Estimator = this.lblEstimator.Text;
            dph.External_Reference = this.lblExternalRef.Text;

            dph.Lab_Est = Convert.ToDouble(this.E1.Text);
            dph.Lab_Act = Convert.ToDouble(this.A1.Text);
            dph.XS_Est = Convert.ToDouble(E2.Text);
            dph.XS_Act = Convert.ToDouble(this.A2.Text);
            dph.BOM_Est = Convert.ToDouble(this.E3.Text);
            dph.BOM_Act = Convert.ToDouble(this.A3.Text);
            dph.SCP_Est = Convert.ToDouble(this.E4.Text);
            dph.SCP_Act = Convert.ToDouble(this.A4.Text);
            dph.SCM_Est = Convert.ToDouble(this.E5.Text);
            dph.SCM_Act = Convert.ToDouble(this.A5.Text);
            dph.SO_MU_Est = Convert.ToDouble(this.E7.Text);
            dph.SO_MU_Act = Convert.ToDouble(this.A7.Text);

            // Each requirement checkbox is stored as a bool field on the header.
            dph.FAIR = this.cbrFairRequired.Checked;
            dph.CC = this.cbrCofCRequired.Checked;
            dph.CCM = this.cbrCoCRequiredOM.Checked;
            dph.CAM = this.cbrCofARequired.Checked;
            dph.CCMP = this.cbrCoCRequiredOMAP.Checked;
            dph.Testing = this.cbrTestingReq.Checked;

            dph.Internal_Notes = this.txtInternalNotes.Text;
            dph.External_Notes = this.txtExternalNotes.Text;
            dph.QA_Notes = this.txtQANotes.Text;

            dph.VAT_Code = this.lblVC.Text;
            dph.PRO_ID = proID;

            // The header is saved before any detail row that carries the same Print_ID.
            dph.Save();

            // Writes one labour print row per row in the work-centre cost grid.
            foreach (DataGridViewRow dr in this.dgvWorkCenterCosts.Rows)
            {
                var lbphd = new tblCostCardLabourPrintData();
                lbphd.Print_ID = dph.Print_ID;
                // The week-ending value is converted to a date and stored as a culture-formatted
                // short date string.
                lbphd.Week_Ending = Convert.ToDateTime(dr.Cells[wcWeekEndingDate.Name].Value).ToShortDateString();
                lbphd.Personnel_Name = dr.Cells[wcName.Name].Value.ToString();
                lbphd.Clock_No = Convert.ToInt32(dr.Cells[wcClockNo.Name].Value);
                lbphd.Rate = Convert.ToDouble(dr.Cells[wcRate.Name].Value);
                lbphd.Stage = Convert.ToInt32(dr.Cells[wcStage.Name].Value);
                // A bool true or the text "True" in any casing becomes "Y", and any other value
                // becomes "N". When the cell is null, Rework is not assigned. Remake and Second_MC
                // follow the same pattern.
                if (dr.Cells[wcRework.Name].Value != null)
                {
                    lbphd.Rework = dr.Cells[wcRework.Name].Value.ToString().ToLower() == "true" ? "Y" : "N";
                }
                if (dr.Cells[wcRemake.Name].Value != null)
                {
                    lbphd.Remake = dr.Cells[wcRemake.Name].Value.ToString().ToLower() == "true" ? "Y" : "N";
                }
                if (dr.Cells[SMC.Name].Value != null)
                {
                    lbphd.Second_MC = dr.Cells[SMC.Name].Value.ToString().ToLower() == "true" ? "Y" : "N";
                }
                lbphd.Work_Centre = dr.Cells[wcWorkCentre.Name].Value.ToString();

                doubCheck = 0;
                double.TryParse(dr.Cells[wcProg.Name].Value.ToString(), out doubCheck);
                lbphd.Prog_Hours = doubCheck;

                doubCheck = 0;
                double.TryParse(dr.Cells[wcSet.Name].Value.ToString(), out doubCheck);
                lbphd.Set_Hours = doubCheck;

                doubCheck = 0;
                double.TryParse(dr.Cells[wcRun.Name].Value.ToString(), out doubCheck);
                lbphd.Run_Hours = doubCheck;

                lbphd.Total_Hours = Convert.ToDouble(dr.Cells[wcTotal.Name].Value);
                lbphd.Value = Convert.ToDouble(dr.Cells[wcValue.Name].Value);

                lbphd.Save();
            }

            // Writes one row per stage of the estimated-vs-actual grid, copying estimated hours,
            // actual hours and the variance side by side.
            foreach (DataGridViewRow dr in this.dgvEstimatedvActual.Rows)
            {
                new tblCostCardLabourEstimatedPrintData
                {
                    Print_ID = dph.Print_ID,
                    Stage = Convert.ToInt32(dr.Cells[estStage.Name].Value),
                    WC = dr.Cells[estWork_Centre.Name].Value.ToString(),
                    eProg_Hours = Convert.ToDouble(dr.Cells[estProg_Hours.Name].Value),
                    eSet_Hours = Convert.ToDouble(dr.Cells[estSet_hours.Name].Value),
                    eRun_Hours = Convert.ToDouble(dr.Cells[estRun_Hours.Name].Value),
                    eTotal = Convert.ToDouble(dr.Cells[estTotal_Hours.Name].Value),
                    aWC = dr.Cells[actWork_Centre.Name].Value.ToString(),
                    aProg_Hours = Convert.ToDouble(dr.Cells[actProg_Hours.Name].Value),
                    aSet_Hours = Convert.ToDouble(dr.Cells[actSet_Hours.Name].Value),
                    aRun_Hours = Convert.ToDouble(dr.Cells[actRun_Hours.Name].Value),
                    aTotal = Convert.ToDouble(dr.Cells[actTotal_Hours.Name].Value),
                    Var = Convert.ToDouble(dr.Cells[varTotal_Hours.Name].Value)
                }.Save();
            }

            // Writes one row per purchase-order line in the external costs grid.
            foreach (DataGridViewRow dr in this.dgvExternalCosts.Rows)
            {
                new tblCostCardExternalCostsPrintData
                {
                    Print_ID = dph.Print_ID,
                    PO_ID = Convert.ToInt32(dr.Cells[PO_ID.Name].Value),
                    Item_No = Convert.ToInt32(dr.Cells[Item_No.Name].Value),
                    Order_Qty = Convert.ToDouble(dr.Cells[PO_Qty.Name].Value),
                    Invoiced_Qty = Convert.ToDouble(dr.Cells[PO_Inv_Qty.Name].Value),
                    Received_Qty = Convert.ToDouble(dr.Cells[PO_Rec_Qty.Name].Value),
                    Unit_Price = Convert.ToDouble(dr.Cells[Unit_Price.Name].Value),
                    Cost = Convert.ToDouble(dr.Cells[PO_Cost.Name].Value),
                    NL_ID = dr.Cells[PO_NL_ID.Name].Value.ToString(),
                    Description = dr.Cells[PO_Description.Name].Value.ToString(),
                    Supplier = dr.Cells[PO_Supplier.Name].Value.ToString()
                }.Save();
            }

            // Writes one row per line in the sales invoice grid. The invoice date is stored as a
            // short date string.
            foreach (DataGridViewRow dr in this.dgvSalesInvoiceDetails.Rows)
            {
                tblCostCardSalesInvoicePrintData sphd = new tblCostCardSalesInvoicePrintData();
                sphd.Print_ID = dph.Print_ID;
                sphd.SI_ID = Convert.ToInt32(dr.Cells[SI_ID.Name].Value);
                sphd.Invoice_Date = Convert.ToDateTime(dr.Cells[SI_Date.Name].Value).ToShortDateString();
                sphd.Qty_Desp = Convert.ToDouble(dr.Cells[SI_Qty_Desp.Name].Value);
                sphd.Unit_Price = Convert.ToDouble(dr.Cells[SI_Unit_Price.Name].Value);
                sphd.Value = Convert.ToDouble(dr.Cells[SI_Value.Name].Value);
                sphd.NL_ID = dr.Cells[SI_NL_ID.Name].Value.ToString();
                sphd.VAT_Code = dr.Cells[SI_Vat_Code.Name].Value.ToString();
                sphd.Despatch_Notes = dr.Cells[SI_Despatch_Notes.Name].Value.ToString();
                // SI_IN is converted through the cell's string form, so the cell must hold integer
                // text.
                sphd.SI_IN = Convert.ToInt32(dr.Cells[SI_IN.Name].Value.ToString());
                sphd.Save();
            }

            // Writes one SFDC note row per grid row, keeping the stage, the employee and the note
            // text.
            foreach (DataGridViewRow dr in this.dgvSFDCNotes.Rows)
            {
                tblCostCardSFDCNotesPrintData npd = new tblCostCardSFDCNotesPrintData();
                npd.Print_ID = dph.Print_ID;
                npd.Stage = Convert.ToInt32(dr.Cells[SFDC_Stage.Name].Value.ToString());
                npd.Employee = dr.Cells[SFDC_Employee.Name].Value.ToString();
                npd.Notes = dr.Cells[SFDC_Note.Name].Value.ToString();
                npd.Save();
            }

            // Rework/remake data is read from the XPCollection bound to gvRemake rather than from
            // grid rows, and each record's fields are copied one-for-one.
            XPCollection<tblProductionReworkRemake> rems = this.gvRemake.DataSource as XPCollection<tblProductionReworkRemake>;
            foreach (tblProductionReworkRemake rem in rems)
            {
                var remp = new tblCostCardReworkRemakePrintData();
                remp.Print_ID = dph.Print_ID;
                remp.Date = rem.Date;
                remp.Notes = rem.Notes;
                remp.Person_Responsible = rem.Person_Responsible;
                remp.Raised_By = rem.Raised_By;
                remp.Remake = rem.Remake;
                remp.Remake_Qty = rem.Remake_Qty;
                remp.Rework = rem.Rework;
                remp.Rework_Qty = rem.Rework_Qty;
                remp.Save();
            }

            // Writes one row per earlier order in the recovery history grid.
            foreach (DataGridViewRow dr in this.dgvRecoveryHistory.Rows)
            {
                var hph = new tblCostCardHistoryPrintData();
                hph.Print_ID = dph.Print_ID;
                hph.PRO_ID = Convert.ToInt32(dr.Cells[History_PRO_ID.Name].Value);
                hph.Order_Date = dr.Cells[HIstory_Date.Name].Value.ToString();
                hph.Order_Qty = Convert.ToDouble(dr.Cells[History_Qty.Name].Value);
                // Unit price is always written as 0 here, because no price is read from the
                // history grid.
                hph.Unit_Price = 0.0;
                hph.Issue_Level = dr.Cells[History_Issue_Level.Name].Value.ToString();
                doubCheck = 0.0;
                // A recovery value that fails to parse is stored as 0.
                Double.TryParse(dr.Cells[History_Recovery.Name].Value.ToString(), out doubCheck);
                hph.Recovery = doubCheck;
                hph.Save();
            }

            // The selection formula limits the Crystal report to records whose Print_ID matches
            // this header. The PDF file name is built from proID, for example "CostCard-1234.pdf"
            // for production order 1234.
            frmReportViewer fd = new frmReportViewer(@"\CrystalReportCostCard.rpt", @"{tblCostCardHeaderPrintData.Print_ID} = '" + dph.Print_ID + "'", "CostCard-" + proID.ToString() + ".pdf", "Not Used", "Not Used", "Not Used", "Not Used", "Not Used", "Not Used");
            // ShowDialog blocks until the viewer closes. A form shown this way is hidden rather
            // than disposed on close, so it is disposed explicitly.
            fd.ShowDialog();
            fd.Dispose();            
        }

        /// <summary>
        /// Opens a second cost card for the production order in the double-clicked history row.
        /// </summary>
        private void dgvRecoveryHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // The order ID is looked up by the column name string "History_PRO_ID", not through
            // the column field.
            NORNEREN.frmCosting.frmCostCard fd = new NORNEREN.frmCosting.frmCostCard(Convert.ToInt32(dgvRecoveryHistory.Rows[e.RowIndex].Cells["History_PRO_ID"].Value.ToString()));
            fd.MdiParent = this.MdiParent;
            fd.Show();
        }

        private void btnLoadRecovery_Click(object sender, EventArgs e)
        {
            // Recovery history is loaded only when the user asks for it with this button.
            loadRecoveryHistory();
        }

        private void label33_Click(object sender, EventArgs e)
        {

        }

        #endregion
        /// <summary>
        /// Standard designer dispose: the components container is released only on an explicit
        /// dispose, and the base form is always disposed last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
