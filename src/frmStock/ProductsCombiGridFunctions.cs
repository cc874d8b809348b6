/*
 * Fills a DataTable for one product's combined grid, first with its bill-of-materials lines and
 * then with its routing operations, both read through a private XPO session. Only records whose
 * Alternative is 0 or null are loaded. Any work-centre code found on a loaded line that is not yet
 * in the caller's work-centre collection is appended to it, so the caller's list grows to cover
 * every code shown in the grid. Both kinds of row share one set of columns and are told apart by
 * the combiCurrentType and Routing columns.
 */
using NORNEREN.CommonCode;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using System.Collections.Generic;
using System.Data;

namespace NORNEREN.frmStock
{
    class ProductsCombiGridFunctions
    {
        /// <summary>
        /// The table must already define every column written below. Its existing rows are cleared
        /// first, so each call replaces the grid's content. The combiWorkCentres collection is
        /// changed in place.
        /// </summary>
        public static void loadRecords(DataTable dt, string productID, ICollection<tblCMBWorkCentres> combiWorkCentres)
        {

            dt.Rows.Clear();

            // The session uses the default connection string and is disposed only after both
            // collections have been read, so the company lookups inside the BOM loop can share it.
            Session session1 = new Session();
            session1.ConnectionString = XpoDefault.ConnectionString;
            using (XPCollection<tblProductsBOMs> Rec = new XPCollection<tblProductsBOMs>(session1))
            {
                // The ? placeholder is bound to productID, and a null Alternative is treated the
                // same as 0.
                Rec.Criteria = CriteriaOperator.Parse("Product_ID = ? AND (Alternative = 0 OR Alternative IS NULL)", productID);
                Rec.Load();

                foreach (tblProductsBOMs Info in Rec)
                {
                    DataRow Det = dt.NewRow();

                    Det["ID"] = Info.BOM_ID;
                    if (Info.Work_Center_ID != null)
                    {
                        bool foundWC = false;
                        // The scan checks every entry and does not stop at the first match. For
                        // example, if the list holds only "MFR" and a line has work centre
                        // "PAINT", no match is found, and an entry with code and description both
                        // "PAINT" is added.
                        foreach(tblCMBWorkCentres combiWorkCentre in combiWorkCentres)
                        {
                            if(combiWorkCentre.WC_Code == Info.Work_Center_ID)
                            {
                                foundWC = true;
                            }
                        }
                        if (foundWC == false)
                        {
                            // The entry is created in the default session rather than session1, so
                            // it is not tied to the session disposed at the end. It is only added
                            // to the collection and never saved here.
                            tblCMBWorkCentres newWC = new tblCMBWorkCentres(DevExpress.Xpo.Session.DefaultSession);
                            newWC.CodeDescription = Info.Work_Center_ID.ToString();
                            newWC.WC_Code = Info.Work_Center_ID.ToString();
                            combiWorkCentres.Add(newWC);
                        }
                    }
                    Det["Work_Centre"] = Info.Work_Center_ID;
                    Det["combiCurrentType"] = "BOM";
                    Det["Routing"] = false;
                    Det["Req_Product_Code"] = Info.Req_Product_Code;
                    Det["Issue_Level"] = Info.Issue_Level;


                    Det["Description"] = Info.Req_Product_Description;
                    Det["Req_Product_Qty"] = Info.Req_Product_Qty;
                    Det["Notes"] = Info.Notes;
                    Det["External_Notes"] = Info.External_Notes;
                    Det["Stage"] = Info.Routing_Stage;
                    Det["Cost_Price"] = Info.Cost_Price;
                    Det["Carriage_Price"] = Info.Carriage_Price;
                    Det["Percent_Mark_Up"] = Info.Percent_Mark_Up;
                    Det["Set_Batch_Cost"] = Info.Set_Batch_Cost;
                    Det["combiRMCost"] = Info.RM_Cost;
                    Det["combiMFROrderQty"] = Info.MFR_Order_Qty;
                    Det["UOM"] = Info.UOM;
                    Det["UOM_Length"] = Info.UOM_Length;
                    Det["Component_Length"] = Info.Component_Length;
                    Det["CofC"] = Info.C_of_C;
                    Det["CofA"] = Info.C_of_A;
                    Det["CCMP"] = Info.C_of_CMP;
                    Det["Testing"] = Info.Testing;
                    Det["Days"] = Info.Days;
                    Det["Nominal_ID"] = Info.Nominal_ID;
                    // Only the returned description is used, and the out value is discarded.
                    Det["Nominal_Description"] = Common.getNominalDescription(Info.Nominal_ID, out _);
                    Det["Product_Type_Abb"] = Common.getProductTypeAbbriviation(Info.Req_Product_Code, Info.Issue_Level);
                    Det["PDB"] = Common.checkProductIsInDB(Info.Req_Product_Code, Info.Issue_Level);
                    Det["combiFiles"] = Common.getProductsAttachmentsCount(Info.Req_Product_Code, Info.Issue_Level, false, false);
                    
                    // A supplier ID of 0 leaves the Supplier_ID cell unset.
                    if (Info.Supplier_ID != 0)
                    {
                        Det["Supplier_ID"] = Info.Supplier_ID;
                    }
                    // The PE columns are filled for every work centre except "MFR", including
                    // lines with no work centre. PEIN gets the estimate text only when PE_IN is
                    // set, and is otherwise empty.
                    if (Info.Work_Center_ID != "MFR")
                    {
                        Det["PE_ID"] = Info.PE_ID;
                        Det["PEIN"] = Info.PE_IN != null ? Info.PE_IN.ToString() + " (Previously Estimated For An Estimate)" : "";
                    }
                    Det["RO_Qty"] = CommonStockCode.GetUOML_RO_Qty_By_Length(Info.UOM_Length, Info.Component_Length, Info.Req_Product_Qty);
                    // BOM lines never require inspection, while routing rows take this value from
                    // their record.
                    Det["Inspection_Required"] = false;

                    // The lookup runs even when the supplier ID is 0. If no company is found, the
                    // Supplier cell stays empty.
                    tblCompanies Comp = session1.GetObjectByKey<tblCompanies>(Info.Supplier_ID);
                    if (Comp != null)
                    {
                        Det["Supplier"] = Comp.Company_Name;
                    }
                    Det["Supplier_Part_No"] = Info.Supplier_Part_No;
                    dt.Rows.Add(Det);
                }
            }

            // Routing rows are added after all BOM rows and use the same Alternative filter.
            using (XPCollection<tblProductRoutings> Rec = new XPCollection<tblProductRoutings>(session1))
            {
                Rec.Criteria = CriteriaOperator.Parse("Product_ID = ? AND (Alternative = 0 OR Alternative IS NULL)", productID);
                Rec.Load();

                foreach (tblProductRoutings Info in Rec)
                {
                    DataRow Det = dt.NewRow();

                    Det["ID"] = Info.Routing_ID;
                    Det["combiCurrentType"] = "Routing";
                    Det["Routing"] = true;

                    Det["Stage"] = Info.Stage;
                    Det["Use"] = Info.Use_Routing;
                    Det["Description"] = Info.Description;
                    Det["Tool_No"] = Info.Tool_No;
                    Det["Prog_No"] = Info.Prog_No;
                    Det["Notes"] = Info.Notes;
                    Det["Prog_Minutes"] = Info.Prog_Minutes;
                    Det["Set_Minutes"] = Info.Set_Minutes;
                    Det["Run_Minutes"] = Info.Run_Minutes;
                    Det["Inspection_Required"] = Info.Requires_Inspection;
                    if (Info.Work_Center_ID != null)
                    {
                        bool foundWC = false;
                        foreach (tblCMBWorkCentres combiWorkCentre in combiWorkCentres)
                        {
                            if (combiWorkCentre.WC_Code == Info.Work_Center_ID)
                            {
                                foundWC = true;
                            }
                        }
                        if (foundWC == false)
                        {
                            tblCMBWorkCentres newWC = new tblCMBWorkCentres(DevExpress.Xpo.Session.DefaultSession);
                            newWC.CodeDescription = Info.Work_Center_ID.ToString();
                            newWC.WC_Code = Info.Work_Center_ID.ToString();
                            combiWorkCentres.Add(newWC);
                        }
                    }
                    Det["Work_Centre"] = Info.Work_Center_ID;
                    Det["Hourly_Rate"] = Info.Hourly_Rate;
                    // The hours and cost totals start at zero and are not calculated here.
                    Det["Total_Hours"] = 0;
                    Det["Total_Cost"] = 0;
                    Det["Run_As_Second_MC"] = Info.Run_As_Second_MC;
                    dt.Rows.Add(Det);

                }
            }
            session1.Dispose();
        }
    }

}
