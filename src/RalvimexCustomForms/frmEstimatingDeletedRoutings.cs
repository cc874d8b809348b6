/*
 * Lists the backed-up routing rows stored for one quote detail, oldest deletion first, and copies
 * the ticked ones back as live routing rows. On Load, rows are read through a private XPO Session
 * into an in-memory DataTable, and the grid binds to that table by column name. Each grid row is
 * then coloured by its work centre and given computed hours and cost. The Restore Selected button
 * walks the DataTable rather than the grid. For each ticked row it reloads the backup record
 * through the default session and saves a new routing object built from it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Xpo;
using System.Collections.Generic;
using Database_Objects;

namespace NORNEREN.RalvimexCustomForms
{
    public class frmEstimatingDeletedRoutings : Form
    {
        /// <summary>
        /// Backing store for the grid. Its columns are defined in the constructor and reach the
        /// grid through each grid column's DataPropertyName.
        /// </summary>
        private DataTable dtProductRouting = new DataTable();
        /// <summary>
        /// Used both as the filter when loading backups and as the quote detail that restored rows
        /// are attached to.
        /// </summary>
        private int quoteDetailID = 0;
        private System.ComponentModel.IContainer components;

        #region Form & Data Load

        private System.Windows.Forms.DataGridView dgvProductRouting;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Routing_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Product_Code;
        /// <summary>
        /// Bound to the table's Selected column. It is the only visible column that is not
        /// read-only, so ticking rows is the only edit the user can make.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn Use_Routing;
        private System.Windows.Forms.DataGridViewTextBoxColumn Stage;
        private System.Windows.Forms.DataGridViewTextBoxColumn Work_Centre;
        private System.Windows.Forms.DataGridViewTextBoxColumn Hourly_Rate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prog_Mins;
        private System.Windows.Forms.DataGridViewTextBoxColumn Set_Mins;
        private System.Windows.Forms.DataGridViewTextBoxColumn Run_Mins;
        /// <summary>
        /// This column and Total_Cost have no DataPropertyName, so they are unbound cells filled
        /// only by calcRoutingTotals.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Total_Hours;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total_Cost;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tool_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prog_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn rNotes;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Piece_Work;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date_Deleted;

        public frmEstimatingDeletedRoutings(int Quote_Detail_ID)
        {
            // Must run first because it creates dgvProductRouting, which the last line of the
            // constructor touches.
            InitializeComponent();
            quoteDetailID = Quote_Detail_ID;
            // Names must match the DataPropertyName values in InitializeComponent. For example,
            // Work_Center feeds the grid column named Work_Centre. A table column with no matching
            // grid column is simply not shown.
            dtProductRouting.Columns.Add("Routing_ID", typeof(int));
            dtProductRouting.Columns.Add("Product_Code", typeof(string));
            dtProductRouting.Columns.Add("Stage", typeof(int));
            dtProductRouting.Columns.Add("Selected", typeof(bool));
            dtProductRouting.Columns.Add("Description", typeof(string));
            dtProductRouting.Columns.Add("Notes", typeof(string));
            dtProductRouting.Columns.Add("Prog_Minutes", typeof(double));
            dtProductRouting.Columns.Add("Set_Minutes", typeof(double));
            dtProductRouting.Columns.Add("Run_Minutes", typeof(double));
            dtProductRouting.Columns.Add("Work_Center", typeof(string));
            dtProductRouting.Columns.Add("Hourly_Rate", typeof(double));
            dtProductRouting.Columns.Add("Piece_Work", typeof(int));
            dtProductRouting.Columns.Add("Total_Hours", typeof(double));
            dtProductRouting.Columns.Add("Total_Cost", typeof(double));
            dtProductRouting.Columns.Add("Tool_No", typeof(string));
            dtProductRouting.Columns.Add("Prog_No", typeof(string));
            dtProductRouting.Columns.Add("Date_Deleted", typeof(DateTime));

            // Without this the grid would add its own column for every table column alongside the
            // designer-defined ones.
            dgvProductRouting.AutoGenerateColumns = false;
        }

        private void frmEstimatingAlternativeRoutings_Load(object sender, EventArgs e)
        {
            loadRoutingDetails();
        }

        private void loadRoutingDetails()
        {
            // Clearing first means a second call replaces the rows rather than appending
            // duplicates.
            dtProductRouting.Rows.Clear();
            using (Session uow = new Session())
            {
                uow.ConnectionString = XpoDefault.ConnectionString;
                DevExpress.Xpo.XPCollection<Database_Objects.tblQuoteEstimationRoutings_Backup> lineItems = new XPCollection<Database_Objects.tblQuoteEstimationRoutings_Backup>(uow);

                lineItems.CriteriaString = "Quote_Detail_ID = " + quoteDetailID.ToString();
                // Ascending order puts the earliest deletion at the top of the grid.
                lineItems.Sorting.Add(new SortProperty("Date_Deleted", DevExpress.Xpo.DB.SortingDirection.Ascending));

                using (lineItems)
                {
                    lineItems.Load();
                    foreach (var item in lineItems)
                    {
                        DataRow dRow = dtProductRouting.NewRow();
                        // Selected is never assigned here, so it stays DBNull until the user ticks
                        // the box.
                        dRow["Routing_ID"] = item.Routing_ID;
                        dRow["Stage"] = item.Stage;
                        dRow["Description"] = item.Description;
                        dRow["Tool_No"] = item.Tool_No;
                        dRow["Prog_No"] = item.Prog_No;
                        dRow["Notes"] = item.Notes;
                        dRow["Prog_Minutes"] = item.Prog_Minutes;
                        dRow["Set_Minutes"] = item.Set_Minutes;
                        dRow["Run_Minutes"] = item.Run_Minutes;
                        dRow["Work_Center"] = item.Work_Center_ID;
                        dRow["Hourly_Rate"] = item.Hourly_Rate;
                        dRow["Piece_Work"] = item.Piece_Work;
                        // These table values are not displayed; the visible totals come from
                        // calcRoutingTotals writing into the unbound grid cells.
                        dRow["Total_Hours"] = 0;
                        dRow["Total_Cost"] = 0;
                        dRow["Date_Deleted"] = item.Date_Deleted;
                        dtProductRouting.Rows.Add(dRow);
                    }
                }
            }

            // Binding happens after the table is filled, so the grid rows exist by the time the
            // loop below styles them.
            dgvProductRouting.DataSource = dtProductRouting;

            foreach (DataGridViewRow row in dgvProductRouting.Rows)
            {
                // Skips the grid's placeholder row, which only exists when adding rows is allowed.
                if (!row.IsNewRow)
                {
                    colorRow(row);
                    calcRoutingTotals(row);
                }
            }
        }

        /// <summary>
        /// Reads cells by column name, not DataPropertyName. Example: a rate of 30/h becomes
        /// 0.5/min; with prog 10, set 20 and run 40 this gives a cost of 15 + 20 = 35 and 70/60 =
        /// 1.1666… hours, stored as 1.17.
        /// </summary>
        private void calcRoutingTotals(DataGridViewRow row)
        {
            double Total_Cost = 0;
            double Prog_Mins = 0;
            double Set_Mins = 0;
            double Run_Mins = 0;
            double Hourly_Rate = 0;
            // Fixed at 1, so run minutes are counted once per routing.
            double Qty = 1;

            // A DBNull cell passes this check, but its ToString gives an empty string, TryParse
            // fails and the value stays 0.
            if (row.Cells["Hourly_Rate"].Value != null)
            {
                double.TryParse(row.Cells["Hourly_Rate"].Value.ToString(), out Hourly_Rate);
                // Converts the hourly rate to a per-minute rate so it can be multiplied directly
                // by minutes.
                Hourly_Rate = Hourly_Rate / 60;
            }

            if (row.Cells["Prog_Mins"].Value != null)
            {
                double.TryParse(row.Cells["Prog_Mins"].Value.ToString(), out Prog_Mins);
            }

            if (row.Cells["Set_Mins"].Value != null)
            {
                double.TryParse(row.Cells["Set_Mins"].Value.ToString(), out Set_Mins);
            }

            if (row.Cells["Run_Mins"].Value != null)
            {
                double.TryParse(row.Cells["Run_Mins"].Value.ToString(), out Run_Mins);
            }

            Total_Cost = ((Prog_Mins + Set_Mins) * Hourly_Rate) + (Run_Mins * Hourly_Rate * Qty);

            double Total_Hours = (Prog_Mins + Set_Mins + (Run_Mins * Qty)) / 60;
            // Hours are rounded to two places, but cost is stored unrounded and only shown to two
            // places by the column's N2 format.
            row.Cells["Total_Hours"].Value = Math.Round(Total_Hours, 2);
            row.Cells["Total_Cost"].Value = Total_Cost;
        }

        private void dgvProductRouting_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        private void saveRoutingLineItemBack(DataRow row)
        {
            // The second argument forces a database read instead of a cached object. A key with no
            // matching backup row is skipped without any message.
            Database_Objects.tblQuoteEstimationRoutings_Backup backupRouting = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<Database_Objects.tblQuoteEstimationRoutings_Backup>(row["Routing_ID"], true);

            if (backupRouting != null)
            {
                Database_Objects.tblQuoteEstimationRoutings rt = new tblQuoteEstimationRoutings();

                // Takes the form's quote detail id rather than reading it from the backup. The
                // backup record is left in place, so restoring the same row twice saves two
                // copies.
                rt.Quote_Detail_ID = quoteDetailID;
                rt.Alternative = backupRouting.Alternative;
                rt.Sub_Level = backupRouting.Sub_Level;
                rt.Stage = backupRouting.Stage;
                rt.Description = backupRouting.Description;
                rt.Notes = backupRouting.Notes;
                rt.Prog_No = backupRouting.Prog_No;
                rt.Tool_No = backupRouting.Tool_No;
                rt.Use_Routing = backupRouting.Use_Routing;
                rt.Prog_Minutes = backupRouting.Prog_Minutes;
                rt.Set_Minutes = backupRouting.Set_Minutes;
                rt.Run_Minutes = backupRouting.Run_Minutes;
                rt.Work_Center_ID = backupRouting.Work_Center_ID;
                rt.Hourly_Rate = backupRouting.Hourly_Rate;
                rt.Eco_Qty_Low = backupRouting.Eco_Qty_Low;
                rt.Eco_Qty_High = backupRouting.Eco_Qty_High;
                rt.Piece_Work = backupRouting.Piece_Work;
                // Saves through the default session, not the private Session used for loading.
                DevExpress.Xpo.Session.DefaultSession.Save(rt);
            }
        }

        private void colorRow(DataGridViewRow row)
        {
            // Index 4 is the Work_Centre column in the designer's AddRange order, so reordering
            // columns changes which value sets the colour. A null cell leaves the row's style
            // unchanged, and an unlisted code gives white.
            if (row.Cells[4].Value != null)
            {
                switch (row.Cells[4].Value.ToString())
                {
                    case "REM":
                        row.DefaultCellStyle.BackColor = Color.Orange;
                        break;

                    case "MFR":
                        row.DefaultCellStyle.BackColor = Color.Green;
                        break;

                    case "XS":
                        row.DefaultCellStyle.BackColor = Color.Yellow;
                        break;

                    case "BOM":
                        row.DefaultCellStyle.BackColor = Color.RoyalBlue;
                        break;

                    case "SCP":
                        row.DefaultCellStyle.BackColor = Color.LightGreen;
                        break;

                    case "SCM":
                        row.DefaultCellStyle.BackColor = Color.Pink;
                        break;

                    default:
                        row.DefaultCellStyle.BackColor = Color.White;
                        break;
                }
            }
        }

        private void dgvProductRouting_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
        }

        private void frmEstimatingAlternativeRoutings_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        private void dgvProductRouting_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        private void dgvProductRouting_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
        }

        /// <summary>
        /// Works on the DataTable, so a tick reaches it only once the grid has committed the
        /// checkbox value to the bound row.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in dtProductRouting.Rows)
            {
                // An unticked row holds either DBNull or false, and neither converts to "True", so
                // only ticked rows are restored.
                if (row["Selected"].ToString() == "True")
                {
                    saveRoutingLineItemBack(row);
                }
            }
            // Shown even when no row was ticked or no backup record was found. The grid is not
            // reloaded, so restored rows stay listed.
            MessageBox.Show("Selected rows have been restored onto the estimate.");
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvProductRouting = new NORNEREN.Common_Code.BoundDataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.Routing_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Product_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Use_Routing = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Stage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Work_Centre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Hourly_Rate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prog_Mins = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Set_Mins = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Run_Mins = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total_Hours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total_Cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tool_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prog_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Piece_Work = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Date_Deleted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductRouting)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvProductRouting
            // 
            this.dgvProductRouting.AllowUserToAddRows = false;
            this.dgvProductRouting.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(211, 239, 250);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProductRouting.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProductRouting.ColumnHeadersHeight = 34;
            this.dgvProductRouting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Routing_ID,
            this.Product_Code,
            this.Use_Routing,
            this.Stage,
            this.Work_Centre,
            this.Hourly_Rate,
            this.Description,
            this.Prog_Mins,
            this.Set_Mins,
            this.Run_Mins,
            this.Total_Hours,
            this.Total_Cost,
            this.Tool_No,
            this.Prog_No,
            this.rNotes,
            this.Piece_Work,
            this.Date_Deleted});
            this.dgvProductRouting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProductRouting.EnableHeadersVisualStyles = false;
            this.dgvProductRouting.Location = new System.Drawing.Point(0, 0);
            this.dgvProductRouting.Name = "dgvProductRouting";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProductRouting.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProductRouting.RowHeadersWidth = 30;
            this.dgvProductRouting.Size = new System.Drawing.Size(1178, 425);
            this.dgvProductRouting.TabIndex = 3;
            this.dgvProductRouting.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductRouting_CellEndEdit);
            this.dgvProductRouting.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductRouting_CellValueChanged);
            this.dgvProductRouting.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvProductRouting_UserAddedRow);
            this.dgvProductRouting.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvProductRouting_UserDeletingRow);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 425);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1178, 41);
            this.panel1.TabIndex = 4;
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.button1.Location = new System.Drawing.Point(1027, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(139, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "Restore Selected";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Routing_ID
            // 
            this.Routing_ID.DataPropertyName = "Routing_ID";
            this.Routing_ID.HeaderText = "Routing ID";
            this.Routing_ID.Name = "Routing_ID";
            this.Routing_ID.Visible = false;
            // 
            // Product_Code
            // 
            this.Product_Code.DataPropertyName = "Product_Code";
            this.Product_Code.HeaderText = "Product Code";
            this.Product_Code.Name = "Product_Code";
            this.Product_Code.ReadOnly = true;
            this.Product_Code.Visible = false;
            // 
            // Use_Routing
            // 
            this.Use_Routing.DataPropertyName = "Selected";
            this.Use_Routing.HeaderText = "S";
            this.Use_Routing.Name = "Use_Routing";
            this.Use_Routing.Width = 36;
            // 
            // Stage
            // 
            this.Stage.DataPropertyName = "Stage";
            this.Stage.HeaderText = "Stage";
            this.Stage.Name = "Stage";
            this.Stage.ReadOnly = true;
            this.Stage.Width = 60;
            // 
            // Work_Centre
            // 
            this.Work_Centre.DataPropertyName = "Work_Center";
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.Work_Centre.DefaultCellStyle = dataGridViewCellStyle3;
            this.Work_Centre.HeaderText = "Work Centre";
            this.Work_Centre.Name = "Work_Centre";
            this.Work_Centre.ReadOnly = true;
            this.Work_Centre.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Work_Centre.Width = 70;
            // 
            // Hourly_Rate
            // 
            this.Hourly_Rate.DataPropertyName = "Hourly_Rate";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.Format = "N2";
            dataGridViewCellStyle4.NullValue = "0.00";
            this.Hourly_Rate.DefaultCellStyle = dataGridViewCellStyle4;
            this.Hourly_Rate.HeaderText = "Hourly Rate (£)";
            this.Hourly_Rate.Name = "Hourly_Rate";
            this.Hourly_Rate.ReadOnly = true;
            this.Hourly_Rate.Width = 60;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Description.DataPropertyName = "Description";
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            this.Description.DefaultCellStyle = dataGridViewCellStyle5;
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // Prog_Mins
            // 
            this.Prog_Mins.DataPropertyName = "Prog_Minutes";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = "0.00";
            this.Prog_Mins.DefaultCellStyle = dataGridViewCellStyle6;
            this.Prog_Mins.HeaderText = "Prog. (Mins)";
            this.Prog_Mins.Name = "Prog_Mins";
            this.Prog_Mins.ReadOnly = true;
            this.Prog_Mins.Width = 60;
            // 
            // Set_Mins
            // 
            this.Set_Mins.DataPropertyName = "Set_Minutes";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.Format = "N2";
            dataGridViewCellStyle7.NullValue = "0.00";
            this.Set_Mins.DefaultCellStyle = dataGridViewCellStyle7;
            this.Set_Mins.HeaderText = "Set (Mins)";
            this.Set_Mins.Name = "Set_Mins";
            this.Set_Mins.ReadOnly = true;
            this.Set_Mins.Width = 60;
            // 
            // Run_Mins
            // 
            this.Run_Mins.DataPropertyName = "Run_Minutes";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.Format = "N2";
            dataGridViewCellStyle8.NullValue = "0.00";
            this.Run_Mins.DefaultCellStyle = dataGridViewCellStyle8;
            this.Run_Mins.HeaderText = "Run (Mins)";
            this.Run_Mins.Name = "Run_Mins";
            this.Run_Mins.ReadOnly = true;
            this.Run_Mins.Width = 60;
            // 
            // Total_Hours
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.Format = "N2";
            dataGridViewCellStyle9.NullValue = "0.00";
            this.Total_Hours.DefaultCellStyle = dataGridViewCellStyle9;
            this.Total_Hours.HeaderText = "Total Hours";
            this.Total_Hours.Name = "Total_Hours";
            this.Total_Hours.ReadOnly = true;
            this.Total_Hours.Width = 70;
            // 
            // Total_Cost
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle12.Format = "N2";
            dataGridViewCellStyle12.NullValue = "0.00";
            this.Total_Cost.DefaultCellStyle = dataGridViewCellStyle12;
            this.Total_Cost.HeaderText = "Total (£)";
            this.Total_Cost.Name = "Total_Cost";
            this.Total_Cost.ReadOnly = true;
            this.Total_Cost.Width = 70;
            // 
            // Tool_No
            // 
            this.Tool_No.DataPropertyName = "Tool_No";
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
            this.Tool_No.DefaultCellStyle = dataGridViewCellStyle13;
            this.Tool_No.HeaderText = "Tool No.";
            this.Tool_No.Name = "Tool_No";
            this.Tool_No.ReadOnly = true;
            this.Tool_No.Width = 80;
            // 
            // Prog_No
            // 
            this.Prog_No.DataPropertyName = "Prog_No";
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
            this.Prog_No.DefaultCellStyle = dataGridViewCellStyle15;
            this.Prog_No.HeaderText = "Prog. No.";
            this.Prog_No.Name = "Prog_No";
            this.Prog_No.ReadOnly = true;
            this.Prog_No.Width = 80;
            // 
            // rNotes
            // 
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Black;
            this.rNotes.DefaultCellStyle = dataGridViewCellStyle16;
            this.rNotes.HeaderText = "Notes";
            this.rNotes.Name = "rNotes";
            this.rNotes.ReadOnly = true;
            this.rNotes.Width = 50;
            // 
            // Piece_Work
            // 
            this.Piece_Work.DataPropertyName = "Piece_Work";
            this.Piece_Work.HeaderText = "Piece Work";
            this.Piece_Work.Name = "Piece_Work";
            this.Piece_Work.ReadOnly = true;
            this.Piece_Work.Visible = false;
            this.Piece_Work.Width = 50;
            // 
            // Date_Deleted
            // 
            this.Date_Deleted.DataPropertyName = "Date_Deleted";
            this.Date_Deleted.HeaderText = "Date Deleted";
            this.Date_Deleted.Name = "Date_Deleted";
            this.Date_Deleted.ReadOnly = true;
            // 
            // frmEstimatingDeletedRoutings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1178, 466);
            this.Controls.Add(this.dgvProductRouting);
            this.Controls.Add(this.panel1);
            this.Name = "frmEstimatingDeletedRoutings";
            this.Text = "Estimation - Deleted Routings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEstimatingAlternativeRoutings_FormClosing);
            this.Load += new System.EventHandler(this.frmEstimatingAlternativeRoutings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductRouting)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        
    }
}
