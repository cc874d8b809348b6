/*
 * Gives a compose window and a headless send path that share the same public fields. Load copies
 * those fields into the controls, and Send reads the controls back into them, so a caller that
 * never shows the form still goes through the text boxes. Send checks the recipient and then runs
 * Queue, which writes the mail and its attachments in one unit of work. After that it runs
 * LogCommunication. The result comes back through emailSent and emailID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    /// <summary>
    /// Composes an e-mail and queues it in tblEmails ("Waiting to send") for the mail service,
    /// with its attachments in tblAttachments (type "Email", reference = the e-mail's OID), and logs
    /// it as a communication against the sending object and company/contact. Callers can send
    /// without showing the form by calling frmSendEmail_Load and btnSend_Click directly.
    /// </summary>
    public partial class frmSendEmail : Form
    {
        /// <summary>
        /// These inputs are copied into the controls on Load and overwritten from them on Send, so
        /// after a send they hold what was actually queued.
        /// </summary>
        public string messageTo = "";
        public string messageSubject = "";
        public string messageBody = "";
        public List<string> messageAttachments = new List<string>();
        public int relatedCompany = 0;
        public int relatedContact = 0;
        public string sendingObjectType = "";
        public int sendingObjectID = 0;
        public string document = "";
        /// <summary>Send from the system address (no personal sender) rather than the user's.</summary>
        public bool systemEmailAddress = false;
        /// <summary>
        /// These are outputs for a caller that sends without showing the form. emailID is the
        /// queued row's OID.
        /// </summary>
        public bool emailSent = false;
        public int emailID = 0;

        public frmSendEmail()
        {
            InitializeComponent();
        }

        public void frmSendEmail_Load(object sender, EventArgs e)
        {
            txtTo.Text = messageTo ?? "";
            txtSubject.Text = messageSubject ?? "";
            txtBody.Text = messageBody ?? "";
            lstAttachments.Items.Clear();
            foreach (string path in messageAttachments)
            {
                lstAttachments.Items.Add(path);
            }
            lblFrom.Text = systemEmailAddress ? "From: system address" : "From: " + frmShell.Username;
        }

        public void btnSend_Click(object sender, EventArgs e)
        {
            messageTo = txtTo.Text.Trim();
            messageSubject = txtSubject.Text;
            messageBody = txtBody.Text;
            // A blank or all-space recipient stops the send here. A hidden form shows no message,
            // and emailSent is left unchanged.
            if (messageTo == "")
            {
                if (this.Visible)
                {
                    MessageBox.Show("Enter who the e-mail is to.", "Send E-mail");
                }
                return;
            }

            try
            {
                emailID = Queue();
                emailSent = true;
                LogCommunication();
            }
            catch (Exception ex)
            {
                emailSent = false;
                // This message is shown whether or not the form is visible, unlike the
                // empty-recipient message.
                MessageBox.Show("The e-mail could not be queued." + Environment.NewLine + ex.Message, "Send E-mail");
                return;
            }

            // When hidden, the form is neither closed nor given a result, so the caller reads
            // emailSent and emailID instead.
            if (this.Visible)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private int Queue()
        {
            using (UnitOfWork uow = new UnitOfWork())
            {
                tblPersonnel from = null;
                int userId;
                // The sender stays null when the system address is chosen or User_ID is not an
                // integer. Sender_ID is then stored as null.
                if (!systemEmailAddress && int.TryParse(frmShell.User_ID, out userId))
                {
                    from = uow.GetObjectByKey<tblPersonnel>(userId);
                }
                string body = messageBody ?? "";
                // A body with no '<' at all is treated as plain text: it is HTML-encoded and its
                // line breaks become <br />. For example, "a & b\r\nc" becomes "a &amp; b<br />c".
                // Any '<', even in "x < y", makes the body pass through as HTML unchanged.
                if (body.IndexOf('<') < 0)
                {
                    body = System.Net.WebUtility.HtmlEncode(body).Replace("\r\n", "\n").Replace("\n", "<br />");
                }
                tblEmails email = new tblEmails(uow)
                {
                    Sender_ID = from,
                    To = messageTo,
                    CC = txtCC.Text.Trim(),
                    BCC = txtBCC.Text.Trim(),
                    Subject = messageSubject ?? "",
                    Body = body,
                    isHTML = true,
                    Status = "Waiting to send",
                    Date_Sent = DateTime.Now
                };
                // This first commit stores the e-mail so that email.OID holds its key before the
                // attachment rows use it as their reference.
                uow.CommitChanges();

                foreach (string path in messageAttachments)
                {
                    // Each file is read whole into memory. If one cannot be read, the exception
                    // reaches btnSend_Click after the e-mail row is already committed.
                    byte[] file = File.ReadAllBytes(path);
                    new tblAttachments(uow)
                    {
                        // Without a personal sender, Attached_By is stored as 0.
                        Attached_By = from == null ? 0 : from.Personnel_ID,
                        Attachment_Description = Path.GetFileName(path),
                        Attachment_Extension = Path.GetExtension(path),
                        Attachment_File = file,
                        Attachment_Filename = Path.GetFileName(path),
                        Attachment_Reference = email.OID.ToString(),
                        Attachment_Size = file.Length,
                        Attachment_Type = "Email",
                        Date_Added = DateTime.Now
                    };
                }
                // This second commit saves all the attachment rows together.
                uow.CommitChanges();
                return email.OID;
            }
        }

        private void LogCommunication()
        {
            // With no company, no contact and no sending object type, there is nothing to log
            // against, so no communication is created.
            if (relatedCompany == 0 && relatedContact == 0 && string.IsNullOrEmpty(sendingObjectType))
            {
                return;
            }
            new Communications()
            {
                type = "Email",
                subject = messageSubject,
                content = messageBody,
                document = document,
                sendingObjectType = sendingObjectType,
                sendingObjectID = sendingObjectID,
                relatedCompany = relatedCompany,
                relatedContact = relatedContact,
                relatedEmail = messageTo
            }.createCommunication();
        }

        private void btnAttach_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog() { Multiselect = true })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Paths are not checked for duplicates, so a file picked twice is queued
                    // twice.
                    foreach (string path in dialog.FileNames)
                    {
                        messageAttachments.Add(path);
                        lstAttachments.Items.Add(path);
                    }
                }
            }
        }

        private void btnRemoveAttachment_Click(object sender, EventArgs e)
        {
            if (lstAttachments.SelectedItem != null)
            {
                // The list and the list box are kept in step. List.Remove drops only the first
                // matching path, which matches one removal from the box.
                messageAttachments.Remove((string)lstAttachments.SelectedItem);
                lstAttachments.Items.Remove(lstAttachments.SelectedItem);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
