/*
 * Writes to and reads back a communication log kept in SQL Server. A caller sets an instance's
 * public fields, then createCommunication or createTransmissionHistory writes them as one row and
 * returns the new identity, or 0. getCommunications builds a parameterised WHERE from whichever
 * ids are positive, copies the rows into a fixed-shape table, can merge in matching queued
 * e-mails, attaches method images and re-sorts everything by date. Static tables are filled by the
 * refrsh methods; of these, getFormattedContactNameFromDatatable reads the contacts table, loading
 * it on first use. Number dialling and an e-mail format check complete it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NORNEREN.CommonCode
{
    /// <summary>
    /// The communication log: what was sent, printed or said to a company, contact or person
    /// (tblCommunications), the transmission history of a document (tblTransmissionTransactions),
    /// reading the log back, dialling and e-mail address checks.
    /// </summary>
    public class Communications
    {
        /// <summary>
        /// These fields are written by both create methods; a null string is stored as "" through
        /// the ?? guards in each insert.
        /// </summary>
        public string type = "";
        public string subject = "";
        public string content = "";
        public string document = "";
        public string sendingObjectType = "";
        public int sendingObjectID = 0;
        public int relatedCompany = 0;
        public int relatedContact = 0;
        public string relatedEmail = "";

        // Cached rows the list screens read many times; refreshed by the refrsh… methods.
        private static DataTable communicationsCache;
        private static DataTable emailsCache;
        private static DataTable contactsCache;

        /// <summary>Logs this communication; returns its ID.</summary>
        public int createCommunication()
        {
            // Both statements run in one batch, so SCOPE_IDENTITY returns this insert's identity
            // rather than one made by a trigger. The date comes from the client clock,
            // Communication_By from the shell's Username and Communication_By_ID from
            // CurrentUserId, not from the instance fields.
            object id = Common.executeScalar(
                "INSERT INTO tblCommunications (Sending_Object_Type, Sending_Object_ID, Related_Company, Related_Contact, Related_Email, " +
                "Communication_Type, Communication_Subject, Communication_Content, Document_Type, Date_Added, Communication_By, Communication_By_ID) " +
                "VALUES (@Type, @ID, @Company, @Contact, @Email, @CommType, @Subject, @Content, @Document, @Date, @By, @ByID); SELECT CAST(SCOPE_IDENTITY() AS int);",
                new SqlParameter("@Type", sendingObjectType ?? ""),
                new SqlParameter("@ID", sendingObjectID),
                new SqlParameter("@Company", relatedCompany),
                new SqlParameter("@Contact", relatedContact),
                new SqlParameter("@Email", relatedEmail ?? ""),
                new SqlParameter("@CommType", type ?? ""),
                new SqlParameter("@Subject", subject ?? ""),
                new SqlParameter("@Content", content ?? ""),
                new SqlParameter("@Document", document ?? ""),
                new SqlParameter("@Date", DateTime.Now),
                new SqlParameter("@By", frmShell.Username ?? ""),
                new SqlParameter("@ByID", CurrentUserId()));
            // A null or DBNull scalar becomes 0, so callers get 0 instead of a conversion
            // exception.
            return id == null || id == DBNull.Value ? 0 : Convert.ToInt32(id);
        }

        /// <summary>
        /// Adds a line to the document's transmission history: what was done with it (type), by
        /// whom and when, and the queued e-mail it went in (0 when it was not e-mailed).
        /// </summary>
        public int createTransmissionHistory(int emailId)
        {
            // The same instance fields feed this insert, so one instance can log a communication
            // and then its transmission. Here Transaction_By is the shell's Login_ID text and the
            // notes are always empty.
            object id = Common.executeScalar(
                "INSERT INTO tblTransmissionTransactions (Transmission_Object, Transmission_Object_ID, Transaction_Type, Document_Type, " +
                "Transaction_Email_ID, Transaction_By, Transaction_Date, Transaction_Notes) " +
                "VALUES (@Object, @ObjectID, @Type, @Document, @EmailID, @By, @Date, @Notes); SELECT CAST(SCOPE_IDENTITY() AS int);",
                new SqlParameter("@Object", sendingObjectType ?? ""),
                new SqlParameter("@ObjectID", sendingObjectID),
                new SqlParameter("@Type", type ?? ""),
                new SqlParameter("@Document", document ?? ""),
                new SqlParameter("@EmailID", emailId),
                new SqlParameter("@By", frmShell.Login_ID ?? ""),
                new SqlParameter("@Date", DateTime.Now),
                new SqlParameter("@Notes", ""));
            return id == null || id == DBNull.Value ? 0 : Convert.ToInt32(id);
        }

        /// <summary>
        /// The communication log for a company (companyId, contact 0), one of its contacts, a
        /// person (personnelId: communications logged against that person) or the communications
        /// a member of staff made (internalPersonnelId). With matchEmails, queued e-mails sent to
        /// any of emailAddresses are added as "Email" rows. Newest first.
        /// </summary>
        public static DataTable getCommunications(int companyId, int contactId, string[] emailAddresses, int personnelId,
            bool attachmentsOnly, Label loadingLabel, object progress, bool matchEmails, int internalPersonnelId)
        {
            // The label is shown before the queries run, and DoEvents lets it paint while they
            // block the UI thread.
            if (loadingLabel != null)
            {
                loadingLabel.Visible = true;
                Application.DoEvents();
            }

            DataTable result = NewCommunicationsTable();
            var where = new List<string>();
            var parameters = new List<SqlParameter>();
            // Each positive id adds one AND condition; for example, companyId 5 and contactId 12
            // give "c.Related_Company = @Company AND c.Related_Contact = @Contact". Ids of zero or
            // less add nothing.
            if (companyId > 0)
            {
                where.Add("c.Related_Company = @Company");
                parameters.Add(new SqlParameter("@Company", companyId));
            }
            if (contactId > 0)
            {
                where.Add("c.Related_Contact = @Contact");
                parameters.Add(new SqlParameter("@Contact", contactId));
            }
            if (personnelId > 0)
            {
                where.Add("c.Sending_Object_Type = 'Personnel' AND c.Sending_Object_ID = @Personnel");
                parameters.Add(new SqlParameter("@Personnel", personnelId));
            }
            if (internalPersonnelId > 0)
            {
                where.Add("c.Communication_By_ID = @By");
                parameters.Add(new SqlParameter("@By", internalPersonnelId));
            }
            if (attachmentsOnly)
            {
                where.Add("ISNULL(c.Communication_Had_Attachment,0) = 1");
            }
            // When there is no condition (every id 0 and attachmentsOnly false), an empty table is
            // returned instead of the whole log, and no e-mails are matched.
            if (where.Count == 0)
            {
                return result;
            }

            // Rows are read into a loose table and then imported one by one so that they take
            // NewCommunicationsTable's columns. Related_Company holds the joined company name,
            // which is null when no company matches.
            DataTable rows = new DataTable();
            Common.fillDataTable(rows,
                "SELECT c.ID AS Communication_ID, c.Sending_Object_Type, c.Sending_Object_ID, co.Company_Name AS Related_Company, c.Related_Contact, " +
                "c.Communication_Subject, c.Communication_Content, c.Communication_Type, c.Date_Added, ISNULL(c.Communication_Had_Attachment,0) AS Communication_Had_Attachment, c.Communication_By " +
                "FROM tblCommunications c LEFT JOIN tblCompanies co ON co.Company_ID = c.Related_Company WHERE " + string.Join(" AND ", where) +
                " ORDER BY c.Date_Added DESC", parameters.ToArray());
            foreach (DataRow row in rows.Rows)
            {
                result.ImportRow(row);
            }

            // E-mail rows are added only when matchEmails is set and addresses are given, and none
            // of the id filters above apply to them.
            if (matchEmails && emailAddresses != null)
            {
                AddEmailsTo(result, emailAddresses);
            }
            // Each row shows its method's picture (DateKeeper's method images); a method without one has none.
            foreach (DataRow row in result.Rows)
            {
                // This loop runs after the e-mail rows are added so that they get the Email image
                // too. A null image is stored as DBNull, because a DataRow cannot hold null.
                row["Method_Image"] = (object)DateKeeper.Datekeeper_Common.getMethodImage(row["Communication_Type"] as string) ?? DBNull.Value;
            }

            // Appended e-mail rows are out of date order, so the view is sorted and ToTable
            // returns a new table in that order.
            result.DefaultView.Sort = "Date_Added DESC";
            result = result.DefaultView.ToTable();
            if (loadingLabel != null)
            {
                loadingLabel.Visible = false;
            }
            return result;
        }

        /// <summary>
        /// Log rows and e-mail rows share this column set. ImportRow copies only columns with
        /// matching names, so Method_Image starts empty.
        /// </summary>
        private static DataTable NewCommunicationsTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Communication_ID", typeof(int));
            dt.Columns.Add("Sending_Object_Type", typeof(string));
            dt.Columns.Add("Sending_Object_ID", typeof(int));
            dt.Columns.Add("Related_Company", typeof(string));
            dt.Columns.Add("Related_Contact", typeof(int));
            dt.Columns.Add("Communication_Subject", typeof(string));
            dt.Columns.Add("Communication_Content", typeof(string));
            dt.Columns.Add("Communication_Type", typeof(string));
            dt.Columns.Add("Method_Image", typeof(System.Drawing.Image));
            dt.Columns.Add("Date_Added", typeof(DateTime));
            dt.Columns.Add("Communication_Had_Attachment", typeof(bool));
            dt.Columns.Add("Communication_By", typeof(string));
            return dt;
        }

        private static void AddEmailsTo(DataTable result, string[] emailAddresses)
        {
            foreach (string address in emailAddresses)
            {
                if (string.IsNullOrWhiteSpace(address))
                {
                    continue;
                }
                DataTable emails = new DataTable();
                Common.fillDataTable(emails,
                    "SELECT e.OID, e.Subject, e.Body, e.Date_Sent, p.Logon_Name FROM tblEmails e LEFT JOIN tblPersonnel p ON p.Personnel_ID = e.Sender_ID " +
                    "WHERE ISNULL(e.Private,0) = 0 AND (e.[To] LIKE @Address OR e.CC LIKE @Address)",
                    new SqlParameter("@Address", "%" + address.Trim() + "%"));
                foreach (DataRow email in emails.Rows)
                {
                    // An e-mail that matches several addresses is added only once: an existing row
                    // typed Email with the same OID is skipped.
                    if (result.Select("Sending_Object_Type = 'Email' AND Sending_Object_ID = " + Convert.ToInt32(email["OID"])).Length > 0)
                    {
                        continue;
                    }
                    DataRow row = result.NewRow();
                    // Communication_ID 0 marks a row taken from tblEmails rather than from the
                    // log.
                    row["Communication_ID"] = 0;
                    row["Sending_Object_Type"] = "Email";
                    row["Sending_Object_ID"] = email["OID"];
                    row["Communication_Subject"] = email["Subject"];
                    row["Communication_Content"] = email["Body"];
                    row["Communication_Type"] = "Email";
                    row["Date_Added"] = email["Date_Sent"];
                    row["Communication_Had_Attachment"] = false;
                    row["Communication_By"] = email["Logon_Name"];
                    result.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// The formatted name of a contact (Common's contact name style); the cached contacts
        /// table (or the one passed) tells whether the contact exists before it is read.
        /// </summary>
        public static object getFormattedContactNameFromDatatable(int contactId, bool bShowRegNo, object contacts = null)
        {
            // A passed object that is not a DataTable is treated as no table; the contacts cache
            // is then loaded unfiltered on first use.
            DataTable table = contacts as DataTable;
            if (table == null)
            {
                if (contactsCache == null)
                {
                    refrshContactsInDatatable("");
                }
                table = contactsCache;
            }
            // The table can only rule a contact out, returning "". If it has no Contact_ID column
            // or failed to load, the name is read anyway.
            if (table != null && table.Columns.Contains("Contact_ID") && table.Select("Contact_ID = " + contactId).Length == 0)
            {
                return "";
            }
            return Common.getFormattedContactName(contactId);
        }

        /// <summary>Reloads the cached communications; filter is an extra SQL condition or "".</summary>
        public static void refrshCommunicationsInDatatable(string filter)
        {
            // The filter is appended as-is after WHERE, so it must be a complete SQL condition; a
            // blank filter loads the whole table.
            communicationsCache = Reload("SELECT * FROM tblCommunications", filter);
        }

        public static void refrshContactsInDatatable(string filter)
        {
            contactsCache = Reload("SELECT * FROM tblContacts", filter);
        }

        public static void refrshEmailsInDatatable(string filter)
        {
            emailsCache = Reload("SELECT OID, [To], CC, Subject, Date_Sent, Status FROM tblEmails", filter);
        }

        private static DataTable Reload(string sql, string filter)
        {
            DataTable dt = new DataTable();
            Common.tryFillDataTable(dt, sql + (string.IsNullOrWhiteSpace(filter) ? "" : " WHERE " + filter));
            return dt;
        }

        /// <summary>Dials a number through the registered telephone handler (TelephoneDial).</summary>
        public static void dialNumber(string number)
        {
            // CanDial is checked first so that the user sees TelephoneDial's reason instead of a
            // failed launch. Process.Start then opens the handler registered for the URI, and any
            // launch error is shown rather than thrown.
            if (!Common_Code.TelephoneDial.CanDial(number))
            {
                MessageBox.Show(Common_Code.TelephoneDial.CannotDial(number), "Dial");
                return;
            }
            try
            {
                Process.Start(Common_Code.TelephoneDial.Uri(number));
            }
            catch (Exception ex)
            {
                MessageBox.Show("The number could not be dialled." + Environment.NewLine + ex.Message, "Dial");
            }
        }

        /// <summary>True for one well-formed e-mail address; an empty box is allowed.</summary>
        public static bool validateEmail(string email)
        {
            // Blank input counts as valid, so an optional address box passes.
            if (string.IsNullOrWhiteSpace(email))
            {
                return true;
            }
            return Regex.IsMatch(email.Trim(), @"^[^@\s;,]+@[^@\s;,]+\.[^@\s;,]+$");
        }

        private static int CurrentUserId()
        {
            int id;
            // User_ID is held as text; a null or non-numeric value gives 0, which is then stored
            // as Communication_By_ID.
            return int.TryParse(frmShell.User_ID, out id) ? id : 0;
        }
    }
}
