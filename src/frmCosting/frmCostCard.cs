/*
 * Builds the cost card for one production order, either as the full form (frmCostCard_Load) or as
 * figures only without the detail grids (reducedLoad2). Both paths follow the same chain. They
 * fetch the order header by key, then the sales order line and any quote. They total shop-floor
 * labour from finished entries and price each routing stage from tblProductionOrderRoutingBOMs,
 * with purchase order deliveries as actuals. The results go into the E (estimate), A (actual) and
 * V (variance) label rows and a recovery percentage. loadLabour writes txtTotalValue, so it must
 * run before either path reads that box. TabColors is shared state: loadLabour and
 * loadReworkRemake turn tab entries yellow, and tabControl1_DrawItem paints from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;
using DevExpress.Xpo;
using Database_Objects;
using DevExpress.LookAndFeel;
using DevExpress.Xpo.DB;

namespace NORNEREN.frmCosting
{
    public partial class frmCostCard : Form
    {
        /// <summary>
        /// Key of the production order; set only by the constructor and used in every lookup and
        /// SQL filter below.
        /// </summary>
        private int proID;
        /// <summary>
        /// The form's own XPO session for the order, sales order, company and quote lookups;
        /// routing purchase sums and product lookups go through Session.DefaultSession instead.
        /// </summary>
        private Session session;
        /// <summary>
        /// Set by whichever load runs; when the key finds nothing, both loads show a message and
        /// close the form.
        /// </summary>
        private tblProductionOrderHeaders productionOrder;
        /// <summary>
        /// Set only by frmCostCard_Load, on the company branches, and used at once to fetch that
        /// company's special requirements.
        /// </summary>
        private int customerID;
        private DataTable dtRoutings;
        // Set by a caller that costs this order without showing it, so the card does not load the
        // history of every other order of the product as well.
        public bool skipRecoveryHistory;
        /// <summary>
        /// Tab background colours read by tabControl1_DrawItem; every page must have an entry
        /// before a tab is painted, because the indexer throws for a missing key.
        /// </summary>
        private Dictionary<TabPage, Color> TabColors = new Dictionary<TabPage, Color>();
        /// <summary>
        /// Pre-mark-up sums per work centre: XS holds the routing cost before Percent_Mark_Up, and
        /// SCP, SCM and BOM hold raw purchase order values. Neither load clears them; they only add
        /// with +=, so repeated loads on one instance keep adding.
        /// </summary>
        private double XS_Base, SCP_Base, SCM_Base, BOM_Base;

        /// <summary>
        /// Opens the cost card of one production order. Nothing is loaded here: the form's Load
        /// does it when shown, and callers that only want the figures call frmCostCard_Load or
        /// reducedLoad2 themselves.
        /// </summary>
        public frmCostCard(int PRO_ID)
        {
            InitializeComponent();
            proID = PRO_ID;
            // One session per form instance, so objects fetched by key here stay tied to this
            // card.
            session = new Session();
        }

        /// <summary>
        /// Computes the summary rows and recovery without filling the header, notes, work-centre,
        /// external, SFDC-note or rework areas. If definableSalesPrice is non-zero and useBaseTotal
        /// is false, it replaces the unit sales value. With useBaseTotal, recovery is based on the
        /// estimated total E6 instead of an invoice total.
        /// </summary>
        public void reducedLoad2(bool useBaseTotal = false, double definableSalesPrice = 0)
        {
            productionOrder = session.GetObjectByKey<tblProductionOrderHeaders>(proID);
            if (productionOrder != null)
            {
                lblManQty.Text = productionOrder.Man_Qty.ToString("N2");
                lblPOQty.Text = "0";
                tblSalesOrderDetails sod = session.GetObjectByKey<tblSalesOrderDetails>(productionOrder.SO_Detail_ID);
                // Provisional unit value, e.g. Recovery_Price 500 over Man_Qty 4 gives "125.00";
                // replaced below whenever the sales order line exists.
                lblSOUnitValue.Text = (productionOrder.Recovery_Price / productionOrder.Man_Qty).ToString("N2");
                if (sod != null)
                {
                    // Scales Recovery_Price by the line's percentage change from base to unit
                    // price: base 100 and unit 110 give 10%, so a Recovery_Price of 200 shows
                    // "220.00".
                    lblSOUnitValue.Text = (productionOrder.Recovery_Price + (productionOrder.Recovery_Price * (getSODiscountValue(sod.Base_Price, sod.Unit_Price) / 100))).ToString("N2");
                    // With no sub_PRO_ID, the sales order line's own unit price overrides the
                    // scaled recovery price.
                    if (productionOrder.sub_PRO_ID == 0)
                    {
                        lblSOUnitValue.Text = sod.Unit_Price.ToString("N2");
                    }
                    lblPOQty.Text = sod.Qty.ToString("N2");
                }
                
                // Zero means no price was supplied; with useBaseTotal the label is set from E6
                // later instead, so the override is skipped.
                if (definableSalesPrice != 0 && !useBaseTotal)
                {
                    lblSOUnitValue.Text = definableSalesPrice.ToString("N2");
                }
                
                // The reduced labour query skips the personnel join and leaves the grid unbound,
                // but it still sets txtTotalValue, which is read below.
                loadLabour(true);
                // Runs before the loop over dgvEstimatedvActual rows and before txtSI_Value_Total
                // is tested in the recovery branch.
                loadEstimatedvActual();
                loadSalesInvoiceDetails(productionOrder.SO_Detail_ID);
                double estLab, estWC, estBought, estXS, estBOM, estTotal, salesReq, estSCP, estSCM, actBOM, actSCP, actSCM;
                estLab = 0; estWC = 0; estBought = 0; estXS = 0; estBOM = 0; estTotal = 0; salesReq = 0; estSCP = 0; estSCM = 0; actBOM = 0; actSCP = 0; actSCM = 0;
                // Estimated labour is the sum of rate times hours over the grid rows, e.g. 25 an
                // hour for 4 hours adds 100; a row where either cell fails to parse adds nothing.
                foreach (DataGridViewRow dgvr in dgvEstimatedvActual.Rows)
                {
                    double x = 0; //Hourly Rate
                    double y = 0; //Hours
                    if (Double.TryParse(dgvr.Cells["estHourlyRate"].Value.ToString(), out x) && Double.TryParse(dgvr.Cells["estTotal_Hours"].Value.ToString(), out y))
                    {
                        estLab += x * y;
                    }
                }
                
                // The sales requirement starts from the actual labour value, parsed back from its
                // N2 text, so it is already rounded to two decimals.
                salesReq = Convert.ToDouble(txtTotalValue.Text);
                DataTable sched = new DataTable();
                DataTable routing = new DataTable();
                // Alternative routing rows are left out; under SQL comparison rules a NULL
                // Alternative also fails "!= 1", so such rows are skipped too.
                Common.fillDataTable(routing, "SELECT * FROM tblProductionOrderRoutingBOMs WHERE PRO_ID = " + proID.ToString() + " AND Alternative != 1 ORDER BY Routing_Stage");

                bool isManf = false;
                foreach (DataRow dr in routing.Rows)
                {
                    // The stage cost is setup batch cost plus per-product quantity times cost
                    // price times the manufactured quantity, plus carriage: 50 + 2 × 3 × 10 + 5 =
                    // 115. The direct (double) unboxing needs each of these columns to hold a
                    // non-null double.
                    double set_cost = ((double)dr["Set_Batch_Cost"]) + ((double)dr["Req_Product_Qty"] * (double)dr["Cost_Price"] * productionOrder.Man_Qty)  +(double)dr["Carriage_Price"];
                    double sfcost = set_cost;
                    // Adds the stage mark-up: 115 at 10% becomes 126.5, while sfcost keeps 115 for
                    // XS_Base.
                    set_cost = set_cost + ((set_cost / 100) * (double)dr["Percent_Mark_Up"]);
                    // Sums the quantity times unit price over purchase order deliveries booked
                    // against this order and routing stage; a null result is treated as nothing
                    // bought for the stage.
                    object extPrice = Session.DefaultSession.ExecuteScalar("SELECT SUM(tblPurchaseOrderRequiredDeliveries.Qty * tblPurchaseOrderDetails.Unit_Price) FROM tblPurchaseOrderRequiredDeliveries INNER JOIN tblPurchaseOrderDetails ON tblPurchaseOrderRequiredDeliveries.POD_ID = tblPurchaseOrderDetails.Detail_ID WHERE Works_Order_No = " + dr["PRO_ID"] + " AND Routing_Stage = " + dr["Routing_Stage"] + " GROUP BY Works_Order_No,Routing_Stage");
                    // Only XS, SCP, SCM, BOM and MFR are handled; rows with any other
                    // Work_Center_ID add nothing.
                    switch (dr["Work_Center_ID"].ToString())
                    {
                        case "XS":
                            // XS rows have no purchase actual here; the marked-up routing cost
                            // goes into both estXS and estWC.
                            estXS += set_cost;
                            estWC += set_cost;
                            XS_Base += sfcost;
                            break;
                        case "SCP":
                            estSCP += set_cost;
                            if (extPrice != null)
                            {
                                // The actual gets the same mark-up as the estimate: 200 purchased
                                // at 10% adds 220 to actSCP and 200 to SCP_Base.
                                actSCP += Convert.ToDouble(extPrice) + ((Convert.ToDouble(extPrice) / 100) * (double)dr["Percent_Mark_Up"]);
                                SCP_Base += Convert.ToDouble(extPrice);
                            }
                            break;
                        case "SCM":
                            estSCM += set_cost;
                            if (extPrice != null)
                            {
                                actSCM += Convert.ToDouble(extPrice) + ((Convert.ToDouble(extPrice) / 100) * (double)dr["Percent_Mark_Up"]);
                                SCM_Base += Convert.ToDouble(extPrice);
                            }
                            break;
                        case "BOM":
                            estBOM += set_cost;
                            if (extPrice != null)
                            {
                                actBOM += Convert.ToDouble(extPrice) + ((Convert.ToDouble(extPrice) / 100) * (double)dr["Percent_Mark_Up"]);
                                BOM_Base += Convert.ToDouble(extPrice);
                            }
                            break;
                        case "MFR":
                            // An MFR stage adds no cost; it only flags the order so the
                            // invoice-based recovery below uses the unit sales value instead.
                            isManf = true;
                            break;
                    }
                }
                // estBought is never raised in this method, so it adds 0; XS cost enters through
                // estWC.
                estTotal = estLab + estBought + estWC + estBOM + estSCP + estSCM;
                // The actual side is labour value plus the XS cost plus the purchase-based BOM,
                // SCP and SCM actuals.
                salesReq = salesReq + estBought + estXS + actBOM + actSCP + actSCM;
                estXS = estWC;
                // Each row shows estimate, actual and their difference; estXS and estWC were
                // raised by the same amounts, so V2 is zero.
                E2.Text = estWC.ToString("N2");  A2.Text = estXS.ToString("N2");  V2.Text = (estWC - estXS).ToString("N2");
                E3.Text = estBOM.ToString("N2"); A3.Text = actBOM.ToString("N2"); V3.Text = (estBOM - actBOM).ToString("N2");
                E4.Text = estSCP.ToString("N2"); A4.Text = actSCP.ToString("N2"); V4.Text = (estSCP - actSCP).ToString("N2");
                E5.Text = estSCM.ToString("N2"); A5.Text = actSCM.ToString("N2"); V5.Text = (estSCM - actSCM).ToString("N2");
                E6.Text = estTotal.ToString("N2");  A6.Text = salesReq.ToString("N2"); V6.Text = (estTotal - salesReq).ToString("N2");
                double totalSo;
                // Order value is unit value times manufactured quantity, e.g. 125 × 4 = 500; E7
                // and A7 are the margins against estimated and actual totals.
                totalSo = Convert.ToDouble(lblSOUnitValue.Text) * productionOrder.Man_Qty;
                E7.Text = (totalSo - estTotal).ToString("N2"); A7.Text = (totalSo - salesReq).ToString("N2");
                E8.Text = totalSo.ToString("N2"); A8.Text = totalSo.ToString("N2");

                // This runs after E7 and E8, so those keep the earlier unit value while the label
                // now shows the estimated total.
                if (useBaseTotal)
                {
                    lblSOUnitValue.Text = E6.Text;
                }
                if (productionOrder.Stock_Build)
                {
                    // Stock builds take the product's sales price, looked up by product code and
                    // issue level joined with "+"; a missing product shows 0.00.
                    tblProducts prod = Session.DefaultSession.GetObjectByKey<tblProducts>(productionOrder.Product_Code + "+" + productionOrder.Issue_Level);
                    if (prod != null)
                    {
                        lblSOUnitValue.Text = prod.Sales_Price.ToString("N2");
                    }
                    else
                    {
                        lblSOUnitValue.Text = "0.00";
                    }
                }
                if (useBaseTotal)
                {
                    // Recovery is the percentage by which the remaining value exceeds labour
                    // value: unit value 1000, minus XS 100 and BOM 200, gives 700; against labour
                    // 500 that is (1.4 − 1) × 100 = 40.00. Both branches compute the same figure;
                    // the sub_PRO_ID branch also shows the parent order number.
                    double recPrice = Convert.ToDouble(lblSOUnitValue.Text) - estXS - actBOM - actSCP - actSCM;
                    if (productionOrder.sub_PRO_ID != 0)
                    {
                        recPrice = Convert.ToDouble(lblSOUnitValue.Text) - estXS - actBOM - actSCP - actSCM;
                        lblTopLevelAssy.Text = productionOrder.sub_PRO_ID.ToString();
                    }
                    lblRecovery.Text = (((recPrice / Convert.ToDouble(txtTotalValue.Text)) - 1) * 100).ToString("N2");
                }
                else
                {
                    // With an invoice total present, it is the base; sub-orders and MFR routings
                    // use the unit sales value instead.
                    if (txtSI_Value_Total.Text != "")
                    {
                        double recPrice = Convert.ToDouble(txtSI_Value_Total.Text) - estXS - actBOM - actSCP - actSCM;
                        if (productionOrder.sub_PRO_ID != 0)
                        {
                            recPrice = Convert.ToDouble(lblSOUnitValue.Text) - estXS - actBOM - actSCP - actSCM;
                            lblTopLevelAssy.Text = productionOrder.sub_PRO_ID.ToString();
                        }
                        else if (isManf)
                        {
                            recPrice = Convert.ToDouble(lblSOUnitValue.Text) - estXS - actBOM - actSCP - actSCM;
                            lblTopLevelAssy.Text = productionOrder.sub_PRO_ID.ToString();
                        }
                        lblRecovery.Text = (((recPrice / Convert.ToDouble(txtTotalValue.Text)) - 1) * 100).ToString("N2");
                    }
                    else if (productionOrder.Stock_Build)
                    {
                        double recPrice = Convert.ToDouble(E6.Text) - estXS - actBOM - actSCP - actSCM;
                        if (productionOrder.sub_PRO_ID != 0)
                        {
                            recPrice = Convert.ToDouble(productionOrder.Recovery_Price) - estXS - actBOM - actSCP - actSCM;
                            lblTopLevelAssy.Text = productionOrder.sub_PRO_ID.ToString();
                        }
                        lblRecovery.Text = (((recPrice / Convert.ToDouble(txtTotalValue.Text)) - 1) * 100).ToString("N2");
                    }
                    else
                    {
                        lblRecovery.Text = "0";
                    }
                }
            }
            else
            {
                MessageBox.Show("Production Order was not found!");
                this.Close();
            }




        }

        private void SetTabHeader(TabPage page, Color color)
        {
            // Invalidating tcMain makes the control repaint, so the new colour reaches
            // tabControl1_DrawItem.
            TabColors[page] = color;
            tcMain.Invalidate();
        }
        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The brush is disposed after drawing; a page with no TabColors entry throws here.
            using (Brush br = new SolidBrush(TabColors[tcMain.TabPages[e.Index]]))
            {
                e.Graphics.FillRectangle(br, e.Bounds);
                SizeF sz = e.Graphics.MeasureString(tcMain.TabPages[e.Index].Text, e.Font);
                // Centres the caption: a tab 80 wide with text 40 wide starts the text 20 in, and
                // the extra 1 nudges it down a pixel.
                e.Graphics.DrawString(tcMain.TabPages[e.Index].Text, e.Font, Brushes.Black, e.Bounds.Left + (e.Bounds.Width - sz.Width) / 2, e.Bounds.Top + (e.Bounds.Height - sz.Height) / 2 + 1);

                // The border moves down one pixel and shrinks one pixel at top and bottom: bounds
                // (0,0,80,20) become (0,2,80,18).
                Rectangle rect = e.Bounds;
                rect.Offset(0, 1);
                rect.Inflate(0, -1);
                e.Graphics.DrawRectangle(Pens.DarkGray, rect);
                e.DrawFocusRectangle();
            }
        }
        
        /// <summary>
        /// Returns the percentage change from base price to unit price, positive when the unit
        /// price is higher: base 80 and unit 100 give 25.
        /// </summary>
        public double getSODiscountValue(double basePrice, double unitPrice)
        {
            double x = (unitPrice - basePrice) / (basePrice);
            // Both prices zero give 0/0, which is NaN and returns 0; a zero base with a non-zero
            // unit price gives infinity, which is not NaN and is returned.
            if (!double.IsNaN(x))
            {
                return x * 100.00;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Public so a caller can work out the figures without showing the form; every MessageBox
        /// below still appears in that case.
        /// </summary>
        public void frmCostCard_Load(object sender, EventArgs e)
        {
            // Seeds every tab with the form colour before loadLabour and loadReworkRemake mark
            // some yellow; Add throws if this runs twice on one instance.
            foreach (TabPage page in tcMain.TabPages)
            {
                TabColors.Add(page, this.BackColor);
            }
            
            productionOrder = session.GetObjectByKey<tblProductionOrderHeaders>(proID);
            if (productionOrder != null)
            {
                #region Load Data
                // A warning only; loading continues on an incomplete order.
                if (!productionOrder.Complete) { MessageBox.Show("WARNING: Production Order not complete; values may be incorrect!"); }
                this.Text = "Cost Card for Production Order " + proID.ToString();
                lblManQty.Text = productionOrder.Man_Qty.ToString("N2");
                lblSOUnitValue.Text = (productionOrder.Recovery_Price / productionOrder.Man_Qty).ToString("N2");
                tblSalesOrderHeaders s = session.GetObjectByKey<tblSalesOrderHeaders>(productionOrder.SO_ID);
                tblSalesOrderDetails sod = session.GetObjectByKey<tblSalesOrderDetails>(productionOrder.SO_Detail_ID);
                // Stock builds show their label and hide every control in the details group whose
                // Tag is "hide".
                if(productionOrder.Stock_Build == true)
                {
                    lblStockBuild.Visible = true;
                    foreach (Control ctl in gbProductionOrderDetails.Controls)
                    {
                        if (ctl.Tag != null)
                        {
                            if (ctl.Tag.ToString() == "hide")
                            {
                                ctl.Visible = false;
                            }
                        }
                    }
                }
                txtQANotes.Text = productionOrder.QA_Notes;
                txtInternalNotes.Text = productionOrder.Internal_Notes;
                txtExternalNotes.Text = productionOrder.External_Notes;
                // Sales order details are used only when both the header and the line are found;
                // otherwise the order's own PROTo fields fill the header.
                if (s != null && sod != null)
                {
                    lblPORecDate.Text = s.SO_Date.ToShortDateString();
                    // For company invoicing, the customer shown and the special requirements come
                    // from the deliver-to company, not the invoice-to id.
                    if (s.InvoiceTo_Type == "Company")
                    {
                        customerID = s.DeliverTo_ID;
                        lblCustomer.Text = Common.getCompanyName(s.DeliverTo_ID);
                        lblBuyer.Text = Common.getFormattedContactName(s.DeliverToContact_ID);
                        tblCompanies c = session.GetObjectByKey<tblCompanies>(customerID);
                        if (c != null)
                        {
                            txtSpecialRequirements.Text = c.Special_Requirements;
                        }
                    }
                    else
                    {
                        lblCustomer.Text = Common.getFormattedContactName(s.InvoiceTo_ID);
                    }
                    // The PO reference gets "/item" only when the line has an item number.
                    if (sod.PO_Item_No != null)
                    {
                        lblPONo.Text = s.PO_No + "/" + sod.PO_Item_No.ToString();
                    }
                    else
                    {
                        lblPONo.Text = s.PO_No;
                    }
                    lblSOIN.Text = sod.SO_ID.ToString() + "/" + sod.Line_No.ToString();
                    lblPOQty.Text = sod.Qty.ToString("N2");
                    lblExternalRef.Text = sod.External_Reference;
                    lblVC.Text = sod.VAT_Code.ToString();
                    lblProductCode.Text = productionOrder.Product_Code + " Iss. " + productionOrder.Issue_Level;
                    lblLineDescription.Text = sod.Description;
                    if (sod.Quote_Detail_ID != 0)
                    {
                        tblQuoteDetails q = session.GetObjectByKey<tblQuoteDetails>(sod.Quote_Detail_ID);
                        if (q != null)
                        {
                            lblQuote.Text = q.Quote_ID.ToString() + "/" + q.Line_No.ToString();
                        }
                    }
                    lblFIM.Text = sod.Free_Issue_Material ? "X" : "";
                    // Sorted by Date_Required ascending, so the first row gives the earliest
                    // required and works dates; no rows leaves both labels unchanged.
                    XPCollection<tblSalesOrderRequiredDeliveries> reqDels = new XPCollection<tblSalesOrderRequiredDeliveries>(session);
                    reqDels.CriteriaString = "SOD_ID = " + productionOrder.SO_Detail_ID.ToString();
                    reqDels.Sorting.Add(new SortProperty("Date_Required", SortingDirection.Ascending));
                    using (reqDels)
                    {
                        reqDels.Load();
                        if (reqDels.Count > 0)
                        {
                            lblDelDate.Text = reqDels[0].Date_Required.ToShortDateString();
                            lblWorksDate.Text = reqDels[0].Production_Delivery_Date.ToShortDateString();
                        }
                    }
                    lblEnteredBy.Text = Common.getFormattedPersonnelName(productionOrder.Created_By);
                    // The estimator label is made visible only when the line's quote detail is
                    // found.
                    if (productionOrder.SO_Detail_ID != 0)
                    {
                        tblSalesOrderDetails sod2 = session.GetObjectByKey<tblSalesOrderDetails>(productionOrder.SO_Detail_ID);
                        if (sod2 != null)
                        {
                            tblQuoteDetails q2 = session.GetObjectByKey<tblQuoteDetails>(sod2.Quote_Detail_ID);
                            if (q2 != null)
                            {
                                lblEstimator.Text = Common.getFormattedPersonnelName(q2.Estimator);
                                lblEstimator.Visible = true;
                            }
                        }
                    }
                    cbrCofCRequired.Checked = sod.C_of_C ? true : false;
                    cbrCofARequired.Checked = sod.C_of_A ? true : false;
                    cbrCoCRequiredOMAP.Checked = sod.C_of_C_MP ? true : false;
                    cbrFairRequired.Checked = sod.FAIR ? true : false;
                    cbrTestingReq.Checked = sod.Testing ? true : false;
                    lblExternalRef.Text = sod.External_Reference;
                    lblOrderRecDate.Text = s.SO_Date.ToShortDateString();
                    // Same unit-value rule as in reducedLoad2: the scaled recovery price, unless
                    // there is no sub_PRO_ID, in which case the line's unit price is used.
                    lblSOUnitValue.Text = (productionOrder.Recovery_Price + (productionOrder.Recovery_Price * (getSODiscountValue(sod.Base_Price, sod.Unit_Price) / 100))).ToString("N2");
                    if (productionOrder.sub_PRO_ID == 0)
                    {
                        lblSOUnitValue.Text = sod.Unit_Price.ToString("N2");
                    }
                }
                else
                {
                    // Without a sales order, the order's own date, PROTo customer, quantity and
                    // non-productive description stand in, and sales order fields are blanked.
                    lblPORecDate.Text = productionOrder.PRO_Date.ToShortDateString();
                    if (productionOrder.PROTo_Type == "Company")
                    {
                        customerID = productionOrder.PROTo_ID;
                        lblCustomer.Text = Common.getCompanyName(productionOrder.PROTo_ID);
                        lblBuyer.Text = "";
                        tblCompanies c = session.GetObjectByKey<tblCompanies>(customerID);
                        if (c != null)
                        {
                            txtSpecialRequirements.Text = c.Special_Requirements;
                        }
                    }
                    else
                    {
                        lblCustomer.Text = Common.getFormattedContactName(productionOrder.PROTo_ID);
                    }
                    lblPONo.Text = "";
                    lblSOIN.Text = "";
                    lblPOQty.Text = productionOrder.Man_Qty.ToString("N2");
                    lblExternalRef.Text = "";
                    lblVC.Text = "";
                    lblProductCode.Text = productionOrder.Product_Code + " Iss. " + productionOrder.Issue_Level;
                    lblLineDescription.Text = productionOrder.Non_Productive_Description;
                    lblEnteredBy.Text = Common.getFormattedPersonnelName(productionOrder.Created_By);
                    lblExternalRef.Text = "";
                    lblOrderRecDate.Text = "";
                }

                // The totals below parse txtTotalValue, set by loadLabour, and also
                // txtWCTotalValue, txtEstTotalHours, txtActTotalHours and txtSI_Value_Total, so
                // these loads run first.
                loadLabour(false);
                loadWorkCenterCosts();
                loadEstimatedvActual();
                loadExternalCosts();
                loadSalesInvoiceDetails(productionOrder.SO_Detail_ID);
                loadSFDCNotes();
                loadReworkRemake();
                double estLab, estWC, estXS, estBOM, estTotal, salesReq, actWC, estSCP, estSCM, actXS, actBOM, actSCP, actSCM;
                estLab = 0; estWC = 0; estXS = 0; estBOM = 0; estTotal = 0; salesReq = 0; actWC = 0; estSCP = 0; estSCM = 0; actXS = 0; actBOM = 0; actSCP = 0; actSCM = 0;
                foreach (DataGridViewRow dgvr in dgvEstimatedvActual.Rows)
                {
                    double x = 0; //Hourly Rate
                    double y = 0; //Hours
                    if (Double.TryParse(dgvr.Cells["estHourlyRate"].Value.ToString(), out x) && Double.TryParse(dgvr.Cells["estTotal_Hours"].Value.ToString(), out y))
                    {
                        estLab += x * y;
                    }
                }
                // Here the actual labour figure is the work-centre total value, not the shop-floor
                // labour value used by reducedLoad2.
                actWC = Convert.ToDouble(txtWCTotalValue.Text);
                E1.Text = estLab.ToString("N2"); A1.Text = actWC.ToString("N2"); V1.Text = (estLab - actWC).ToString("N2");
                DataTable sched = new DataTable();
                DataTable routing = new DataTable();
                Common.fillDataTable(routing, "SELECT * FROM tblProductionOrderRoutingBOMs WHERE PRO_ID = " + proID.ToString() + " AND Alternative != 1 ORDER BY Routing_Stage");
                
                bool isManf = false;
                foreach (DataRow dr in routing.Rows)
                {
                    double set_cost = ((double)dr["Set_Batch_Cost"]) + ((double)dr["Req_Product_Qty"] * (double)dr["Cost_Price"] * productionOrder.Man_Qty) + (double)dr["Carriage_Price"];
                    double sfcost = set_cost;
                    set_cost = set_cost + ((set_cost / 100) * (double)dr["Percent_Mark_Up"]);
                    object extPrice = Session.DefaultSession.ExecuteScalar("SELECT SUM(tblPurchaseOrderRequiredDeliveries.Qty * tblPurchaseOrderDetails.Unit_Price) FROM tblPurchaseOrderRequiredDeliveries INNER JOIN tblPurchaseOrderDetails ON tblPurchaseOrderRequiredDeliveries.POD_ID = tblPurchaseOrderDetails.Detail_ID WHERE Works_Order_No = " + dr["PRO_ID"] + " AND Routing_Stage = " + dr["Routing_Stage"] + " GROUP BY Works_Order_No,Routing_Stage");
                    switch (dr["Work_Center_ID"].ToString())
                    {
                        case "XS":
                            // Unlike reducedLoad2, XS cost is kept in estXS and actXS, and estWC
                            // stays 0.
                            estXS += set_cost;
                            actXS += set_cost;
                            XS_Base += sfcost;
                            break;
                        case "SCP":
                            estSCP += set_cost;
                            if (extPrice != null)
                            {
                                actSCP += Convert.ToDouble(extPrice) + ((Convert.ToDouble(extPrice) / 100) * (double)dr["Percent_Mark_Up"]);
                                SCP_Base += Convert.ToDouble(extPrice);
                            }
                            break;
                        case "SCM":
                            estSCM += set_cost;
                            if (extPrice != null)
                            {
                                actSCM += Convert.ToDouble(extPrice) + ((Convert.ToDouble(extPrice) / 100) * (double)dr["Percent_Mark_Up"]);
                                SCM_Base += Convert.ToDouble(extPrice);
                            }
                            break;
                        case "BOM":
                            estBOM += set_cost;
                            if (extPrice != null)
                            {
                                actBOM += Convert.ToDouble(extPrice) + ((Convert.ToDouble(extPrice) / 100) * (double)dr["Percent_Mark_Up"]);
                                BOM_Base += Convert.ToDouble(extPrice);
                            }
                            break;
                        case "MFR":
                            isManf = true;
                            break;
                    }
                }
                // The estimated total adds labour, XS and the three purchased centres; the actual
                // total uses the work-centre value in place of labour.
                estTotal = estLab + estWC + estXS + estBOM + estSCP + estSCM;
                salesReq = actWC + actXS + actBOM + actSCP + actSCM;
                // actXS already equals estXS here, so row 2 shows no variance.
                actXS = estXS;
                E2.Text = estXS.ToString("N2"); A2.Text = actXS.ToString("N2"); V2.Text = (estXS - actXS).ToString("N2");
                E3.Text = estBOM.ToString("N2"); A3.Text = actBOM.ToString("N2"); V3.Text = (estBOM - actBOM).ToString("N2");
                E4.Text = estSCP.ToString("N2"); A4.Text = actSCP.ToString("N2"); V4.Text = (estSCP - actSCP).ToString("N2");
                E5.Text = estSCM.ToString("N2"); A5.Text = actSCM.ToString("N2"); V5.Text = (estSCM - actSCM).ToString("N2");
                E6.Text = estTotal.ToString("N2"); A6.Text = salesReq.ToString("N2"); V6.Text = (estTotal - salesReq).ToString("N2");
                double totalSo;
                totalSo = Convert.ToDouble(lblSOUnitValue.Text) * productionOrder.Man_Qty;
                E7.Text = (totalSo - estTotal).ToString("N2"); A7.Text = (totalSo - salesReq).ToString("N2");
                E8.Text = totalSo.ToString("N2"); A8.Text = totalSo.ToString("N2");
                totalSo = Convert.ToDouble(lblSOUnitValue.Text);
                // Row 9 holds the unit value but is hidden; row 8 shows the order value computed
                // from it.
                E9.Visible = false; A9.Visible = false; V9.Visible = false;
                E8.Visible = true; A8.Visible = true; V8.Visible = true;
                E9.Text = totalSo.ToString("N2"); A9.Text = totalSo.ToString("N2");
                totalSo = Convert.ToDouble(lblSOUnitValue.Text) * productionOrder.Man_Qty;
                E7.Text = (totalSo - estTotal).ToString("N2"); A7.Text = (totalSo - salesReq).ToString("N2");
                E8.Text = totalSo.ToString("N2"); A8.Text = totalSo.ToString("N2");
                double discount = 0;
                if (sod != null)
                {
                    discount = sod.Discount;
                }
                // The return per actual hour adds the line's discount percentage to the
                // work-centre value: 1000 with 5% is 1050, over 20 hours gives 52.50. Zero hours
                // give infinity.
                lblActualWCReturn.Text = ((actWC + (actWC / 100 * discount)) / Convert.ToDouble(txtActTotalHours.Text)).ToString("N2");
                // The estimate adds the discount on the estimated labour value, estLab.
                lblEstimatedWCReturn.Text = ((estLab + (estLab / 100 * discount)) / Convert.ToDouble(txtEstTotalHours.Text)).ToString("N2");
                // "0.00" counts as no invoice, so such orders fall through to the stock-build or
                // zero branch.
                if (txtSI_Value_Total.Text != "" && txtSI_Value_Total.Text != "0.00")
                {
                    double recPrice = Convert.ToDouble(txtSI_Value_Total.Text) - actXS - actBOM - actSCP - actSCM;
                    if (productionOrder.sub_PRO_ID != 0)
                    {
                        // Sub-orders and MFR routings take the unit sales value as the base
                        // instead of the invoice total.
                        recPrice = Convert.ToDouble(lblSOUnitValue.Text) - actXS - actBOM - actSCP - actSCM;
                        lblTopLevelAssy.Text = productionOrder.sub_PRO_ID.ToString();
                    }
                    else if (isManf)
                    {
                        recPrice = Convert.ToDouble(lblSOUnitValue.Text) - actXS - actBOM - actSCP - actSCM;
                    }
                    lblRecovery.Text = (((recPrice / Convert.ToDouble(txtTotalValue.Text)) - 1) * 100).ToString("N2");
                }
                else if (productionOrder.Stock_Build)
                {
                    double recPrice = Convert.ToDouble(E6.Text) - actXS - actBOM - actSCP - actSCM;
                    if (productionOrder.sub_PRO_ID != 0)
                    {
                        recPrice = Convert.ToDouble(productionOrder.Recovery_Price) - actXS - actBOM - actSCP - actSCM;
                        lblTopLevelAssy.Text = productionOrder.sub_PRO_ID.ToString();
                    }
                    lblRecovery.Text = (((recPrice / Convert.ToDouble(txtTotalValue.Text)) - 1) * 100).ToString("N2");
                }
                else
                {
                    lblRecovery.Text = "0";
                }
#endregion

                Common.checkPermissionsExists(dgvLabourCosts.Name, this.Name, "E", "H.1 - Allow user to view the Labour Tab on a Cost Card.");

                // Users without this permission lose the labour grid entirely: it is hidden,
                // disabled and its tab page removed.
                if (Common.getUserPermissionValue(dgvLabourCosts.Name, this.Name) == false)
                {
                    dgvLabourCosts.Visible = false;
                    dgvLabourCosts.Enabled = false;
                    tcMain.TabPages.Remove(tpLabourCosts);
                }
                else
                {
                    dgvLabourCosts.Visible = true;
                    dgvLabourCosts.Enabled = true;
                }
            }
            else
            {
                MessageBox.Show("Production Order was not found!");
                this.Close();
            }
        }

        /// <summary>
        /// With reducedLoad set, it skips the personnel join and names and leaves the grid unbound;
        /// both modes set txtTotalHours, txtTotalValue and the average rate.
        /// </summary>
        private void loadLabour(bool reducedLoad)
        {
            DataTable labCosts = new DataTable();
            if (!reducedLoad)
            {
                // Only finished entries count: End_Time must be set and later than 1 January 1900.
                Common.fillDataTable(labCosts, "SELECT tblSFDCEntries.*, tblPersonnel.Clock_No FROM tblSFDCEntries INNER JOIN tblPersonnel ON tblSFDCEntries.Entered_By = tblPersonnel.Personnel_ID WHERE  (End_Time IS NOT NULL AND End_Time > '01/01/1900') AND PRO_ID = " + proID.ToString());
            }
            else
            {
                Common.fillDataTable(labCosts, "SELECT tblSFDCEntries.* FROM tblSFDCEntries WHERE  (End_Time IS NOT NULL AND End_Time > '01/01/1900') AND PRO_ID = " + proID.ToString());
            }
            // Computed columns filled in the loop below; they are not part of the query.
            labCosts.Columns.Add("Prog_Hours", typeof(double));
            labCosts.Columns.Add("Set_Hours", typeof(double));
            labCosts.Columns.Add("Run_Hours", typeof(double));
            labCosts.Columns.Add("Total_Hours", typeof(double));
            labCosts.Columns.Add("Value", typeof(double));
            labCosts.Columns.Add("Personnel_Name", typeof(String));
            double TotalValue = 0;
            double TotalHours = 0;
            double avgRate = 0;
            foreach (DataRow dr in labCosts.Rows)
            {
                double total;
                total = 0;
                if (!reducedLoad)
                {
                    dr["Personnel_Name"] = Common.getFormattedPersonnelName(Convert.ToInt32(dr["Entered_By"]));
                }

                //Properties
                bool prog = false;
                bool run = false;
                bool set = false;
                double rate = 0;
                // Each parse leaves its default on failure: a null flag reads as false and a bad
                // rate as 0.
                Boolean.TryParse(dr["Prog"].ToString(), out prog);
                Boolean.TryParse(dr["Set"].ToString(), out set);
                Boolean.TryParse(dr["Run"].ToString(), out run);
                Double.TryParse(dr["Hourly_Pay_Rate"].ToString(), out rate);

                //Calculations
                DateTime st;
                DateTime et;
                DateTime.TryParse(dr["Start_Time"].ToString(), out st);
                DateTime.TryParse(dr["End_Time"].ToString(), out et);
                // Hours come from the two times, e.g. 08:00 to 10:30 is 2.5; a time that fails to
                // parse becomes DateTime.MinValue.
                TimeSpan diff = et.Subtract(st);
                double hours = diff.TotalHours;
                dr["Prog_Hours"] = 0;
                dr["Set_Hours"] = 0;
                dr["Run_Hours"] = 0;
                // Each flag that is set gets the full hours, so an entry flagged both Set and Run
                // shows 2.5 in each column but counts once in Total_Hours.
                if (prog) { dr["Prog_Hours"] = hours; }
                if (set) { dr["Set_Hours"] = hours; }
                if (run) { dr["Run_Hours"] = hours; }
                total = hours;

                //Final Values
                dr["Total_Hours"] = total;
                // Entries marked Second_MC get a value of 0 but still add their hours. Two 2-hour
                // entries at 20, one of them Second_MC, give value 40 over 4 hours, an average of
                // 10.
                if (dr["Second_MC"].ToString() != "True")
                {
                    dr["Value"] = rate * total;
                    TotalValue += rate * total;
                }
                else
                {
                    dr["Value"] = 0;
                }
                TotalHours += total;
            }
            //calc the avg rate
            avgRate = TotalHours == 0 ? 0 : TotalValue / TotalHours;

            // No hours leaves the average blank rather than showing 0.
            txtAverageLabourRate.Text = TotalHours == 0 ? "" : avgRate.ToString("N2");
            if (!reducedLoad) { dgvLabourCosts.DataSource = labCosts; }
            txtTotalHours.Text = TotalHours.ToString("N2");
            txtTotalValue.Text = TotalValue.ToString("N2");

            //Colour Tab Header if data is present
            if (labCosts.Rows.Count > 0)
            {
                // A yellow tab shows that labour entries exist; the entry was seeded in
                // frmCostCard_Load.
                TabColors[tpLabourCosts] = Color.Yellow;
            }
        }

        private void loadReworkRemake()
        {
            // Rework and remake records for this order, oldest first.
            XPCollection<tblProductionReworkRemake> reworks = new XPCollection<tblProductionReworkRemake>();
            reworks.CriteriaString = "PRO_ID = " + proID.ToString();
            reworks.Sorting.Add(new SortProperty("Date", SortingDirection.Ascending));
            // Removing a row through the bound grid takes it out of the collection without
            // deleting the object.
            reworks.DeleteObjectOnRemove = false;
            reworks.Load();
            gridControl2.DataSource = reworks;
            foreach (tblProductionReworkRemake rw in reworks)
            {
                // Display names are filled on each loaded object after binding; nothing here saves
                // them.
                rw.Raised_By = Common.getFormattedPersonnelName(rw.Entered_By);
                rw.Person_Responsible = Common.getFormattedPersonnelName(rw.Personnel_Responsible);
            }

            //Colour Tab Header if data is present
            if (reworks.Count > 0)
            {
                // Yellow marks the rework tab as having records.
                TabColors[tpRework] = Color.Yellow;
            }
        }
    }

}
