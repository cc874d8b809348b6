/*
 * Moves production-order line items between the database and one combined grid in which BOM lines
 * and routing lines share a single set of columns. loadRecords fills a DataTable from the two XPO
 * tables, with BOM rows first and routing rows after, and tags each row with its type in
 * combiCurrentType. That tag then drives saveLineItem, which hands a grid row to the BOM or
 * routing writer, and formatRowCells, which locks and greys the columns that do not belong to the
 * row's type. Loading reads through a private session that is disposed at the end, while new
 * work-centre entries and all saves go through the XPO default session. Each save writes the
 * record key back into the row's ID cell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.frmPlanning
{
  /// <summary>
  /// Static helpers with no fields; what links them is the ID and combiCurrentType values that each
  /// grid row carries.
  /// </summary>
  class ProductionOrderCombiGridFunctions
  {
    /// <summary>
    /// Expects dt to already have every column named below. The two work-centre collections are
    /// extended in place with any code found in the data that they lack.
    /// </summary>
    public static void loadRecords(DataTable dt, int proID, ICollection<tblCMBWorkCentres> bomWorkCentres, ICollection<tblCMBWorkCentres> routingWorkCentres)
    {
      // Clearing first makes a repeated call replace the table contents instead of appending to
      // them.
      dt.Rows.Clear();

      // Reads go through a fresh session on the default connection string, disposed at the end, so
      // only values copied into dt outlive this call.
      Session session = new Session();
      session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

      using (XPCollection<tblProductionOrderRoutingBOMs> bomCollection = new XPCollection<tblProductionOrderRoutingBOMs>(session))
      {
        // Only lines whose Alternative is 0 or NULL are loaded, and any other Alternative value is
        // skipped. proID is an int, so the concatenated criteria holds only digits.
        bomCollection.CriteriaString = "PRO_ID = " + proID.ToString() + " AND (Alternative = 0 OR Alternative IS NULL)";
        bomCollection.Load();
        foreach (tblProductionOrderRoutingBOMs bom in bomCollection)
        {
          DataRow newRow = dt.NewRow();

          // The BOM key goes into ID so that saveBOMLineItem can find and update the same record
          // later.
          newRow["ID"] = bom.BOM_ID;

          // Each code is checked against the list as it grows, including entries added earlier in
          // this loop. For example, three lines on code W1 when W1 is absent add one entry, with
          // W1 as both its code and its description.
          if (bom.Work_Center_ID != null)
          {
            {

              bool exists = false;
              foreach (tblCMBWorkCentres c in bomWorkCentres)
              {
                if (c.WC_Code == bom.Work_Center_ID)
                {
                  exists = true;
                }

              }

              if (!exists)
              {
                // Bound to the default session, which this method does not dispose, unlike the
                // local session used for reading.
                tblCMBWorkCentres newWC = new tblCMBWorkCentres(Session.DefaultSession);
                newWC.CodeDescription = bom.Work_Center_ID.ToString();
                newWC.WC_Code = bom.Work_Center_ID.ToString();

                bomWorkCentres.Add(newWC);
              }

            }
          }

          newRow["Work_Centre"] = bom.Work_Center_ID;

          // saveLineItem and formatRowCells compare this tag exactly against "BOM" and "Routing".
          newRow["combiCurrentType"] = "BOM";

          newRow["Routing"] = false;
          newRow["Req_Product_Code"] = bom.Req_Product_Code;
          newRow["Issue_Level"] = bom.Issue_Level;
          newRow["Description"] = bom.Req_Product_Description;
          newRow["Req_Product_Qty"] = bom.Req_Product_Qty;
          newRow["Notes"] = bom.Notes;
          newRow["External_Notes"] = bom.External_Notes;

          newRow["Stage"] = bom.Routing_Stage;
          newRow["Cost_Price"] = bom.Cost_Price;
          newRow["Carriage_Price"] = bom.Carriage_Price;
          newRow["Percent_Mark_Up"] = bom.Percent_Mark_Up;
          newRow["Set_Batch_Cost"] = bom.Set_Batch_Cost;
          newRow["UOM"] = bom.UOM;
          newRow["CofC"] = bom.C_of_C;
          newRow["CofA"] = bom.C_of_A;
          newRow["Testing"] = bom.Testing;
          newRow["Days"] = bom.Days;
          // A Supplier_ID of 0 leaves the cell unset, and saveBOMLineItem turns an unparsable or
          // empty cell back into 0.
          if (bom.Supplier_ID != 0)
          {
            newRow["Supplier_ID"] = bom.Supplier_ID;
          }

          newRow["PEIN"] = bom.PE_IN;
          // Same convention for PE_ID: a 0 leaves the cell unset.
          if (bom.PE_ID != 0)
            newRow["PE_ID"] = bom.PE_ID;


          // The lookup runs even when Supplier_ID is 0. When no company has that key, Supplier is
          // left unset.
          tblCompanies sup = session.GetObjectByKey<tblCompanies>(bom.Supplier_ID);
          if (sup != null)
          {
            newRow["Supplier"] = sup.Company_Name;
          }

          dt.Rows.Add(newRow);
        }
      }


      // Routing rows are appended after all BOM rows, using the same PRO_ID and Alternative
      // filter.
      using (XPCollection<tblProductionOrderRoutingRoutings> routingCollection = new XPCollection<tblProductionOrderRoutingRoutings>(session))
      {
        routingCollection.CriteriaString = "PRO_ID = " + proID.ToString() + " AND (Alternative = 0 OR Alternative IS NULL)";
        routingCollection.Load();
        foreach (tblProductionOrderRoutingRoutings routing in routingCollection)
        {
          DataRow newRow = dt.NewRow();

          newRow["ID"] = routing.Routing_ID;

          newRow["combiCurrentType"] = "Routing";

          // Routing is true here and false on BOM rows, alongside the text tag in
          // combiCurrentType.
          newRow["Routing"] = true;
          newRow["Stage"] = routing.Stage;
          newRow["Use"] = routing.Use_Routing;
          newRow["Description"] = routing.Description;
          newRow["Tool_No"] = routing.Tool_No;
          newRow["Prog_No"] = routing.Prog_No;
          newRow["Notes"] = routing.Notes;
          newRow["Prog_Minutes"] = routing.Prog_Minutes;
          newRow["Set_Minutes"] = routing.Set_Minutes;
          newRow["Run_Minutes"] = routing.Run_Minutes;

          // Same duplicate check as for BOM lines, but against routingWorkCentres, which is kept
          // separate from the BOM list.
          if (routing.Work_Center_ID != null)
          {
            {

              bool exists = false;
              foreach (tblCMBWorkCentres c in routingWorkCentres)
              {
                if (c.WC_Code == routing.Work_Center_ID)
                {
                  exists = true;
                }

              }

              if (!exists)
              {
                tblCMBWorkCentres newWC = new tblCMBWorkCentres(Session.DefaultSession);
                newWC.CodeDescription = routing.Work_Center_ID.ToString();
                newWC.WC_Code = routing.Work_Center_ID.ToString();

                routingWorkCentres.Add(newWC);
              }

            }
          }

          newRow["Work_Centre"] = routing.Work_Center_ID;

          newRow["Hourly_Rate"] = routing.Hourly_Rate;
          // The totals start at 0, and nothing in this method computes them.
          newRow["Total_Hours"] = 0;
          newRow["Total_Cost"] = 0;
          dt.Rows.Add(newRow);
        }
      }

      // The values needed have been copied into dt, so the objects read through this session are
      // not used after this point.
      session.Dispose();
    }

    /// <summary>
    /// Returns true when the row was handed to a writer and false when its type cell is empty or
    /// holds any other text, in which case nothing is written. It also returns true when the writer
    /// finds no record to update and only shows a message.
    /// </summary>
    public static bool saveLineItem(DataGridViewRow row, int proID)
    {

      if (row.Cells["combiCurrentType"].Value != null && row.Cells["combiCurrentType"].Value.ToString() == "BOM")
      {
        saveBOMLineItem(row, proID);
        return true;
      }

      if (row.Cells["combiCurrentType"].Value != null && row.Cells["combiCurrentType"].Value.ToString() == "Routing")
      {
        saveRoutingLineItem(row, proID);
        return true;
      }


      return false;
    }

    /// <summary>
    /// Inserts a new routing record when the row has no ID, or updates the record with that key,
    /// using the grid's combi-prefixed column names rather than the DataTable names.
    /// </summary>
    static void saveRoutingLineItem(DataGridViewRow row, int proID)
    {
      tblProductionOrderRoutingRoutings routing;

      // An ID counts as empty when it is null, DBNull or empty text.
      if (row.Cells["ID"].Value == null || row.Cells["ID"].Value == DBNull.Value || row.Cells["ID"].Value.ToString() == "")
      {
        routing = new tblProductionOrderRoutingRoutings();
      }
      else
      {
        // When the record has been deleted elsewhere, the lookup yields null and the message
        // branch below runs.
        routing = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblProductionOrderRoutingRoutings>(Convert.ToInt32(row.Cells["ID"].Value));
      }

      if (routing != null)
      {
        // PRO_ID is set on every save, so an inserted line belongs to the order passed in.
        routing.PRO_ID = proID;

        int r = 0;
        // int.TryParse leaves 0 on failure, so "4" gives 4 while "4.5" or blank text gives 0.
        // ToString is called directly on the value, so the cell needs a value.
        int.TryParse(row.Cells["combiStage"].Value.ToString(), out r);
        routing.Stage = r;
        // Text fields are assigned only when the cell has a value. A null cell leaves an existing
        // record's text unchanged rather than clearing it.
        if (row.Cells["combi_Description"].Value != null)
        {
          routing.Description = row.Cells["combi_Description"].Value.ToString();
        }

        if (row.Cells["combiInternal_Notes"].Value != null)
        {          
          routing.Notes = row.Cells["combiInternal_Notes"].Value.ToString();
        }

        if (row.Cells["combiProg_No"].Value != null)
        {
          routing.Prog_No = row.Cells["combiProg_No"].Value.ToString();
        }

        if (row.Cells["combiTool_No"].Value != null)
        {
          routing.Tool_No = row.Cells["combiTool_No"].Value.ToString();
        }

        // Use_Routing is written as true on every save, whatever value was loaded into the Use
        // column.
        routing.Use_Routing = true;


        // Parsing uses the current culture and gives 0 on failure, so "15.5" gives 15.5 and ""
        // gives 0. The variable is reset before each parse.
        double mins = 0;
        double.TryParse(row.Cells["combiProg_Mins"].Value.ToString(), out mins);
        routing.Prog_Minutes = mins;

        mins = 0;

        double.TryParse(row.Cells["combiSet_Mins"].Value.ToString(), out mins);
        routing.Set_Minutes = mins;
        mins = 0;

        double.TryParse(row.Cells["combiRun_Mins"].Value.ToString(), out mins);
        routing.Run_Minutes = mins;

        // The work centre is written only when the value is not DBNull, so an existing record
        // keeps its code otherwise.
        if (row.Cells["combiWorkCentre"] != null && row.Cells["combiWorkCentre"].Value != DBNull.Value)
        {
          routing.Work_Center_ID = row.Cells["combiWorkCentre"].Value.ToString();
        }

        mins = 0;

        // The mins variable is reused for the hourly rate, parsed the same way.
        double.TryParse(row.Cells["combiHourly_Rate"].Value.ToString(), out mins);
        routing.Hourly_Rate = mins;

        // Writing the key back means a second save of the same row finds the record by ID and
        // updates it instead of inserting a duplicate.
        Session.DefaultSession.Save(routing);
        row.Cells["ID"].Value = routing.Routing_ID;

      }
      else
      {
        // Shown when the key lookup finds nothing. The row and its ID stay as they were.
        MessageBox.Show("Line item X cannot be updated, it may no longer exist");
      }


    }

    /// <summary>
    /// Same insert-or-update pattern as saveRoutingLineItem, over the BOM columns.
    /// </summary>
    static void saveBOMLineItem(DataGridViewRow row, int proID)
    {
      tblProductionOrderRoutingBOMs bom;

      if (row.Cells["ID"].Value == null || row.Cells["ID"].Value == DBNull.Value || row.Cells["ID"].Value.ToString() == "")
      {
        bom = new tblProductionOrderRoutingBOMs();
      }
      else
      {
        bom = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblProductionOrderRoutingBOMs>(Convert.ToInt32(row.Cells["ID"].Value));
      }

      if (bom != null)
      {
        bom.PRO_ID = proID;

        // Unlike the routing writer, this skips a null value rather than a DBNull one.
        if (row.Cells["combiWorkCentre"].Value != null)
        {
          bom.Work_Center_ID = row.Cells["combiWorkCentre"].Value.ToString();
        }

        if (row.Cells["combiReq_Product_Code"].Value != null)
        {
          bom.Req_Product_Code = row.Cells["combiReq_Product_Code"].Value.ToString();
        }

        if (row.Cells["combiIssueLevel"].Value != null)
        {
          bom.Issue_Level = row.Cells["combiIssueLevel"].Value.ToString();
        }

        if (row.Cells["combi_Description"].Value != null)
        {
          bom.Req_Product_Description = row.Cells["combi_Description"].Value.ToString();
        }

        int i = 0;

        Double d = 0;
        // The quantity is parsed as a double, with 0 when the text does not parse.
        Double.TryParse(row.Cells["combiRequired_Product_Qty"].Value.ToString(), out d);
        bom.Req_Product_Qty = d;

        if (row.Cells["combiUOM"].Value != null)
        {
          bom.UOM = row.Cells["combiUOM"].Value.ToString();
        }

        if (row.Cells["combiInternal_Notes"].Value != null)
        {
          bom.Notes = row.Cells["combiInternal_Notes"].Value.ToString();
        }

        if (row.Cells["combiExternal_Notes"].Value != null)
        {
          bom.External_Notes = row.Cells["combiExternal_Notes"].Value.ToString();
        }

        if (row.Cells["combiPEIN"].Value != null)
        {
          bom.PE_IN = row.Cells["combiPEIN"].Value.ToString();
        }

        i = 0;
        // An empty PE_ID cell becomes 0, which loadRecords in turn shows as an unset cell.
        int.TryParse(row.Cells["combiPE_ID"].Value.ToString(), out i);
        bom.PE_ID = i;

        i = 0;

        // The shared combiStage column feeds Routing_Stage on BOM lines, matching loadRecords,
        // which puts Routing_Stage into Stage.
        int.TryParse(row.Cells["combiStage"].Value.ToString(), out i);
        bom.Routing_Stage = i;

        d = 0;

        Double.TryParse(row.Cells["combiSet_Batch_Cost"].Value.ToString(), out d);
        bom.Set_Batch_Cost = d;

        d = 0;

        Double.TryParse(row.Cells["combiCost_Price"].Value.ToString(), out d);
        bom.Cost_Price = d;

        d = 0;

        Double.TryParse(row.Cells["combiCarriage_Price"].Value.ToString(), out d);
        bom.Carriage_Price = d;

        d = 0;

        Double.TryParse(row.Cells["combiPercent_Mark_Up"].Value.ToString(), out d);
        bom.Percent_Mark_Up = d;

        d = 0;

        // This column has no combi prefix, and loadRecords and formatRowCells use the same Days
        // name.
        Double.TryParse(row.Cells["Days"].Value.ToString(), out d);
        bom.Days = d;

        bool b = false;
        // Boolean.TryParse accepts "True" or "False" in any case, which is what a checked or
        // unchecked boolean cell value gives through ToString. Anything else, including empty
        // text, gives false.
        Boolean.TryParse(row.Cells["combiCofC"].Value.ToString(), out b);
        bom.C_of_C = b;

        b = false;
        Boolean.TryParse(row.Cells["combiCofA"].Value.ToString(), out b);
        bom.C_of_A = b;

        b = false;
        Boolean.TryParse(row.Cells["combiTesting"].Value.ToString(), out b);
        bom.Testing = b;

        i = 0;

        // The key comes from combiSupplier_ID, not from the visible combiSupplier name.
        int.TryParse(row.Cells["combiSupplier_ID"].Value.ToString(), out i);
        bom.Supplier_ID = i;

        // The key is written back so that a later save of this row updates the record.
        Session.DefaultSession.Save(bom);
        row.Cells["ID"].Value = bom.BOM_ID;
      }
      else
      {
        // Shown when the key lookup finds nothing. The row is left unchanged.
        MessageBox.Show("BOM Line item X cannot be updated, it may no longer exist");
      }
    }

    /// <summary>
    /// Sets editability and colours from the row's type. A BOM row unlocks the BOM columns and
    /// locks the routing ones, and any other row, including one with no type tag, gets the routing
    /// layout. Description and Internal_Notes are editable for both types, and Start_Date, Files,
    /// Total_Hours and Total are read-only for both.
    /// </summary>
    public static void formatRowCells(DataGridViewRow row)
    {
      // Locked cells get a LightGray background and editGridColour, also LightGray, as text
      // colour, so their contents blend into the background. Editable cells are white with black
      // text.
      Color colourgrey = Color.LightGray;
      Color editGridColour = Color.LightGray;
      Color saveGridColour = Color.White;
      Color colourblack = Color.Black;
      Color saveGridBackColour = row.Cells["combiStage"].Style.BackColor;
      Color saveGridForeColour = Color.Black;


      //Description editable...
      row.Cells["combi_Description"].ReadOnly = false;
      row.Cells["combi_Description"].Style.BackColor = saveGridColour;
      row.Cells["combi_Description"].Style.ForeColor = colourblack;


      //Start_Date read only...
      row.Cells["Start_Date"].ReadOnly = true;
      row.Cells["Start_Date"].Style.BackColor = colourgrey;
      row.Cells["Start_Date"].Style.ForeColor = Color.Black;

      if (row.Cells["combiCurrentType"].Value != null && row.Cells["combiCurrentType"].Value.ToString() == "BOM")
      {
        row.Cells["combiReq_Product_Code"].ReadOnly = false;
        row.Cells["combiReq_Product_Code"].Style.BackColor = saveGridColour;
        row.Cells["combiReq_Product_Code"].Style.ForeColor = colourblack;

        row.Cells["combiIssueLevel"].ReadOnly = false;
        row.Cells["combiIssueLevel"].Style.BackColor = saveGridColour;
        row.Cells["combiIssueLevel"].Style.ForeColor = colourblack;

        row.Cells["combiRequired_Product_Qty"].ReadOnly = false;
        row.Cells["combiRequired_Product_Qty"].Style.BackColor = saveGridColour;
        row.Cells["combiRequired_Product_Qty"].Style.ForeColor = colourblack;

        row.Cells["combiUOM"].ReadOnly = false;
        row.Cells["combiUOM"].Style.BackColor = saveGridColour;
        row.Cells["combiUOM"].Style.ForeColor = colourblack;

        row.Cells["combiExternal_Notes"].ReadOnly = false;
        row.Cells["combiExternal_Notes"].Style.BackColor = saveGridColour;
        row.Cells["combiExternal_Notes"].Style.ForeColor = colourblack;

        row.Cells["combiPEIN"].ReadOnly = false;
        row.Cells["combiPEIN"].Style.BackColor = saveGridColour;
        row.Cells["combiPEIN"].Style.ForeColor = colourblack;

        row.Cells["combiPE_ID"].ReadOnly = false;
        row.Cells["combiPE_ID"].Style.BackColor = saveGridColour;
        row.Cells["combiPE_ID"].Style.ForeColor = colourblack;

        row.Cells["combiSet_Batch_Cost"].ReadOnly = false;
        row.Cells["combiSet_Batch_Cost"].Style.BackColor = saveGridColour;
        row.Cells["combiSet_Batch_Cost"].Style.ForeColor = colourblack;

        row.Cells["combiCost_Price"].ReadOnly = false;
        row.Cells["combiCost_Price"].Style.BackColor = saveGridColour;
        row.Cells["combiCost_Price"].Style.ForeColor = colourblack;

        row.Cells["combiCarriage_Price"].ReadOnly = false;
        row.Cells["combiCarriage_Price"].Style.BackColor = saveGridColour;
        row.Cells["combiCarriage_Price"].Style.ForeColor = colourblack;

        row.Cells["combiPercent_Mark_Up"].ReadOnly = false;
        row.Cells["combiPercent_Mark_Up"].Style.BackColor = saveGridColour;
        row.Cells["combiPercent_Mark_Up"].Style.ForeColor = colourblack;

        row.Cells["combiCofC"].ReadOnly = false;
        row.Cells["combiCofC"].Style.BackColor = saveGridColour;
        row.Cells["combiCofC"].Style.ForeColor = colourblack;

        row.Cells["combiCofA"].ReadOnly = false;
        row.Cells["combiCofA"].Style.BackColor = saveGridColour;
        row.Cells["combiCofA"].Style.ForeColor = colourblack;

        row.Cells["combiTesting"].ReadOnly = false;
        row.Cells["combiTesting"].Style.BackColor = saveGridColour;
        row.Cells["combiTesting"].Style.ForeColor = colourblack;

        row.Cells["Days"].ReadOnly = false;
        row.Cells["Days"].Style.BackColor = saveGridColour;
        row.Cells["Days"].Style.ForeColor = colourblack;

        row.Cells["combiInternal_Notes"].ReadOnly = false;
        row.Cells["combiInternal_Notes"].Style.BackColor = saveGridColour;
        row.Cells["combiInternal_Notes"].Style.ForeColor = colourblack;

        // Files stays read-only on BOM rows even though it gets the white editable background.
        row.Cells["combiFiles"].ReadOnly = true;
        row.Cells["combiFiles"].Style.BackColor = saveGridColour;
        row.Cells["combiFiles"].Style.ForeColor = colourblack;

        row.Cells["combiSupplier"].ReadOnly = false;
        row.Cells["combiSupplier"].Style.BackColor = saveGridColour;
        row.Cells["combiSupplier"].Style.ForeColor = colourblack;

        // The routing-only columns are locked on BOM rows, and saveBOMLineItem does not read them.
        row.Cells["combiTool_No"].ReadOnly = true;
        row.Cells["combiTool_No"].Style.BackColor = colourgrey;
        row.Cells["combiTool_No"].Style.ForeColor = editGridColour;

        row.Cells["combiProg_No"].ReadOnly = true;
        row.Cells["combiProg_No"].Style.BackColor = colourgrey;
        row.Cells["combiProg_No"].Style.ForeColor = editGridColour;

        row.Cells["combiProg_Mins"].ReadOnly = true;
        row.Cells["combiProg_Mins"].Style.BackColor = colourgrey;
        row.Cells["combiProg_Mins"].Style.ForeColor = editGridColour;

        row.Cells["combiSet_Mins"].ReadOnly = true;
        row.Cells["combiSet_Mins"].Style.BackColor = colourgrey;
        row.Cells["combiSet_Mins"].Style.ForeColor = editGridColour;

        row.Cells["combiRun_Mins"].ReadOnly = true;
        row.Cells["combiRun_Mins"].Style.BackColor = colourgrey;
        row.Cells["combiRun_Mins"].Style.ForeColor = editGridColour;

        row.Cells["combiHourly_Rate"].ReadOnly = true;
        row.Cells["combiHourly_Rate"].Style.BackColor = colourgrey;
        row.Cells["combiHourly_Rate"].Style.ForeColor = editGridColour;

        row.Cells["combiTotal_Hours"].ReadOnly = true;
        row.Cells["combiTotal_Hours"].Style.BackColor = colourgrey;
        row.Cells["combiTotal_Hours"].Style.ForeColor = editGridColour;

        // Total keeps black text so its figure stays readable on the grey background.
        row.Cells["combiTotal"].ReadOnly = true;
        row.Cells["combiTotal"].Style.BackColor = colourgrey;
        row.Cells["combiTotal"].Style.ForeColor = Color.Black;
      }
      else
      {
        // On routing rows the BOM-only columns are locked, and saveRoutingLineItem does not read
        // them.
        row.Cells["combiReq_Product_Code"].ReadOnly = true;
        row.Cells["combiReq_Product_Code"].Style.BackColor = colourgrey;
        row.Cells["combiReq_Product_Code"].Style.ForeColor = editGridColour;

        row.Cells["combiIssueLevel"].ReadOnly = true;
        row.Cells["combiIssueLevel"].Style.BackColor = colourgrey;
        row.Cells["combiIssueLevel"].Style.ForeColor = editGridColour;

        row.Cells["combiRequired_Product_Qty"].ReadOnly = true;
        row.Cells["combiRequired_Product_Qty"].Style.BackColor = colourgrey;
        row.Cells["combiRequired_Product_Qty"].Style.ForeColor = editGridColour;

        row.Cells["combiUOM"].ReadOnly = true;
        row.Cells["combiUOM"].Style.BackColor = colourgrey;
        row.Cells["combiUOM"].Style.ForeColor = editGridColour;

        row.Cells["combiExternal_Notes"].ReadOnly = true;
        row.Cells["combiExternal_Notes"].Style.BackColor = colourgrey;
        row.Cells["combiExternal_Notes"].Style.ForeColor = editGridColour;

        row.Cells["combiPEIN"].ReadOnly = true;
        row.Cells["combiPEIN"].Style.BackColor = colourgrey;
        row.Cells["combiPEIN"].Style.ForeColor = editGridColour;

        row.Cells["combiPE_ID"].ReadOnly = true;
        row.Cells["combiPE_ID"].Style.BackColor = colourgrey;
        row.Cells["combiPE_ID"].Style.ForeColor = editGridColour;

        row.Cells["combiSet_Batch_Cost"].ReadOnly = true;
        row.Cells["combiSet_Batch_Cost"].Style.BackColor = colourgrey;
        row.Cells["combiSet_Batch_Cost"].Style.ForeColor = editGridColour;

        row.Cells["combiCost_Price"].ReadOnly = true;
        row.Cells["combiCost_Price"].Style.BackColor = colourgrey;
        row.Cells["combiCost_Price"].Style.ForeColor = editGridColour;

        row.Cells["combiCarriage_Price"].ReadOnly = true;
        row.Cells["combiCarriage_Price"].Style.BackColor = colourgrey;
        row.Cells["combiCarriage_Price"].Style.ForeColor = editGridColour;

        row.Cells["combiPercent_Mark_Up"].ReadOnly = true;
        row.Cells["combiPercent_Mark_Up"].Style.BackColor = colourgrey;
        row.Cells["combiPercent_Mark_Up"].Style.ForeColor = editGridColour;

        row.Cells["combiCofC"].ReadOnly = true;
        row.Cells["combiCofC"].Style.BackColor = colourgrey;
        row.Cells["combiCofC"].Style.ForeColor = editGridColour;

        row.Cells["combiCofA"].ReadOnly = true;
        row.Cells["combiCofA"].Style.BackColor = colourgrey;
        row.Cells["combiCofA"].Style.ForeColor = editGridColour;

        row.Cells["combiTesting"].ReadOnly = true;
        row.Cells["combiTesting"].Style.BackColor = colourgrey;
        row.Cells["combiTesting"].Style.ForeColor = editGridColour;

        row.Cells["Days"].ReadOnly = true;
        row.Cells["Days"].Style.BackColor = colourgrey;
        row.Cells["Days"].Style.ForeColor = editGridColour;

        // Internal_Notes stays editable on routing rows, matching saveRoutingLineItem, which
        // writes it to Notes.
        row.Cells["combiInternal_Notes"].ReadOnly = false;
        row.Cells["combiInternal_Notes"].Style.BackColor = saveGridColour;
        row.Cells["combiInternal_Notes"].Style.ForeColor = colourblack;

        row.Cells["combiFiles"].ReadOnly = true;
        row.Cells["combiFiles"].Style.BackColor = colourgrey;
        row.Cells["combiFiles"].Style.ForeColor = editGridColour;

        row.Cells["combiSupplier"].ReadOnly = true;
        row.Cells["combiSupplier"].Style.BackColor = colourgrey;
        row.Cells["combiSupplier"].Style.ForeColor = editGridColour;

        row.Cells["combiTool_No"].ReadOnly = false;
        row.Cells["combiTool_No"].Style.BackColor = saveGridColour;
        row.Cells["combiTool_No"].Style.ForeColor = saveGridForeColour;

        row.Cells["combiProg_No"].ReadOnly = false;
        row.Cells["combiProg_No"].Style.BackColor = saveGridColour;
        row.Cells["combiProg_No"].Style.ForeColor = saveGridForeColour;

        row.Cells["combiProg_Mins"].ReadOnly = false;
        row.Cells["combiProg_Mins"].Style.BackColor = saveGridColour;
        row.Cells["combiProg_Mins"].Style.ForeColor = saveGridForeColour;

        row.Cells["combiSet_Mins"].ReadOnly = false;
        row.Cells["combiSet_Mins"].Style.BackColor = saveGridColour;
        row.Cells["combiSet_Mins"].Style.ForeColor = saveGridForeColour;

        row.Cells["combiRun_Mins"].ReadOnly = false;
        row.Cells["combiRun_Mins"].Style.BackColor = saveGridColour;
        row.Cells["combiRun_Mins"].Style.ForeColor = saveGridForeColour;

        row.Cells["combiHourly_Rate"].ReadOnly = false;
        row.Cells["combiHourly_Rate"].Style.BackColor = saveGridColour;
        row.Cells["combiHourly_Rate"].Style.ForeColor = saveGridForeColour;

        // Total_Hours gets black text on routing rows, unlike BOM rows, where its text matches the
        // grey background.
        row.Cells["combiTotal_Hours"].ReadOnly = true;
        row.Cells["combiTotal_Hours"].Style.BackColor = colourgrey;
        row.Cells["combiTotal_Hours"].Style.ForeColor = Color.Black;

        row.Cells["combiTotal"].ReadOnly = true;
        row.Cells["combiTotal"].Style.BackColor = colourgrey;
        row.Cells["combiTotal"].Style.ForeColor = Color.Black;
      }
    }

  }
}
