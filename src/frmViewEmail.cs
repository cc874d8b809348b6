using System;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN
{
    /// <summary>
    /// Shows one queued or sent e-mail (tblEmails): who it was to, its subject, status, date and
    /// body (HTML bodies shown as the browser renders them).
    /// </summary>
    public partial class frmViewEmail : Form
    {
        private readonly int emailId;

        public frmViewEmail(int emailId)
        {
            InitializeComponent();
            this.emailId = emailId;
        }

        private void frmViewEmail_Load(object sender, EventArgs e)
        {
            tblEmails email = Session.DefaultSession.GetObjectByKey<tblEmails>(emailId);
            if (email == null)
            {
                txtSubject.Text = "E-mail " + emailId + " no longer exists.";
                return;
            }
            txtTo.Text = email.To;
            txtCC.Text = email.CC;
            txtBCC.Text = email.BCC;
            txtSubject.Text = email.Subject;
            lblStatus.Text = email.Status + "  " + email.Date_Sent.ToString("dd/MM/yyyy HH:mm");
            this.Text = "E-mail - " + email.Subject;
            wbBody.DocumentText = email.isHTML ? (email.Body ?? "") : "<pre>" + System.Net.WebUtility.HtmlEncode(email.Body ?? "") + "</pre>";
        }
    }
}
