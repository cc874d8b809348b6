/*
 * Collects product attachments into a tickable grid and hands the ticked ones to the shell.
 * Callers add products one at a time, each call appending ticked rows to dtDrawings. Both buttons
 * run runTicked with a shell verb, which fetches each ticked file's bytes, writes them to the temp
 * folder and starts them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    /// <summary>
    /// Lists the drawings (product attachments) of the products the caller adds, ticked, and prints
    /// or opens the ticked ones.
    /// </summary>
    public class frmPrintDrawingsSelectionForm : Form
    {
        /// <summary>
        /// Backs the grid. Print holds each row's tick, and Attachment_ID is the key used later to
        /// fetch the file.
        /// </summary>
        private readonly DataTable dtDrawings = new DataTable();
        public DataGridView dgvDrawings;
        private Panel pnlBottom;
        private Button btnPrint;
        private Button btnOpen;

        public frmPrintDrawingsSelectionForm()
        {
            InitializeComponent();
            dtDrawings.Columns.Add("Print", typeof(bool));
            dtDrawings.Columns.Add("Attachment_ID", typeof(int));
            dtDrawings.Columns.Add("Product_Code", typeof(string));
            dtDrawings.Columns.Add("Issue_Level", typeof(string));
            dtDrawings.Columns.Add("Attachment_Filename", typeof(string));
            dtDrawings.Columns.Add("Attachment_Description", typeof(string));
            dgvDrawings.DataSource = dtDrawings;
        }

        private void InitializeComponent()
        {
            this.dgvDrawings = new DataGridView();
            this.pnlBottom = new Panel();
            this.btnPrint = new Button();
            this.btnOpen = new Button();
            this.dgvDrawings.Dock = DockStyle.Fill;
            this.dgvDrawings.AllowUserToAddRows = false;
            this.dgvDrawings.AllowUserToDeleteRows = false;
            this.dgvDrawings.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDrawings.Name = "dgvDrawings";
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Height = 40;
            this.pnlBottom.Controls.AddRange(new Control[] { this.btnPrint, this.btnOpen });
            this.btnPrint.Location = new Point(8, 7);
            this.btnPrint.Size = new Size(120, 26);
            this.btnPrint.Text = "Print Ticked";
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.btnOpen.Location = new Point(136, 7);
            this.btnOpen.Size = new Size(120, 26);
            this.btnOpen.Text = "Open Ticked";
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            this.ClientSize = new Size(700, 400);
            this.Controls.Add(this.dgvDrawings);
            this.Controls.Add(this.pnlBottom);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmPrintDrawingsSelectionForm";
            this.Text = "Drawings";
        }

        /// <summary>Adds the product's attachments (reference "code/issue"), each ticked.</summary>
        public void addAttachmentsForProductCode(string code, string issue)
        {
            DataTable found = new DataTable();
            // Attachments are matched on code + "/" + issue, so a null issue looks up "code/".
            // Calling again for the same product appends its rows a second time.
            Common.fillDataTable(found, "SELECT Attachment_ID, Attachment_Filename, Attachment_Description FROM tblAttachments WHERE Attachment_Type = 'Product' AND Attachment_Reference = @reference",
                new SqlParameter("@reference", code + "/" + (issue ?? "")));
            foreach (DataRow row in found.Rows)
            {
                dtDrawings.Rows.Add(true, row["Attachment_ID"], code, issue, row["Attachment_Filename"], row["Attachment_Description"]);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            runTicked("print");
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            runTicked("open");
        }

        // Each ticked drawing is written to the temp folder and handed to the program its type opens with.
        private void runTicked(string verb)
        {
            // EndEdit pushes a checkbox still being edited into the table, so a tick clicked just
            // before the button counts.
            dgvDrawings.EndEdit();
            foreach (DataRow row in dtDrawings.Rows)
            {
                // A DBNull Print cell fails the pattern and is treated as unticked.
                if (!(row["Print"] is bool ticked) || !ticked)
                {
                    continue;
                }
                object file = Common.executeScalar("SELECT Attachment_File FROM tblAttachments WHERE Attachment_ID = @id", new SqlParameter("@id", row["Attachment_ID"]));
                if (!(file is byte[] bytes))
                {
                    continue;
                }
                // Prefixing the Attachment_ID keeps two attachments with the same file name from
                // sharing one temp file. GetFileName drops any folder part of the stored name.
                string path = Path.Combine(Path.GetTempPath(), row["Attachment_ID"] + " " + Path.GetFileName(row["Attachment_Filename"].ToString()));
                File.WriteAllBytes(path, bytes);
                try
                {
                    // UseShellExecute lets the verb go to the program registered for the file
                    // type. A failure on one drawing is reported, and the loop moves on to the
                    // next.
                    Process.Start(new ProcessStartInfo(path) { Verb = verb, UseShellExecute = true });
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Cannot " + verb + " " + row["Attachment_Filename"] + ": " + ex.Message);
                }
            }
        }
    }
}
