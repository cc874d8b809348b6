/*
 * Lists maintenance events from the date keeper tables in a read-only DevExpress grid. loadRecords
 * builds one SQL query from the date pickers, the two check boxes and FixedAssetID, then runs one
 * more query per event to collect recipient names before binding the table and updating the record
 * count. Loading the control, the refresh button, toggling Show Completed and closing the edit
 * dialog opened by a double-click all reload the list. RowStyle then colours each row by its
 * Cancelled and Completed flags.
 */
using NORNEREN.DALSATOR;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using NORNEREN.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NORNEREN.DateKeeper
{
    public class ucMaintenaceList : UserControl
    {
        /// <summary>
        /// Owns the context menu, so Dispose releases it with this container.
        /// </summary>
        private IContainer components = null;

        public ucMaintenaceList()
        {
            this.InitializeComponent();
        }

        private void loadRecords()
        {
            DataTable events = new DataTable();
            // Shared tail for both queries, placed before ORDER BY; zero means every asset, while
            // FixedAssetID 42 adds " AND tblDateKeeperEvents.Related_Asset_ID = 42".
            string assetFilter = (this.FixedAssetID == 0) ? "" : (" AND tblDateKeeperEvents.Related_Asset_ID = " + this.FixedAssetID.ToString());
            // Completed events are listed only while "Show Completed" is ticked.
            if (!this.cbShowCompleted.Checked) assetFilter += " AND ISNULL(tblDateKeeperEvents.Completed, 0) = 0";
            // Show Mine Only keeps events the current user owns or is listed on as a recipient.
            if (this.cbShowMine.Checked)
            {
                int userId;
                // If User_ID does not parse, userId stays 0 and the query matches owner or
                // recipient 0.
                int.TryParse(frmShell.User_ID, out userId);
                // Action_By is selected as an empty string so the column exists for the recipient
                // loop to fill. Durration is whole hours between Start_Time and End_Time. The
                // upper bound is the day after the To date, exclusive: To on 3 March gives Date <
                // 4 March 00:00, so all of 3 March is included. The lower bound uses the From
                // picker's full value, time of day included.
                Common.fillDataTable(events, string.Concat(new string[]
                {
                    "SELECT  tblDateKeeperEvents.*, '' as Action_By, (SELECT Logon_ID FROM tblPersonnel WHERE Personnel_ID = tblDateKeeperEvents.Owner_ID) as Owner, DATEDIFF(hour, Start_Time,End_Time) as Durration FROM tblDateKeeperEvents ",
                    " WHERE Event_Type = 'Maintenance'",
                    " AND tblDateKeeperEvents.Date >= '",
                    SqlDate.For(this.dtpFrom.Value),
                    "' AND tblDateKeeperEvents.Date < '",
                    SqlDate.For(this.dtpTo.Value.Date.AddDays(1.0)),
                    "' AND (tblDateKeeperEvents.Owner_ID = ",
                    userId.ToString(),
                    " OR (SELECT COUNT(*) FROM tblDateKeeperEvents_Recipients WHERE Event = tblDateKeeperEvents.Event_ID AND Recipient = ",
                    userId.ToString(),
                    ") > 0) ",
                    assetFilter,
                    " ORDER BY tblDateKeeperEvents.No DESC"
                }));
            }
            else
            {
                Common.fillDataTable(events, string.Concat(new string[]
                {
                    "SELECT  tblDateKeeperEvents.*, '' as Action_By, (SELECT Logon_ID FROM tblPersonnel WHERE Personnel_ID = tblDateKeeperEvents.Owner_ID) as Owner, DATEDIFF(hour, Start_Time,End_Time) as Durration FROM tblDateKeeperEvents ",
                    " WHERE Event_Type = 'Maintenance'",
                    " AND tblDateKeeperEvents.Date >= '",
                    SqlDate.For(this.dtpFrom.Value),
                    "' AND tblDateKeeperEvents.Date < '",
                    SqlDate.For(this.dtpTo.Value.Date.AddDays(1.0)),
                    "' ",
                    assetFilter,
                    " ORDER BY tblDateKeeperEvents.No DESC"
                }));
            }
            // One query per event row; a row with recipients A and B ends as "A; B; ", and a row
            // with none keeps an empty string.
            foreach (DataRow eventRow in events.Rows)
            {
                DataTable recipients = new DataTable();
                Common.fillDataTable(recipients, "SELECT * FROM tblDateKeeperEvents_Recipients WHERE Event = " + eventRow["Event_ID"].ToString());
                foreach (DataRow recipientRow in recipients.Rows)
                {
                    // The cast requires Recipient to come back as an int; any other type throws
                    // InvalidCastException.
                    eventRow["Action_By"] = eventRow["Action_By"].ToString() + Common.getFormattedPersonnelName((int)recipientRow["Recipient"], false) + "; ";
                }
            }
            this.gridControl1.DataSource = events;
            this.lblRecordCount.Text = events.Rows.Count.ToString();
        }

        private void addNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new frmImprovementInput("NEW", "Maintenance", DateTime.Now).ShowDialog();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.loadRecords();
        }

        private void ucListView_Load(object sender, EventArgs e)
        {
            this.loadRecords();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Negative handles, as when no data row is focused, are ignored. ShowDialog blocks, so
            // the reload runs only after the dialog closes.
            if (this.gridView1.FocusedRowHandle >= 0)
            {
                new frmImprovementInput(this.gridView1.GetFocusedRowCellValue(this.Event_ID).ToString(), "", DateTime.Now).ShowDialog();
                this.loadRecords();
            }
        }

        /// <summary>
        /// Completed is checked last, so a row that is both cancelled and completed keeps the
        /// strikeout but takes color3.
        /// </summary>
        private void gridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            e.Appearance.BackColor = frmShell.color1;
            if (Convert.ToBoolean(this.gridView1.GetRowCellValue(e.RowHandle, this.Cancelled)))
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Strikeout);
                e.Appearance.BackColor = frmShell.color6;
            }
            if (Convert.ToBoolean(this.gridView1.GetRowCellValue(e.RowHandle, this.Complete)))
            {
                e.Appearance.BackColor = frmShell.color3;
            }
        }

        private void btnExportList_Click(object sender, EventArgs e)
        {
            GridExport.ToExcel(this.gridView1, "Maintenance List");
        }

        /// <summary>
        /// Zero means no asset filter. It is read on each load, so set it before the control loads
        /// or refresh afterwards.
        /// </summary>
        public int FixedAssetID { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Show Completed's CheckedChanged and the refresh button share one handler. Show Mine Only
        /// is not wired, so changing it takes effect on the next refresh. Several columns map to
        /// differently named fields, such as Target_Date to Start_Time and Duration to Durration.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panel1 = new System.Windows.Forms.Panel();
            cbShowMine = new System.Windows.Forms.CheckBox();
            cbShowCompleted = new System.Windows.Forms.CheckBox();
            btnRefresh = new System.Windows.Forms.Button();
            dtpTo = new DALSATOR.AutoDateTimePicker();
            label2 = new System.Windows.Forms.Label();
            dtpFrom = new DALSATOR.AutoDateTimePicker();
            label1 = new System.Windows.Forms.Label();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            addNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            No = new DevExpress.XtraGrid.Columns.GridColumn();
            Event_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            Date = new DevExpress.XtraGrid.Columns.GridColumn();
            Event_Type = new DevExpress.XtraGrid.Columns.GridColumn();
            Owner = new DevExpress.XtraGrid.Columns.GridColumn();
            Action_By = new DevExpress.XtraGrid.Columns.GridColumn();
            Event_Details = new DevExpress.XtraGrid.Columns.GridColumn();
            Subject = new DevExpress.XtraGrid.Columns.GridColumn();
            Target_Date = new DevExpress.XtraGrid.Columns.GridColumn();
            Ends_On = new DevExpress.XtraGrid.Columns.GridColumn();
            Duration = new DevExpress.XtraGrid.Columns.GridColumn();
            Complete = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            Cancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            Section = new DevExpress.XtraGrid.Columns.GridColumn();
            Work_Centre = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            panel2 = new System.Windows.Forms.Panel();
            btnExportList = new System.Windows.Forms.Button();
            lblRecordCount = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            Related_Asset = new DevExpress.XtraGrid.Columns.GridColumn();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).BeginInit();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(cbShowMine);
            panel1.Controls.Add(cbShowCompleted);
            panel1.Controls.Add(btnRefresh);
            panel1.Controls.Add(dtpTo);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(dtpFrom);
            panel1.Controls.Add(label1);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1791, 40);
            panel1.TabIndex = 0;
            // 
            // cbShowMine
            // 
            cbShowMine.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cbShowMine.AutoSize = true;
            cbShowMine.Location = new System.Drawing.Point(1571, 13);
            cbShowMine.Name = "cbShowMine";
            cbShowMine.Size = new System.Drawing.Size(103, 17);
            cbShowMine.TabIndex = 6;
            cbShowMine.Text = "Show Mine Only";
            cbShowMine.UseVisualStyleBackColor = true;
            // 
            // cbShowCompleted
            // 
            cbShowCompleted.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cbShowCompleted.AutoSize = true;
            cbShowCompleted.Location = new System.Drawing.Point(1680, 13);
            cbShowCompleted.Name = "cbShowCompleted";
            cbShowCompleted.Size = new System.Drawing.Size(106, 17);
            cbShowCompleted.TabIndex = 5;
            cbShowCompleted.Text = "Show Completed";
            cbShowCompleted.UseVisualStyleBackColor = true;
            cbShowCompleted.CheckedChanged += new System.EventHandler(btnRefresh_Click);
            // 
            // btnRefresh
            // 
            btnRefresh.Image = Resources.refresh_icon3;
            btnRefresh.Location = new System.Drawing.Point(303, 7);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(40, 27);
            btnRefresh.TabIndex = 4;
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // dtpTo
            // 
            dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpTo.Location = new System.Drawing.Point(203, 10);
            dtpTo.Name = "dtpTo";
            dtpTo.Size = new System.Drawing.Size(97, 20);
            dtpTo.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(186, 14);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(16, 13);
            label2.TabIndex = 2;
            label2.Text = "to";
            // 
            // dtpFrom
            // 
            dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpFrom.Location = new System.Drawing.Point(87, 10);
            dtpFrom.Name = "dtpFrom";
            dtpFrom.Size = new System.Drawing.Size(97, 20);
            dtpFrom.TabIndex = 1;
            dtpFrom.Value = new System.DateTime(2010, 1, 1, 22, 19, 0, 0);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(13, 14);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(68, 13);
            label1.TabIndex = 0;
            label1.Text = "Date Range:";
            // 
            // gridControl1
            // 
            gridControl1.ContextMenuStrip = contextMenuStrip1;
            gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl1.EmbeddedNavigator.Buttons.Append.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.First.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.Last.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.Next.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            gridControl1.EmbeddedNavigator.Enabled = false;
            gridControl1.Location = new System.Drawing.Point(0, 40);
            gridControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit1, repositoryItemButtonEdit1, repositoryItemTextEdit1 });
            gridControl1.Size = new System.Drawing.Size(1791, 760);
            gridControl1.TabIndex = 20;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { addNewToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(124, 26);
            // 
            // addNewToolStripMenuItem
            // 
            addNewToolStripMenuItem.Name = "addNewToolStripMenuItem";
            addNewToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            addNewToolStripMenuItem.Text = "Add New";
            addNewToolStripMenuItem.Click += addNewToolStripMenuItem_Click;
            // 
            // gridView1
            // 
            gridView1.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            gridView1.Appearance.FocusedRow.Options.UseFont = true;
            gridView1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
            gridView1.Appearance.FooterPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            gridView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(211, 239, 250);
            gridView1.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(211, 239, 250);
            gridView1.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(211, 239, 250);
            gridView1.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F);
            gridView1.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            gridView1.Appearance.HeaderPanel.GradientMode = LinearGradientMode.Vertical;
            gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            gridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            gridView1.Appearance.HeaderPanel.Options.UseFont = true;
            gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
            gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            gridView1.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            gridView1.Appearance.Row.BackColor = System.Drawing.Color.Gainsboro;
            gridView1.Appearance.Row.Options.UseBackColor = true;
            gridView1.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            gridView1.Appearance.SelectedRow.Options.UseFont = true;
            gridView1.ColumnPanelRowHeight = 40;
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { No, Event_ID, Date, Event_Type, Owner, Action_By, Event_Details, Subject, Target_Date, Ends_On, Duration, Complete, Cancelled, Section, Work_Centre, Related_Asset });
            gridView1.FooterPanelHeight = 20;
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            gridView1.OptionsBehavior.ReadOnly = true;
            gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridView1.OptionsView.ColumnAutoWidth = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.RowStyle += gridView1_RowStyle;
            gridView1.DoubleClick += gridView1_DoubleClick;
            // 
            // No
            // 
            No.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            No.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            No.AppearanceCell.Options.UseFont = true;
            No.AppearanceCell.Options.UseForeColor = true;
            No.Caption = "No";
            No.FieldName = "No";
            No.Name = "No";
            No.Visible = true;
            No.VisibleIndex = 0;
            No.Width = 57;
            // 
            // Event_ID
            // 
            Event_ID.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            Event_ID.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            Event_ID.AppearanceCell.Options.UseFont = true;
            Event_ID.AppearanceCell.Options.UseForeColor = true;
            Event_ID.Caption = "Event No";
            Event_ID.FieldName = "Event_ID";
            Event_ID.Name = "Event_ID";
            Event_ID.Width = 41;
            // 
            // Date
            // 
            Date.Caption = "Date Raised";
            Date.FieldName = "Date";
            Date.Name = "Date";
            Date.Visible = true;
            Date.VisibleIndex = 1;
            // 
            // Event_Type
            // 
            Event_Type.Caption = "Type";
            Event_Type.FieldName = "Event_Type";
            Event_Type.Name = "Event_Type";
            Event_Type.Visible = true;
            Event_Type.VisibleIndex = 2;
            Event_Type.Width = 93;
            // 
            // Owner
            // 
            Owner.Caption = "Owner";
            Owner.FieldName = "Owner";
            Owner.Name = "Owner";
            Owner.Visible = true;
            Owner.VisibleIndex = 3;
            Owner.Width = 97;
            // 
            // Action_By
            // 
            Action_By.Caption = "Action By";
            Action_By.FieldName = "Action_By";
            Action_By.Name = "Action_By";
            Action_By.Visible = true;
            Action_By.VisibleIndex = 4;
            Action_By.Width = 251;
            // 
            // Event_Details
            // 
            Event_Details.Caption = "Details";
            Event_Details.FieldName = "Event_Details";
            Event_Details.Name = "Event_Details";
            Event_Details.Visible = true;
            Event_Details.VisibleIndex = 6;
            Event_Details.Width = 314;
            // 
            // Subject
            // 
            Subject.Caption = "Subject";
            Subject.FieldName = "Event_Subject";
            Subject.Name = "Subject";
            Subject.Visible = true;
            Subject.VisibleIndex = 5;
            Subject.Width = 303;
            // 
            // Target_Date
            // 
            Target_Date.Caption = "Target Date";
            Target_Date.FieldName = "Start_Time";
            Target_Date.Name = "Target_Date";
            Target_Date.Visible = true;
            Target_Date.VisibleIndex = 8;
            Target_Date.Width = 85;
            // 
            // Ends_On
            // 
            Ends_On.Caption = "Ends On";
            Ends_On.FieldName = "End_Time";
            Ends_On.Name = "Ends_On";
            Ends_On.Visible = true;
            Ends_On.VisibleIndex = 9;
            // 
            // Duration
            // 
            Duration.Caption = "Duration (Hrs)";
            Duration.FieldName = "Durration";
            Duration.Name = "Duration";
            Duration.Visible = true;
            Duration.VisibleIndex = 10;
            Duration.Width = 57;
            // 
            // Complete
            // 
            Complete.Caption = "C";
            Complete.ColumnEdit = repositoryItemCheckEdit1;
            Complete.FieldName = "Completed";
            Complete.Name = "Complete";
            Complete.ToolTip = "Completed";
            Complete.Visible = true;
            Complete.VisibleIndex = 11;
            Complete.Width = 24;
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            repositoryItemCheckEdit1.ValueGrayed = false;
            // 
            // Cancelled
            // 
            Cancelled.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Strikeout);
            Cancelled.AppearanceHeader.Options.UseFont = true;
            Cancelled.Caption = "C";
            Cancelled.ColumnEdit = repositoryItemCheckEdit1;
            Cancelled.FieldName = "Cancelled";
            Cancelled.Name = "Cancelled";
            Cancelled.ToolTip = "Cancelled";
            Cancelled.Visible = true;
            Cancelled.VisibleIndex = 12;
            Cancelled.Width = 26;
            // 
            // Section
            // 
            Section.Caption = "Section";
            Section.FieldName = "RTF_Description";
            Section.Name = "Section";
            Section.Visible = true;
            Section.VisibleIndex = 7;
            Section.Width = 114;
            // 
            // Work_Centre
            // 
            Work_Centre.Caption = "W/C";
            Work_Centre.FieldName = "Work_Center";
            Work_Centre.Name = "Work_Centre";
            Work_Centre.Visible = true;
            Work_Centre.VisibleIndex = 13;
            Work_Centre.Width = 52;
            // 
            // repositoryItemButtonEdit1
            // 
            repositoryItemButtonEdit1.AutoHeight = false;
            repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            repositoryItemButtonEdit1.ReadOnly = true;
            // 
            // repositoryItemTextEdit1
            // 
            repositoryItemTextEdit1.AutoHeight = false;
            repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // panel2
            // 
            panel2.Controls.Add(btnExportList);
            panel2.Controls.Add(lblRecordCount);
            panel2.Controls.Add(label3);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 800);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(1791, 42);
            panel2.TabIndex = 21;
            // 
            // btnExportList
            // 
            btnExportList.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnExportList.Image = Resources.excel1;
            btnExportList.Location = new System.Drawing.Point(1671, 7);
            btnExportList.Name = "btnExportList";
            btnExportList.Size = new System.Drawing.Size(115, 29);
            btnExportList.TabIndex = 3;
            btnExportList.Text = "Export to Excel";
            btnExportList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnExportList.UseVisualStyleBackColor = true;
            btnExportList.Click += btnExportList_Click;
            // 
            // lblRecordCount
            // 
            lblRecordCount.AutoSize = true;
            lblRecordCount.Location = new System.Drawing.Point(61, 14);
            lblRecordCount.Name = "lblRecordCount";
            lblRecordCount.Size = new System.Drawing.Size(13, 13);
            lblRecordCount.TabIndex = 2;
            lblRecordCount.Text = "0";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(13, 14);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(53, 13);
            label3.TabIndex = 1;
            label3.Text = "Records: ";
            // 
            // Related_Asset
            // 
            Related_Asset.Caption = "Related Asset";
            Related_Asset.FieldName = "Related_Asset_ID";
            Related_Asset.Name = "Related_Asset";
            Related_Asset.Visible = true;
            Related_Asset.VisibleIndex = 14;
            Related_Asset.Width = 100;
            // 
            // ucMaintenaceList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gridControl1);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Name = "ucMaintenaceList";
            Size = new System.Drawing.Size(1791, 842);
            Load += ucListView_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
        }

        private Panel panel1;

        private Label label1;

        private DevExpress.XtraGrid.GridControl gridControl1;

        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;

        private Panel panel2;

        private AutoDateTimePicker dtpFrom;
        private Button btnRefresh;
        private AutoDateTimePicker dtpTo;
        private Label label2;

        private DevExpress.XtraGrid.Columns.GridColumn Date;

        private DevExpress.XtraGrid.Columns.GridColumn Event_Type;

        private DevExpress.XtraGrid.Columns.GridColumn Owner;

        private DevExpress.XtraGrid.Columns.GridColumn Action_By;

        private DevExpress.XtraGrid.Columns.GridColumn Subject;

        private DevExpress.XtraGrid.Columns.GridColumn Ends_On;

        private DevExpress.XtraGrid.Columns.GridColumn Duration;
        /// <summary>
        /// Read by RowStyle together with Cancelled to choose each row's colour.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn Complete;
        private CheckBox cbShowCompleted;
        private Label lblRecordCount;
        private Label label3;
        /// <summary>
        /// Hidden column, but the double-click handler reads the event id from it.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn Event_ID;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem addNewToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn Event_Details;
        private DevExpress.XtraGrid.Columns.GridColumn Target_Date;
        private DevExpress.XtraGrid.Columns.GridColumn Section;
        private DevExpress.XtraGrid.Columns.GridColumn Cancelled;
        private DevExpress.XtraGrid.Columns.GridColumn Work_Centre;
        private DevExpress.XtraGrid.Columns.GridColumn No;
        private CheckBox cbShowMine;
        private Button btnExportList;
        private DevExpress.XtraGrid.Columns.GridColumn Related_Asset;
    }
}
