/*
 * Shows one tblCommunications row read-only. The constructor reads the row by ID and throws
 * ArgumentException when it is missing. It then fills a subject box, a line with the date and
 * author, and a scrolling content box.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmMail
{
    /// <summary>An incoming communication (tblCommunications) shown read-only.</summary>
    public class frmCommIn : Form
    {
        private readonly TextBox txtSubject = new TextBox { ReadOnly = true, Dock = DockStyle.Top, Name = "txtSubject" };
        private readonly Label lblDetails = new Label { Dock = DockStyle.Top, Height = 22, Name = "lblDetails" };
        private readonly TextBox txtContent = new TextBox { ReadOnly = true, Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Name = "txtContent" };

        public frmCommIn(int communicationId)
        {
            DataTable dt = new DataTable();
            Common.fillDataTable(dt, "SELECT Communication_Type, Communication_Subject, Communication_Content, Date_Added, Communication_By FROM tblCommunications WHERE ID = @ID",
                new SqlParameter("@ID", communicationId));
            if (dt.Rows.Count == 0) throw new ArgumentException("Communication " + communicationId + " was not found.");
            DataRow row = dt.Rows[0];
            Text = "Communication - " + Convert.ToString(row["Communication_Type"]);
            ClientSize = new Size(640, 420);
            txtSubject.Text = Convert.ToString(row["Communication_Subject"]);
            // A null Date_Added leaves the date part empty. Otherwise it is day/month/year with
            // 24-hour time, followed by two spaces and Communication_By.
            lblDetails.Text = (row["Date_Added"] == DBNull.Value ? "" : Convert.ToDateTime(row["Date_Added"]).ToString("dd/MM/yyyy HH:mm")) + "  " + Convert.ToString(row["Communication_By"]);
            txtContent.Text = Convert.ToString(row["Communication_Content"]);
            // The control added last docks first. Adding in this order puts the subject at the
            // very top, the details under it, and lets the content fill what remains.
            Controls.Add(txtContent);
            Controls.Add(lblDetails);
            Controls.Add(txtSubject);
        }
    }
}
