using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN.frmDirectory
{
    partial class frmDrivingLicenceHistory
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            dgvHistory = new NORNEREN.Common_Code.BoundDataGridView();
            Detail_ID = new DataGridViewTextBoxColumn();
            Date_Checked = new DataGridViewTextBoxColumn();
            Checked_By = new DataGridViewTextBoxColumn();
            Checked_By_ID = new DataGridViewTextBoxColumn();
            Licence_Clean = new DataGridViewCheckBoxColumn();
            Currently_Banned = new DataGridViewCheckBoxColumn();
            Notes = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgvHistory).BeginInit();
            SuspendLayout();
            // 
            // dgvHistory
            // 
            dgvHistory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvHistory.Columns.AddRange(new DataGridViewColumn[] { Detail_ID, Date_Checked, Checked_By, Checked_By_ID, Licence_Clean, Currently_Banned, Notes });
            dgvHistory.Dock = DockStyle.Fill;
            dgvHistory.Location = new Point(0, 0);
            dgvHistory.Name = "dgvHistory";
            dgvHistory.Size = new Size(1014, 261);
            dgvHistory.TabIndex = 0;
            dgvHistory.CellDoubleClick += dgvHistory_CellDoubleClick;
            dgvHistory.CellEndEdit += dgvHistory_CellEndEdit;
            dgvHistory.UserAddedRow += dgvHistory_UserAddedRow;
            dgvHistory.UserDeletingRow += dgvHistory_UserDeletingRow;
            // 
            // Detail_ID
            // 
            Detail_ID.DataPropertyName = "Detail_ID";
            Detail_ID.HeaderText = "Detail_ID";
            Detail_ID.Name = "Detail_ID";
            Detail_ID.Visible = false;
            // 
            // Date_Checked
            // 
            Date_Checked.DataPropertyName = "Date_Checked";
            Date_Checked.HeaderText = "Date Checked";
            Date_Checked.Name = "Date_Checked";
            // 
            // Checked_By
            // 
            Checked_By.DataPropertyName = "Checked_By";
            dataGridViewCellStyle4.BackColor = Color.FromArgb(255, 255, 192);
            Checked_By.DefaultCellStyle = dataGridViewCellStyle4;
            Checked_By.HeaderText = "Checked By";
            Checked_By.Name = "Checked_By";
            Checked_By.ReadOnly = true;
            // 
            // Checked_By_ID
            // 
            Checked_By_ID.DataPropertyName = "Checked_By_ID";
            Checked_By_ID.HeaderText = "Checked_By_ID";
            Checked_By_ID.Name = "Checked_By_ID";
            Checked_By_ID.ToolTipText = "Hidden";
            Checked_By_ID.Visible = false;
            // 
            // Licence_Clean
            // 
            Licence_Clean.DataPropertyName = "Licence_Clean";
            Licence_Clean.HeaderText = "Clean";
            Licence_Clean.Name = "Licence_Clean";
            Licence_Clean.ToolTipText = "Indicates if the person has points or convictions on their licence. Please pu tthe detail in the notes column.";
            Licence_Clean.Width = 46;
            // 
            // Currently_Banned
            // 
            Currently_Banned.DataPropertyName = "Currently_Banned";
            Currently_Banned.HeaderText = "Banned";
            Currently_Banned.Name = "Currently_Banned";
            Currently_Banned.ToolTipText = "Indicates if person is currently banned from driving.";
            Currently_Banned.Width = 46;
            // 
            // Notes
            // 
            Notes.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Notes.DataPropertyName = "Notes";
            Notes.HeaderText = "Notes";
            Notes.Name = "Notes";
            // 
            // frmDrivingLicenceHistory
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1014, 261);
            Controls.Add(dgvHistory);
            Name = "frmDrivingLicenceHistory";
            Text = "Driving Licence History";
            FormClosing += frmDrivingLicenceHistory_FormClosing;
            Load += frmDrivingLicenceHistory_Load;
            ((System.ComponentModel.ISupportInitialize)dgvHistory).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DataGridView dgvHistory;
        private DataGridViewTextBoxColumn Detail_ID;
        private DataGridViewTextBoxColumn Date_Checked;
        private DataGridViewTextBoxColumn Checked_By;
        private DataGridViewTextBoxColumn Checked_By_ID;
        private DataGridViewCheckBoxColumn Licence_Clean;
        private DataGridViewCheckBoxColumn Currently_Banned;
        private DataGridViewTextBoxColumn Notes;
    }
}
