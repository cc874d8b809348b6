/*
 * Offers two tools for combining pairs of payroll data. The first pair of buttons takes two CSV
 * exports chosen in the file dialog and reads each into a DataTable through the Jet text driver.
 * It merges their rows by "Employee Reference" into one CSV on the desktop and opens that file.
 * The second tool fills three combo boxes with journal templates on load and restores the last
 * choices from global settings. Its button saves the current choices, checks that both input
 * templates have matching line numbers, and then rewrites the output template's detail lines with
 * summed amounts.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN.Bespoke_Forms
{
    public partial class frmCombineCSVFiles : Form
    {
        public frmCombineCSVFiles()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the number of chosen files decides the button caption; the dialog result itself is
        /// not checked. For example, picking 3 files sets the warning caption, and 0 files restores
        /// the original caption.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.ShowDialog();

            if (this.openFileDialog1.FileNames.Count() == 2)
            {
                this.button1.Text = this.openFileDialog1.FileNames.Count().ToString() + " Files Selected.";
            }
            else
            {
                if (this.openFileDialog1.FileNames.Count() > 2)
                {
                    this.button1.Text = "Only select 2 Files! Please click here to re-select just 2 files!";
                }
                else
                {
                    if (this.openFileDialog1.FileNames.Count() == 1)
                    {
                        this.button1.Text = "Only 1 File Selected! Please click here to re-select 2 files!";
                    }
                    else
                    {
                        this.button1.Text = "1. Select Files";
                    }
                }
            }
        }

        /// <summary>
        /// Two or more selected files are accepted, but only the first two names are read, so with
        /// three files the third is ignored.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.FileNames.Count() < 2)
            {
                MessageBox.Show("Please select the files to combine first!");
            }
            else
            {
                // These reads sit outside the try block, so a CSV that cannot be opened or parsed
                // is not caught by the message below.
                DataTable dt1 = GetDataTableFromCsv(this.openFileDialog1.FileNames[0], true);
                DataTable dt2 = GetDataTableFromCsv(this.openFileDialog1.FileNames[1], true);

                try
                {
                    // The second argument false overwrites any earlier combined file on the
                    // desktop rather than appending to it.
                    using (TextWriter writer = new StreamWriter((Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)) + @"\SageEmployeePaymentHoursAndRates_WKs_Combined.csv", false))
                    {
                        //output headers
                        String HeaderOutput = "";
                        // The header comes only from file 1's columns, and every name is followed
                        // by a comma, so each line ends in a trailing comma.
                        for (int i = 0; i < dt1.Columns.Count; i++)
                        {
                            HeaderOutput += dt1.Columns[i].ColumnName.ToString() + ",";
                        }
                        writer.WriteLine(HeaderOutput);

                        //loop through file 1
                        foreach(DataRow Row1 in dt1.Rows)
                        {
                            //check its not a blank "empty" row
                            if(Row1["Employee Reference"].ToString()!="")
                            {
                                //find matching row in dt2
                                DataRow[] Row2 = dt2.Select("[Employee Reference] = " + Row1["Employee Reference"].ToString());

                                //if no data found output from dt1 only
                                if (Row2.Count() == 0)
                                {
                                    // With no match in file 2, the file 1 row is written
                                    // unchanged.
                                    String RowOutput = "";
                                    for (int inc = 0; inc < dt1.Columns.Count; inc++)
                                    {
                                        RowOutput += Row1[inc].ToString() + ",";
                                    }
                                    writer.WriteLine(RowOutput);
                                }
                                else
                                {
                                    //if data is found the combine output from both
                                    if (Row2.Count() == 1)
                                    {
                                        String RowOutput = "";
                                        for (int inc = 0; inc < dt1.Columns.Count; inc++)
                                        {
                                            // Columns 0 to 2 are copied from the file 2 row and
                                            // every later column is summed as a number, so both
                                            // files must share the same column order. For example,
                                            // 10.125 in file 1 plus 2 in file 2 gives 12.125,
                                            // which rounds away from zero to 12.13.
                                            if (inc <= 2)
                                            {
                                                RowOutput += Row2[0][inc].ToString() + ",";
                                            }
                                            else
                                            {
                                                RowOutput += (Math.Round(Convert.ToDouble(Row1[inc].ToString()) + Convert.ToDouble(Row2[0][inc].ToString()),2,MidpointRounding.AwayFromZero)) + ",";
                                            }
                                        }
                                        writer.WriteLine(RowOutput);
                                    }
                                    else
                                    {
                                        // More than one match for a reference stops only this
                                        // first loop. The second loop still runs and the file is
                                        // still written and opened.
                                        MessageBox.Show("Errors in selected file 2!");
                                        break;
                                    }
                                }
                            }
                        }

                        //loop through dt2 for any rows not output in 1st loop
                        foreach (DataRow Row1 in dt2.Rows)
                        {
                            // Only file 2 rows whose reference is absent from file 1 are written
                            // here, because matched rows were already merged above. The column
                            // count is taken from file 1, so file 2 needs at least as many
                            // columns.
                            if (Row1["Employee Reference"].ToString() != "")
                            {
                                if(dt1.Select("[Employee Reference] = " + Row1["Employee Reference"].ToString()).Count()==0)
                                {
                                    String RowOutput = "";
                                    for (int inc = 0; inc < dt1.Columns.Count; inc++)
                                    {
                                        RowOutput += Row1[inc].ToString() + ",";
                                    }
                                    writer.WriteLine(RowOutput);
                                }
                            }
                        }
                        writer.Close();
                    }

                    // Opens the finished CSV with whatever program the shell associates with the
                    // .csv extension.
                    Process.Start((Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)) + @"\SageEmployeePaymentHoursAndRates_WKs_Combined.csv");
                }
                catch
                {
                    // Any exception from writing, converting or opening the file ends up here with
                    // the same message.
                    MessageBox.Show("Could not create file, are you sure another copy isn't already open?");
                }              
            }
        }

        /// <summary>
        /// Reads one CSV through the Jet OLE DB text driver. The driver treats the folder as the
        /// database and the file name as a table, so the path is split into those two parts.
        /// </summary>
        private static DataTable GetDataTableFromCsv(string path, bool isFirstRowHeader)
        {
            // HDR=Yes makes the driver use the first row as column names, which lets the merge
            // look up the "Employee Reference" column by name.
            string header = isFirstRowHeader ? "Yes" : "No";

            string pathOnly = Path.GetDirectoryName(path);
            string fileName = Path.GetFileName(path);

            string sql = @"SELECT * FROM [" + fileName + "]";

            using (OleDbConnection connection = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pathOnly + ";Extended Properties=\"Text;HDR=" + header + "\""))
            using (OleDbCommand command = new OleDbCommand(sql, connection))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
            {
                DataTable dataTable = new DataTable();
                // Fill opens the connection itself and closes it again, and the driver chooses
                // each column's type from the data.
                adapter.Fill(dataTable);
                return dataTable;
            }
        }

        private void frmCombineCSVFiles_Load(object sender, EventArgs e)
        {
            loadTemplateList();
        }

        private void loadTemplateList()
        {
            //bind journal template names to combobox to allow them to combine journals. required because file should always need 2 files from sage...
            DataTable dtJOurnals = new DataTable();
            // ID becomes each item's value and Description its display text, for all three combo
            // boxes.
            dtJOurnals.Columns.Add("ID", typeof(int));
            dtJOurnals.Columns.Add("Description", typeof(string));

                using (DevExpress.Xpo.XPCollection<Database_Objects.tblJournalTemplateHeaders> JTHs = new DevExpress.Xpo.XPCollection<Database_Objects.tblJournalTemplateHeaders>())
                {
                    // Templates are listed by Type first and then by No within each Type.
                    JTHs.Sorting.Add(new DevExpress.Xpo.SortProperty("Type", DevExpress.Xpo.DB.SortingDirection.Ascending));
                    JTHs.Sorting.Add(new DevExpress.Xpo.SortProperty("No", DevExpress.Xpo.DB.SortingDirection.Ascending));
                    JTHs.Load();
                    foreach (Database_Objects.tblJournalTemplateHeaders JTH in JTHs)
                    {
                        DataRow drJT = dtJOurnals.NewRow();
                        drJT["ID"] = JTH.ID;
                        // An item shows as "Type - No - Narrative".
                        drJT["Description"] = JTH.Type + " - " + JTH.No.ToString() + " - " + JTH.Narrative;
                        dtJOurnals.Rows.Add(drJT);
                    }
                }

            cmb1.DataSource = dtJOurnals;
            cmb1.ValueMember = "ID"; //ValueMember will hold the unique ID of each item
            cmb1.DisplayMember = "Description";  //Displayed members will be the name of the template

            DataTable dtJournals2 = new DataTable();
            // Each combo box gets its own copy of the table. Binding the same table to all three
            // would share one binding position, so selecting in one box would also move the
            // others.
            dtJournals2 = dtJOurnals.Copy();

            cmb2.DataSource = dtJournals2;
            cmb2.ValueMember = "ID"; //ValueMember will hold the unique ID of each item
            cmb2.DisplayMember = "Description";  //Displayed members will be the name of the template

            DataTable dtJournals3 = new DataTable();
            dtJournals3 = dtJOurnals.Copy();

            cmbOutput.DataSource = dtJournals3;
            cmbOutput.ValueMember = "ID"; //ValueMember will hold the unique ID of each item
            cmbOutput.DisplayMember = "Description";  //Displayed members will be the name of the template

            //set defaults from last time
            Database_Objects.tblGlobalSettings JT1 = CommonCode.Common.getGlobalSetting("Last Used JT ID For Combining Tool - Template 1");
            Database_Objects.tblGlobalSettings JT2 = CommonCode.Common.getGlobalSetting("Last Used JT ID For Combining Tool - Template 2");
            Database_Objects.tblGlobalSettings JT3 = CommonCode.Common.getGlobalSetting("Last Used JT ID For Combining Tool - Template 3");

            // An IntValue of 0 is taken to mean no earlier choice was saved.
            if (JT1.IntValue != 0)
            {
                // A failed selection, for example for a template that no longer exists, is ignored
                // and the default item stays selected.
                try
                {
                    cmb1.SelectedValue = JT1.IntValue;
                }
                catch
                { }
            }

            if (JT2.IntValue != 0)
            {
                try
                {
                    cmb2.SelectedValue = JT2.IntValue;
                }
                catch
                { }
            }

            if (JT3.IntValue != 0)
            {
                try
                {
                    cmbOutput.SelectedValue = JT3.IntValue;
                }
                catch
                { }
            }
        }

        private void btnCombineJournals_Click(object sender, EventArgs e)
        {
            // The session is created here but only gets its connection string and using block
            // after the settings are saved.
            DevExpress.Xpo.Session ses = new DevExpress.Xpo.Session();
            //save last used templates
            Database_Objects.tblGlobalSettings JT1 = CommonCode.Common.getGlobalSetting("Last Used JT ID For Combining Tool - Template 1");
            Database_Objects.tblGlobalSettings JT2 = CommonCode.Common.getGlobalSetting("Last Used JT ID For Combining Tool - Template 2");
            Database_Objects.tblGlobalSettings JT3 = CommonCode.Common.getGlobalSetting("Last Used JT ID For Combining Tool - Template 3");

            // The choices are saved before any checks, so they are remembered even when the
            // combine is rejected below. A null SelectedValue converts to 0, which the load step
            // treats as no saved value.
            JT1.IntValue = Convert.ToInt32(cmb1.SelectedValue);
            JT2.IntValue = Convert.ToInt32(cmb2.SelectedValue);
            JT3.IntValue = Convert.ToInt32(cmbOutput.SelectedValue);

            JT1.Save();
            JT2.Save();
            JT3.Save();

            //checks that both template selected have same number of records and same lines
            bool AspectsMatch = true;

            ses.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
            using (ses)
            {
                DevExpress.Xpo.XPCollection<Database_Objects.tblJournalTemplateDetails> JTBkXPC1 = new DevExpress.Xpo.XPCollection<Database_Objects.tblJournalTemplateDetails>(ses);
                JTBkXPC1.CriteriaString = "JT_ID = " + cmb1.SelectedValue.ToString();
                JTBkXPC1.Sorting.Add(new DevExpress.Xpo.SortProperty("Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));

                DevExpress.Xpo.XPCollection<Database_Objects.tblJournalTemplateDetails> JTBkXPC2 = new DevExpress.Xpo.XPCollection<Database_Objects.tblJournalTemplateDetails>(ses);
                JTBkXPC2.CriteriaString = "JT_ID = " + cmb2.SelectedValue.ToString();
                JTBkXPC2.Sorting.Add(new DevExpress.Xpo.SortProperty("Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));

                // Both inputs are loaded into memory before the output template is cleared. If the
                // output template is also one of the inputs, its old lines are still used as
                // input.
                JTBkXPC1.Load();
                JTBkXPC2.Load();

                // The templates must have equal line counts and, after sorting by Line_No, the
                // same line number at each position. Lines are then paired by position.
                if (JTBkXPC1.Count == JTBkXPC2.Count)
                {
                    for (int ii = 0; ii < JTBkXPC1.Count; ii++)
                    {
                        if (JTBkXPC1[ii].Line_No != JTBkXPC2[ii].Line_No)
                        {
                            AspectsMatch = false;
                            MessageBox.Show("Input Journal templates do not match! Different line numbering!");
                            break;
                        }
                    }
                    if (AspectsMatch)
                    {
                        // Every existing detail line of the output template is removed before the
                        // combined lines are created, so the output ends up holding only the
                        // combined lines.
                        ses.ExecuteNonQuery("DELETE FROM tblJournalTemplateDetails WHERE JT_ID = " + Convert.ToInt32(cmbOutput.SelectedValue).ToString());

                        for (int crInc = 0; crInc < JTBkXPC1.Count; crInc++)
                        {
                            Database_Objects.tblJournalTemplateDetails JT_Det = new Database_Objects.tblJournalTemplateDetails(ses);
                            JT_Det.JT_ID = Convert.ToInt32(cmbOutput.SelectedValue);
                            // Descriptive fields come from template 1, Credit, Debit, Hours and
                            // Line_Qty are summed, and VAT_Code comes from template 2. For
                            // example, Debit 100 in template 1 and 50 in template 2 give 150 on
                            // the output line.
                            JT_Det.Analysis_Code = JTBkXPC1[crInc].Analysis_Code;
                            JT_Det.Cost_Centre = JTBkXPC1[crInc].Cost_Centre;
                            JT_Det.Credit = JTBkXPC1[crInc].Credit + JTBkXPC2[crInc].Credit;
                            JT_Det.Debit = JTBkXPC1[crInc].Debit + JTBkXPC2[crInc].Debit;
                            JT_Det.Hours = JTBkXPC1[crInc].Hours + JTBkXPC2[crInc].Hours;
                            JT_Det.Line_No = JTBkXPC1[crInc].Line_No;
                            JT_Det.Line_Qty = JTBkXPC1[crInc].Line_Qty + JTBkXPC2[crInc].Line_Qty;
                            JT_Det.Narrative = JTBkXPC1[crInc].Narrative;
                            JT_Det.Nominal_Account_ID = JTBkXPC1[crInc].Nominal_Account_ID;
                            JT_Det.POD_ID = JTBkXPC1[crInc].POD_ID;
                            JT_Det.PO_ID = JTBkXPC1[crInc].PO_ID;
                            JT_Det.Type = JTBkXPC1[crInc].Type;
                            JT_Det.Unit_Price = JTBkXPC1[crInc].Unit_Price;
                            JT_Det.VAT_Code = JTBkXPC2[crInc].VAT_Code;
                            JT_Det.Save();
                        }

                        if (MessageBox.Show("Done! Open Journal Now?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // The output template opens as a modal form for the ID chosen in
                            // cmbOutput.
                            NORNEREN.frmAccounting.frmJournalTemplatesFormMode ff = new frmAccounting.frmJournalTemplatesFormMode(Convert.ToInt32(cmbOutput.SelectedValue));
                            ff.ShowDialog();
                        }
                    }
                }
                else
                {
                    // With different line counts nothing is deleted or written, but the saved
                    // choices from above remain.
                    MessageBox.Show("Input Journal templates do not match! Different line count!");
                }
            }
        }
    }
}
