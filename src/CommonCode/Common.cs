/*
 * Static helpers for a WinForms program built on DevExpress XPO. They read records through
 * Session.DefaultSession, or through ADO.NET connections built from XpoDefault.ConnectionString,
 * and turn them into display text such as names, addresses, due dates and descriptions. Personnel
 * and contact names follow the "Company Salutation Style" global setting. Permission checks merge
 * personal, role and global values in one SQL COALESCE, and two static fields cache, per
 * connection string, whether the role table exists. The public attachments DataTable caches rows
 * for attachment counts and is refilled through fillDataTable, while many lookups catch errors and
 * return an empty string or zero.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Database_Objects;
using DevExpress.XtraRichEdit;
using Del = Zen.Barcode.CodeQrBarcodeDraw;
using System.Diagnostics;

namespace NORNEREN.CommonCode
{
    class Common
    {
        /// <summary>
        /// Cached answer of RolePermissionsTableExists. Null means the table has not been checked
        /// yet, or ForgetRolePermissionsTableState has cleared the answer, so the next call queries
        /// the database again.
        /// </summary>
        private static bool? rolePermissionsTableExists;
        /// <summary>
        /// The connection string that the cached flag belongs to. When XpoDefault.ConnectionString
        /// changes, the flag is ignored and checked again, so switching databases never reuses the
        /// previous database's answer.
        /// </summary>
        private static string rolePermissionsCheckedFor;
        #region Variables
        
        /// <summary>
        /// Shared attachment cache for both count methods. It starts as an empty table, and each
        /// fill clears its rows but keeps its columns. getAttachmentCount loads Attachment_ID and
        /// Attachment_Reference, optionally for one type, while getProductsAttachmentsCount loads
        /// Attachment_Reference and Attachment_Type, so the rows present are those of whichever
        /// query ran last.
        /// </summary>
        public static DataTable attachments = new DataTable();
        

        #endregion

        #region Functions / Procedures

        #region Generic Functions

        /// <summary>
        /// Doubles every single quote so the text can sit inside a '...' literal in SQL or in a
        /// DataTable.Select filter; for example O'Neil becomes O''Neil. A null value is treated as
        /// an empty string.
        /// </summary>
        private static string escapeSqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        public static void loadWebpage(object URLin)
        {
            // ToString is called on the argument directly, so a null argument throws a
            // NullReferenceException.
            string url = URLin.ToString();
            url = url.Replace("http://", "");
            Process.Start(url.StartsWith("https://", StringComparison.OrdinalIgnoreCase) ? url : "http://" + url);

        }


        /// <summary>
        /// Sets upper or normal casing on a grid text editor from the "Force To UPPERCASE" global
        /// setting, so typed text follows the company-wide rule.
        /// </summary>
        public static void setCharactorCasing(RepositoryItemTextEdit repositoryItemTextEdit1)
        {
            // getGlobalSetting creates and saves the setting row when it is missing. On a fresh
            // database this read therefore inserts the row, and any value other than true leaves
            // casing Normal.
            if (getGlobalSetting("Force To UPPERCASE").BoolValue == true)
            {
                repositoryItemTextEdit1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            }
            else
            {
                repositoryItemTextEdit1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            }
        }

        /// <summary>
        /// Looks up a personnel record from id and returns a formatted name of title, initials, surname and first forename
        /// </summary>
        public static string getFormattedPersonnelName(int personnelID, bool definableOutput = false)
        {
            // Any exception, whether from the lookup or from formatting, is caught below and
            // returns an empty string instead of reaching the UI.
            try
            {
                // An id of 0 means no person. It returns an empty string without a database round
                // trip.
                if (personnelID == 0)
                {
                    return "";
                }
                else
                {

                    // The true argument makes XPO read the row from the database rather than reuse
                    // a cached object, so edits made elsewhere show up.
                    tblPersonnel personnel = Session.DefaultSession.GetObjectByKey<tblPersonnel>(personnelID, true);

                    // A missing record reaches formatPersonnelName as null, and that method
                    // returns "" for it.
                    return formatPersonnelName(personnel, definableOutput);
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the default form "Title Initials+Surname (FirstForename)" from raw parts, with no
        /// space between initials and surname. For example "Mr", "J", "Smith", "John Paul" gives
        /// "Mr JSmith (John)".
        /// </summary>
        public static string formatPersonnelName(string title, string initials, string surname, string forenames)
        {
            string forename = string.Empty;
            if (!string.IsNullOrEmpty(forenames))
            {
                // Only the first space-separated word is kept. A leading space makes that word
                // empty, so the brackets come out as "()".
                forename = forenames.Split(' ')[0];
            }
            return title + " " + initials + surname + " (" + forename + ")";
        }

        /// <summary>
        /// Formats a personnel record. The stored Initials field is used for the default styles,
        /// while the Mr.Forename.I.Surname style uses initials computed here from every forename
        /// word, including the first. For example "John Paul" gives forename "John" and computed
        /// initials "JP".
        /// </summary>
        public static string formatPersonnelName(tblPersonnel personnel, bool definableOutput = false)
        {
            try
            {
                if (personnel != null)
                {
                    string initials = "";
                    string forename = "";
                    if (!String.IsNullOrEmpty(personnel.Forenames))
                    {
                        string[] bits = personnel.Forenames.Split(' ');
                        forename = bits[0];
                        foreach (string bit in bits)
                        {
                            // Empty pieces come from consecutive spaces. Skipping them keeps
                            // bit[0] from throwing an index exception.
                            if (bit.Length > 0)
                            {
                                initials += bit[0].ToString();
                            }

                        }
                    }

                    // The salutation setting is read only when definableOutput is requested, so
                    // default calls cost no extra query.
                    tblGlobalSettings setting = null;
                    if (definableOutput)
                    {
                        setting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Salutation Style");
                    }
                    // When the setting row is missing or definableOutput is false, the else branch
                    // uses the default format.
                    if (setting is not null && definableOutput)
                    {
                        switch (setting.StringValue)
                        {
                            case "":
                                    // The empty style, the "Mr.F.I.Surname (Forename)" style and
                                    // the default case all give the same text, built from the
                                    // stored Initials field.
                                    return personnel.Title + " " + personnel.Initials + personnel.Surname + " (" + forename + ")";
                               
                            case "Forename":
                                return forename;
                               
                            case "Mr.Forename.I.Surname":
                                // Uses the computed initials. Title "Mr", Forenames "John Paul"
                                // and Surname "Smith" give "Mr John.JPSmith", with no dot between
                                // the initials and the surname.
                                return personnel.Title + " " + forename + "." + initials + personnel.Surname;
                               
                            case "Mr.Surname":
                                return personnel.Title + " " + personnel.Surname;
                                
                            case "Mr. Forename Surname":
                                return personnel.Title + " " + forename + " " + personnel.Surname;
                                
                            case "Mr.F.I.Surname (Forename)":
                                return personnel.Title + " " + personnel.Initials + personnel.Surname + " (" + forename + ")";
                                
                            // An unknown style value falls back to the default format here. The
                            // contact formatters return an empty string for the same case.
                            default:
                                return personnel.Title + " " + personnel.Initials + personnel.Surname + " (" + forename + ")";
                                
                        }
                    }
                    else
                    {
                        return personnel.Title + " " + personnel.Initials + personnel.Surname + " (" + forename + ")";
                    }
                }
                else
                {
                    return "";
                }

            }
            catch
            {
                return string.Empty;
            }
        }

        public static string getContactWorkEmailAddress(int Contact_ID)
        {
            // A row with a NULL column comes back as DBNull, whose ToString is empty, and a
            // missing contact comes back as null. Both cases therefore end up as an empty string.
            object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Email_Address_Work FROM tblContacts WHERE Contact_ID = " + Contact_ID.ToString());
            if (result != null)
            {
                return result.ToString();
            }
            else
            {
                return "";
            }
        }

        public static string getContactWorkTelNo(int Contact_ID)
        {
            // Follows the same rules as the work email lookup: a missing row or a NULL column both
            // give an empty string.
            object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Tel_Number_Work FROM tblContacts WHERE Contact_ID = " + Contact_ID.ToString());
            if (result != null)
            {
                return result.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// A supplied Contact object is used as is and contactID is then ignored. Style precedence
        /// runs from a non-empty overriddenOutputStyle, then the global setting when
        /// definableOutput is true, then the default format.
        /// </summary>
        public static string getFormattedContactName(int contactID, bool definableOutput = false, tblContacts Contact = null, string overriddenOutputStyle = "")
        {
            try
            {

                tblContacts contact;
                if(Contact is not null)
                {
                    contact = Contact;
                }
                else
                {
                    contact = Session.DefaultSession.GetObjectByKey<tblContacts>(contactID, true);
                }

                if (contact != null)
                {
                    string initials = "";
                    string forename = "";
                    // A null Fornames makes this line throw. The outer catch turns that into an
                    // empty string.
                    if (contact.Fornames.Length > 0)
                    {
                        string[] bits = contact.Fornames.Split(' ');
                        forename = bits[0];
                        // The counter i advances for every piece, empty ones included, and the
                        // piece at index 0 is skipped. Contact initials therefore leave out the
                        // first forename: "John Paul Lee" gives forename "John" and initials "PL".
                        int i = 0;
                        foreach (string bit in bits)
                        {
                            if (bit.Length > 0)
                            {
                                if (i != 0)
                                {
                                    initials += bit[0].ToString();
                                }
                            }
                            i++;
                        }
                    }

                    // The setting is read on every call, even when an override style or
                    // definableOutput=false means it will not be used.
                    tblGlobalSettings setting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Salutation Style");
                    // A non-empty override wins over the global setting. getGreeting uses this
                    // with "Forename" to get just the first forename.
                    if (overriddenOutputStyle != "")
                    {
                        switch (overriddenOutputStyle)
                        {
                            case "":
                                    return contact.Title + " " + contact.Initials + contact.Surname + " (" + forename + ")";
                                
                            case "Forename":
                                return forename;
                                case "Mr.Forename.I.Surname":
                                // With forenames "John Paul Lee", title "Mr" and surname "Smith",
                                // the result is "Mr John.PLSmith".
                                return contact.Title + " " + forename + "." + initials + contact.Surname;
                                
                            case "Mr.Surname":
                                return contact.Title + " " + contact.Surname;
                                
                            case "Mr. Forename Surname":
                                return contact.Title + " " + forename + " " + contact.Surname;
                                
                            case "Mr.F.I.Surname (Forename)":
                                return contact.Title + " " + contact.Initials + contact.Surname + " (" + forename + ")";
                               
                            // An unrecognised override style gives an empty name, not the default
                            // format.
                            default:
                                return "";
                                
                        }
                    }
                    else if (setting is not null && definableOutput)
                    {
                        // The company-wide style applies only when the caller passed
                        // definableOutput=true and the setting row exists.
                        switch (setting.StringValue)
                        {
                            case "":
                                    return contact.Title + " " + contact.Initials + contact.Surname + " (" + forename + ")";
                                
                            case "Forename":
                                return forename;
                               
                            case "Mr.Forename.I.Surname":
                                return contact.Title + " " + forename + "." + initials + contact.Surname;
                              
                            case "Mr.Surname":
                                return contact.Title + " " + contact.Surname;
                              
                            case "Mr. Forename Surname":
                                return contact.Title + " " + forename + " " + contact.Surname;
                               
                            case "Mr.F.I.Surname (Forename)":
                                return contact.Title + " " + contact.Initials + contact.Surname + " (" + forename + ")";
                               
                            // An unrecognised stored style also returns an empty string.
                            default:
                                return "";
                               
                        }
                    }
                    else
                    {
                        // This default format keeps a space after the title, unlike the SQL CONCAT
                        // expression built by getFormattedContactNameSQLCONCATString.
                        return contact.Title + " " + contact.Initials + contact.Surname + " (" + forename + ")";
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns a SQL expression over tblContacts columns, not a name, so that a query can build
        /// the salutation in the database. It uses the whole Fornames column and the stored
        /// Initials rather than the first word and computed initials, so its output can differ from
        /// getFormattedContactName.
        /// </summary>
        public static string getFormattedContactNameSQLCONCATString(bool definableOutput = false)
        {
            try
            {
                
                tblGlobalSettings setting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Salutation Style");
                if (setting is not null && definableOutput)
                {
                    switch (setting.StringValue)
                    {
                        case "":
                            return "CONCAT(tblContacts.Title,tblContacts.Initials,tblContacts.Surname,' (',tblContacts.Fornames,')')";
                            

                        case "Forename":
                            // The empty second argument is there because SQL Server's CONCAT needs
                            // at least two arguments.
                            return "CONCAT(tblContacts.Fornames,'')";
                            
                        case "Mr.Forename.I.Surname":
                            return "CONCAT(tblContacts.Title, ' ',tblContacts.Fornames,'.',tblContacts.Initials,tblContacts.Surname)";
                           

                        case "Mr.Surname":
                            return "CONCAT(tblContacts.Title, ' ',tblContacts.Surname)";
                            

                        case "Mr. Forename Surname":
                            return "CONCAT(tblContacts.Title, ' ',tblContacts.Fornames,' ',tblContacts.Surname)";
                            

                        case "Mr.F.I.Surname (Forename)":
                            return "CONCAT(tblContacts.Title,tblContacts.Initials,tblContacts.Surname,' (',tblContacts.Fornames,')')";
                           

                        // An unrecognised style returns an empty string, so a caller splicing it
                        // into a SELECT gets an empty expression.
                        default:
                            return "";
                            
                    }
                }
                else
                {
                    // Used when definableOutput is false or the setting row is missing. Any
                    // exception falls back to the same expression below.
                    return "CONCAT(tblContacts.Title,tblContacts.Initials,tblContacts.Surname,' (',tblContacts.Fornames,')')";
                }


            }
            catch
            {
                return "CONCAT(tblContacts.Title,tblContacts.Initials,tblContacts.Surname,' (',tblContacts.Fornames,')')";
            }
        }

        /// <summary>
        /// Returns the company's Abbreviation, or "" when there is no row, the value is NULL or the
        /// query fails.
        /// </summary>
        public static string getCompanyAbbr(int companyID)
        {
            try
            {
                object result = null;
                // The SQL_Mode setting picks the row-limit syntax. "MSSQL" uses TOP 1 and any
                // other value uses a trailing LIMIT 1.
                if (NORNEREN.Properties.Settings.Default.SQL_Mode == "MSSQL")
                {
                    result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Abbreviation FROM tblCompanies WHERE Company_ID =" + companyID.ToString());
                }
                else
                {
                    result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Abbreviation FROM tblCompanies WHERE Company_ID =" + companyID.ToString() + " LIMIT 1");
                }
                if (result != null)
                {
                    return result.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Works like getCompanyAbbr but returns Company_Name. The purchase and sales report
        /// builders below use it as the display name for company transactions.
        /// </summary>
        public static string getCompanyName(int companyID)
        {
            try
            {
                object result = null;
                if (NORNEREN.Properties.Settings.Default.SQL_Mode == "MSSQL")
                {
                    result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Company_Name FROM tblCompanies WHERE Company_ID =" + companyID.ToString());
                }
                else
                {
                    result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Company_Name FROM tblCompanies WHERE Company_ID =" + companyID.ToString() + " LIMIT 1");
                }
                if (result != null)
                {
                    return result.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Works like getCompanyName but reads the Full_Name column.
        /// </summary>
        public static string getCompanyInvoiceName(int companyID)
        {
            try
            {
                object result = null;
                if (NORNEREN.Properties.Settings.Default.SQL_Mode == "MSSQL")
                {
                    result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Full_Name FROM tblCompanies WHERE Company_ID =" + companyID.ToString());
                }
                else
                {
                    result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Full_Name FROM tblCompanies WHERE Company_ID =" + companyID.ToString() + " LIMIT 1");
                }
                if (result != null)
                {
                    return result.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Turns a list of email addresses into "; "-separated contact names using the global
        /// salutation style. A contact matches when either its work or its private address equals
        /// one of the inputs.
        /// </summary>
        public static string getFormattedContactNamesFromEmails(string[] emails)
        {
           
            string output = "";
            try
            {
                string filter = "";
                foreach (string email in emails)
                {
                    // Every address adds two equality tests followed by " OR ", so each iteration
                    // can append the same way without special-casing the last one.
                    filter += "Email_Address_Work = '" + escapeSqlText(email) + "' OR Email_Address_Private = '" + escapeSqlText(email) + "' OR ";
                }
                // Closes the dangling " OR " left by the loop. With an empty array, this term
                // alone forms the whole filter.
                filter += "Email_Address_Work = 'blankemailaddressfilterstop'";

                // The parameterless XPCollection works against the default session. CriteriaString
                // is parsed in XPO's criteria language, not sent as raw SQL.
                XPCollection<tblContacts> Contacts = new XPCollection<tblContacts>();
                Contacts.CriteriaString = filter;

                // The style is read once, before the loop, and applies to every contact found.
                tblGlobalSettings setting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Company Salutation Style");
                // The using block disposes the collection after the loop, while the contacts read
                // from it are still in use inside the block.
                using (Contacts)
                {
                    Contacts.Load();
                    foreach (tblContacts contact in Contacts)
                    {
                        string forename = "";
                        string initials = "";
                        if (contact.Fornames.Length > 0)
                        {
                            string[] bits = contact.Fornames.Split(' ');
                            forename = bits[0];
                            int i = 0;
                            foreach (string bit in bits)
                            {
                                if (bit.Length > 0)
                                {
                                    if (i != 0)
                                    {
                                        initials += bit[0].ToString();
                                    }
                                }
                                i++;
                            }
                        }

                        // Each name is appended as "; " plus the name, so non-empty output starts
                        // with "; ". For example, two contacts under "Mr.Surname" give "; Mr
                        // Smith; Mrs Jones". A missing setting, the "Forename" style or any
                        // unknown style appends nothing.
                        if (setting is not null)
                        {
                            switch (setting.StringValue)
                            {
                                case "":
                                    output = output + "; " + contact.Title + " " + contact.Initials + contact.Surname + " (" + forename + ")";
                                    break;
                                case "Mr.Forename.I.Surname":
                                    output = output + "; " + contact.Title + " " + forename + "." + initials + contact.Surname;
                                    break;
                                case "Mr.Surname":
                                    output = output + "; " + contact.Title + " " + contact.Surname;
                                    break;
                                case "Mr. Forename Surname":
                                    output = output + "; " + contact.Title + " " + forename + " " + contact.Surname;
                                    break;
                                case "Mr.F.I.Surname (Forename)":
                                    output = output + "; " + contact.Title + " " + contact.Initials + contact.Surname + " (" + forename + ")";
                                    break;
                                default:
                                    break;

                            }
                        }


                    }
                }
            }
            catch
            {
                // Any failure throws away the names gathered so far and returns an empty string.
                return "";
            }
            return output;

        }


        /// <summary>
        /// Saves the image to memory in BMP format and returns the bytes. BMP is uncompressed, so
        /// the array is large but byteArrayToImage can read it back.
        /// </summary>
        public static byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            return ms.ToArray();
        }

        public static System.Drawing.Image byteArrayToImage(byte[] byteArrayIn)
        {
            // The stream is left open because Image.FromStream needs its stream for as long as the
            // returned image is used.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(byteArrayIn);
            return System.Drawing.Image.FromStream(ms);
        }

        public static void pasteImageToPictureBox(System.Windows.Forms.PictureBox pb)
        {
            IDataObject clipboardData = Clipboard.GetDataObject();

            // Only bitmap-compatible clipboard content is used. Anything else leaves the picture
            // box unchanged, without a message.
            if (clipboardData.GetDataPresent(System.Windows.Forms.DataFormats.Bitmap))
            {
                // The true argument asks the clipboard to convert other image formats into a
                // Bitmap when it can.
                System.Drawing.Image myImage = (System.Drawing.Image)clipboardData.GetData(System.Windows.Forms.DataFormats.Bitmap, true);
                if (myImage != null)
                {
                    // Zoom scales the pasted image to fit the box while keeping its aspect ratio.
                    pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
                    pb.Image = myImage;
                }
            }
        }


        /// <summary>
        /// Upper-cases only the first character: "hello world" becomes "Hello world". An empty
        /// string comes back empty and a null argument throws.
        /// </summary>
        public static string firstCharToUpper(string str)
        {
            char[] array = str.ToCharArray();
            if (array.Length >= 1)
            {
                array[0] = char.ToUpper(array[0]);
            }
            return new string(array);
        }

        /// <summary>
        /// Inserts slashes while a day/month/year date is typed. After two characters "12" becomes
        /// "12/", and after five "12/05" becomes "12/05/". Other lengths pass through unchanged.
        /// </summary>
        public static string autoFormatDate(string dateText)
        {
            if (dateText.Length == 2 || dateText.Length == 5)
            {
                return dateText + "/";
            }
            else
            {
                return dateText;
            }

        }

        /// <summary>
        /// Counts attachments for a reference either with a direct COUNT query (useDT false) or by
        /// filtering the shared attachments table in memory (useDT true). Errors are shown in a
        /// message box and give 0.
        /// </summary>
        public static int getAttachmentCount(string reference, bool wildcard = false, bool useDT = false, bool reloadAttachments = false, string type = "")
        {
            int attachmentCount = 0;
            try
            {
                if (!useDT)
                {
                    // A separate session on the default connection string keeps this count query
                    // apart from objects loaded in the default session.
                    Session tempSession = new Session();
                    tempSession.ConnectionString = XpoDefault.ConnectionString;
                    if (wildcard)
                    {
                        // With wildcard true the reference is used as a SQL LIKE pattern, so the
                        // caller supplies % or _ itself. The cast to int matches what SQL Server
                        // returns for COUNT(*).
                        attachmentCount = (int)tempSession.ExecuteScalar("SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference LIKE '" + escapeSqlText(reference) + "'");
                    }
                    else
                    {

                        attachmentCount = (int)tempSession.ExecuteScalar("SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = '" + escapeSqlText(reference) + "'");
                    }

                    tempSession.Dispose();
                }
                else
                {
                    // The cache is reloaded only on request or when the field is null, otherwise
                    // the rows from the previous fill are reused. Passing a type filters that
                    // load, and the filter stays in effect for later calls that reuse the rows.
                    if (reloadAttachments || attachments is null)
                    {
                        if (type == "")
                        {
                            fillDataTable(attachments, "SELECT Attachment_ID, Attachment_Reference FROM tblAttachments");
                        }
                        else
                        {
                            fillDataTable(attachments, "SELECT Attachment_ID, Attachment_Reference FROM tblAttachments Where Attachment_Type = '" + escapeSqlText(type) + "'");
                        }
                    }
                    if (wildcard)
                    {

                        // DataTable.Select uses DataColumn expression syntax, where LIKE takes *
                        // or % wildcards only at the start or end of the pattern.
                        attachmentCount = attachments.Select("Attachment_Reference LIKE '" + escapeSqlText(reference) + "'").Length;
                    }
                    else
                    {
                        attachmentCount = attachments.Select("Attachment_Reference = '" + escapeSqlText(reference) + "'").Length;
                    }
                }

            }
            catch (Exception ex)
            {
                // On failure the message is shown and the count stays 0.
                MessageBox.Show(ex.Message);
            }
            return attachmentCount;
        }

        /// <summary>
        /// Counts attachments of type Product whose reference is "code/issue". For example "P1" and
        /// "A" match Attachment_Reference "P1/A".
        /// </summary>
        public static int getProductsAttachmentsCount(string productCode, string issueLevel, bool useDT = false, bool reloadAttachments = false)
        {
            // Null parts are turned into empty strings so that building the reference and calling
            // Replace cannot throw.
            if (productCode is null)
            {
                productCode = "";
            }

            if (issueLevel is null)
            {
                issueLevel = "";
            }

            DevExpress.Xpo.Session tempSession = new DevExpress.Xpo.Session();
            tempSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
            // The using block disposes the temporary session on every return path, including the
            // catch.
            using (tempSession)
            {
                try
                {
                    if (!useDT)
                    {
                        object result = tempSession.ExecuteScalar("SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = '" + productCode.Replace("'", "''") + "/" + issueLevel.Replace("'", "''") + "' AND Attachment_Type = 'Product'");
                        if (result != null)
                        {
                            // Convert.ToInt32 accepts whatever numeric type COUNT(*) comes back
                            // as.
                            return Convert.ToInt32(result);
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        // Cached rows are reused whenever any exist, whichever query loaded them.
                        // The refill happens only when the table is empty or reloadAttachments is
                        // true.
                        if (reloadAttachments || attachments.Rows.Count == 0)
                        {
                            fillDataTable(attachments, "SELECT Attachment_Reference, Attachment_Type FROM tblAttachments");
                        }
                        return attachments.Select("Attachment_Reference = '" + productCode.Replace("'", "''") + "/" + issueLevel.Replace("'", "''") + "' AND Attachment_Type = 'Product'").Length;

                    }
                }
                catch
                {
                    // Any failure is swallowed and returns 0, with no message shown.
                    return 0;
                }

            }
        }

        /// <summary>
        /// Returns the account description. The out flag lets a caller tell a missing account apart
        /// from one whose description is empty.
        /// </summary>
        public static string getNominalDescription(string account_ID, out bool accountExists)
        {
            string description = "";
            accountExists = false;
            // The key is the account code string, and the true argument forces a fresh read from
            // the database.
            tblNominalAccounts account = Session.DefaultSession.GetObjectByKey<tblNominalAccounts>(account_ID, true);
            if (account != null)
            {
                accountExists = true;
                description = account.Description;
            }

            return description;
        }

        /// <summary>
        /// Returns the analysis code's description, or "" when no row exists for the key.
        /// </summary>
        public static string getAnalysisCodeDescription(string account_ID)
        {
            string description = "";

            tblAnalysisCodes code = Session.DefaultSession.GetObjectByKey<tblAnalysisCodes>(account_ID, true);
            if (code != null)
            {
                description = code.Description;
            }

            return description;
        }

        /// <summary>
        /// Returns the cost centre description, or "" when the code is not found.
        /// </summary>
        public static string getCostCentreDescription(string CC_Code)
        {
            string description = "";
            tblCostCentres centre = Session.DefaultSession.GetObjectByKey<tblCostCentres>(CC_Code, true);
            if (centre != null)
            {
                description = centre.Description;
            }
            return description;
        }

        /// <summary>
        /// Returns the work centre description, or "" when the code is not found.
        /// </summary>
        public static string getWorkCentreDescription(string WC_Code)
        {
            string description = "";

            tblWorkCentres centre = Session.DefaultSession.GetObjectByKey<tblWorkCentres>(WC_Code, true);
            if (centre != null)
            {
                description = centre.Description;
            }
            return description;
        }

        public static int executeNonQuery(string SQL, params SqlParameter[] parameters)
        {
            // "Connection Timeout=300" is appended directly, so the connection string must end
            // with ';' for it to become a separate key. It sets how many seconds opening the
            // connection may take, and the command timeout stays at its default.
            using (SqlConnection connection = new SqlConnection(DevExpress.Xpo.XpoDefault.ConnectionString + "Connection Timeout=300"))
            {
                using (SqlCommand command = new SqlCommand(SQL, connection))
                {
                    // Passing no parameters is allowed. A SqlParameter can belong to only one
                    // command, so callers must create new parameter objects for each call.
                    if (parameters != null && parameters.Length > 0)
                    {
                        command.Parameters.AddRange(parameters);
                    }
                    connection.Open();
                    // Returns the number of rows the statement affected. The using blocks close
                    // the connection afterwards.
                    return command.ExecuteNonQuery();
                }
            }
        }

        public static object executeScalar(string SQL, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(DevExpress.Xpo.XpoDefault.ConnectionString + "Connection Timeout=300"))
            {
                using (SqlCommand command = new SqlCommand(SQL, connection))
                {
                    if (parameters != null && parameters.Length > 0)
                    {
                        command.Parameters.AddRange(parameters);
                    }
                    connection.Open();
                    // Returns the first column of the first row: null when there are no rows and
                    // DBNull when that value is NULL.
                    return command.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Decides whether the logged-in user may use an object. A personal value wins over the
        /// role value, which wins over the permission's Global_Value. A stored "E" grants access,
        /// and whenUnregistered is returned when no value at all is found.
        /// </summary>
        public static bool permissionIsGranted(string objectMap, string objectName, bool whenUnregistered)
        {
            // A User_ID that does not parse as an integer denies access straight away, before any
            // query.
            if (!int.TryParse(Convert.ToString(frmShell.User_ID), out int userID))
            {
                return false;
            }

            // The role-aware query is used only when tblRolePermissions exists, so databases
            // without that table still work.
            string sql = RolePermissionsTableExists()
                ? @"SELECT COALESCE(
    (SELECT TOP 1 pp.Permission_Value FROM tblPersonnelPermissions pp
    INNER JOIN tblPermissions p ON p.Permission_ID = pp.Permission_ID
    WHERE p.Object_Map = @Map AND p.Object_Name = @Name AND pp.Personnel_ID = @User),
    (SELECT TOP 1 rp.Permission_Value FROM tblRolePermissions rp
    INNER JOIN tblPermissions p ON p.Permission_ID = rp.Permission_ID
    INNER JOIN tblPersonnel per ON per.Personnel_ID = @User
    WHERE p.Object_Map = @Map AND p.Object_Name = @Name
      AND rp.Personnel_Role = per.Personnel_Role),
    (SELECT TOP 1 Global_Value FROM tblPermissions
    WHERE Object_Map = @Map AND Object_Name = @Name)
)"
                : @"SELECT COALESCE(
    (SELECT TOP 1 pp.Permission_Value FROM tblPersonnelPermissions pp
    INNER JOIN tblPermissions p ON p.Permission_ID = pp.Permission_ID
    WHERE p.Object_Map = @Map AND p.Object_Name = @Name AND pp.Personnel_ID = @User),
    (SELECT TOP 1 Global_Value FROM tblPermissions
    WHERE Object_Map = @Map AND Object_Name = @Name)
)";

            // Typed parameters carry the values. A null map or name becomes DBNull, which matches
            // no row, so that case ends up returning whenUnregistered.
            object result = executeScalar(sql,
                new SqlParameter("@Map", SqlDbType.NVarChar, 255) { Value = objectMap ?? (object)DBNull.Value },
                new SqlParameter("@Name", SqlDbType.NVarChar, 255) { Value = objectName ?? (object)DBNull.Value },
                new SqlParameter("@User", SqlDbType.Int) { Value = userID });

            // COALESCE always returns one row, so "nothing found" arrives as DBNull. This happens
            // when the permission is not registered or all three sources are NULL.
            if (result == null || result == DBNull.Value)
            {
                return whenUnregistered;
            }

            // Only "E", in any case, grants access. A personal row holding any other value denies
            // access even when the role value is "E".
            return string.Equals(Convert.ToString(result), "E", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Checks once per connection string whether dbo.tblRolePermissions exists as a user table.
        /// OBJECT_ID with type 'U' returns NULL when it does not.
        /// </summary>
        public static bool RolePermissionsTableExists()
        {
            string connectionString = DevExpress.Xpo.XpoDefault.ConnectionString ?? string.Empty;
            if (rolePermissionsTableExists.HasValue
                && rolePermissionsCheckedFor == connectionString)
            {
                return rolePermissionsTableExists.Value;
            }

            // The connection string is recorded before the check, so even a false result from a
            // failed query is tied to this database.
            rolePermissionsCheckedFor = connectionString;
            try
            {
                object result = executeScalar(
                    "SELECT CASE WHEN OBJECT_ID('dbo.tblRolePermissions', 'U') IS NULL THEN 0 ELSE 1 END");
                rolePermissionsTableExists = result != null
                    && result != DBNull.Value
                    && Convert.ToInt32(result) == 1;
            }
            catch
            {
                // A failed check is cached as false and not retried until the connection string
                // changes or ForgetRolePermissionsTableState is called.
                rolePermissionsTableExists = false;
            }

            return rolePermissionsTableExists.Value;
        }

        /// <summary>
        /// Clears only the cached flag, which makes the next permission check query for the table
        /// again, for example after the table has been created.
        /// </summary>
        public static void ForgetRolePermissionsTableState()
        {
            rolePermissionsTableExists = null;
        }

        /// <summary>
        /// Fills dt like fillDataTable but reports failure through the return value instead of a
        /// message box. Outside MSSQL mode the "XpoProvider=MySql;" pair is removed from the
        /// connection string and no timeout is appended.
        /// </summary>
        public static bool tryFillDataTable(DataTable dt, string SQL, params SqlParameter[] parameters)
        {
            try
            {
                string connectionString = frmShell.SQL_Mode == "MSSQL"
                    ? DevExpress.Xpo.XpoDefault.ConnectionString + "Connection Timeout=300"
                    : (DevExpress.Xpo.XpoDefault.ConnectionString ?? "").Replace("XpoProvider=MySql;", "");
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    using (SqlDataAdapter adapter = new SqlDataAdapter(SQL, connection))
                    {
                        if (parameters != null && parameters.Length > 0)
                        {
                            adapter.SelectCommand.Parameters.AddRange(parameters);
                        }
                        // Clear removes the old rows but keeps the columns, so rows do not pile up
                        // over repeated fills. If Fill then fails, the table stays empty and false
                        // is returned.
                        dt.Clear();
                        adapter.Fill(dt);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Fills dt from a query with optional parameters. Errors are shown in a message box and
        /// not rethrown, so the caller cannot tell an empty result from a failed one.
        /// </summary>
        public static void fillDataTable(DataTable dt, string SQL, params SqlParameter[] parameters)
        {
            if(frmShell.SQL_Mode == "MSSQL")
            {
                using (SqlConnection connection = new SqlConnection(DevExpress.Xpo.XpoDefault.ConnectionString + "Connection Timeout=300"))
                {

                    try
                    {
                        connection.Open();
                        using (SqlDataAdapter adapter = new SqlDataAdapter(SQL, connection))
                        {
                            if (parameters != null && parameters.Length > 0)
                            {
                                adapter.SelectCommand.Parameters.AddRange(parameters);
                            }
                            dt.Clear();
                            adapter.Fill(dt);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }


            }
            else
            {
                // The SqlConnection is built before the try, so a connection string that cannot be
                // parsed throws to the caller instead of showing a message.
                using (SqlConnection connection = new SqlConnection(DevExpress.Xpo.XpoDefault.ConnectionString.Replace("XpoProvider=MySql;", "")))
                {
                    try
                    {
                        connection.Open();
                        using (SqlDataAdapter adapter = new SqlDataAdapter(SQL, connection))
                        {
                            if (parameters != null && parameters.Length > 0)
                            {
                                adapter.SelectCommand.Parameters.AddRange(parameters);
                            }
                            dt.Clear();
                            adapter.Fill(dt);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// C# overload resolution binds two-argument calls here rather than to the params overload,
        /// so the attachment-cache fills and getFormUsageString use this version.
        /// </summary>
        public static void fillDataTable(DataTable dt, string SQL)
        {
            if (frmShell.SQL_Mode == "MSSQL")
            {
                using (SqlConnection connection = new SqlConnection(DevExpress.Xpo.XpoDefault.ConnectionString + "Connection Timeout=300"))
                {
                    try
                    {
                        connection.Open();
                        using (SqlDataAdapter adapter = new SqlDataAdapter(SQL, connection))
                        {
                            dt.Clear();
                            adapter.Fill(dt);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            else
            {
                // As in the params overload, only the "XpoProvider=MySql;" pair is removed before
                // the SqlConnection is built.
                using (SqlConnection connection = new SqlConnection(DevExpress.Xpo.XpoDefault.ConnectionString.Replace("XpoProvider=MySql;", "")))
                {


                    try
                    {
                        connection.Open();
                        using (SqlDataAdapter adapter = new SqlDataAdapter(SQL, connection))
                        {
                            dt.Clear();
                            adapter.Fill(dt);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a one-column table with the name of every KnownColor value, system colours such
        /// as ActiveBorder included, in enum order, for use as a colour picker list.
        /// </summary>
        public static DataTable ColorDataTable()
        {
            DataTable returnDT = new DataTable();
            returnDT.Columns.Add("Color", typeof(string));
            foreach (System.Drawing.KnownColor knownColor in Enum.GetValues(typeof(System.Drawing.KnownColor)))
            {
                DataRow row = returnDT.NewRow();
                row["Color"] = knownColor.ToString();
                returnDT.Rows.Add(row);
            }
            return returnDT;
        }

        /// <summary>
        /// An id of 0 returns "" without a lookup. Otherwise the company is read fresh and
        /// formatted by the object overload.
        /// </summary>
        public static string getCompanyAddress(int CompanyID, bool useDepartmentAsFirstLine = false)
        {
            if (CompanyID == 0)
            {
                return "";
            }
            else
            {
                return getCompanyAddress(DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblCompanies>(CompanyID, true), useDepartmentAsFirstLine);
            }
        }

        /// <summary>
        /// Builds a multi-line address. Each address field that is not "" gets its own line. A null
        /// field is not equal to "" and so adds an empty line.
        /// </summary>
        public static string getCompanyAddress(tblCompanies company, bool useDepartmentAsFirstLine = false)
        {
            if (company == null)
            {
                return "";
            }
            else
            {
                // The first line is the department or the company name, chosen by
                // useDepartmentAsFirstLine.
                string returnString = (useDepartmentAsFirstLine == true ? company.Department + Environment.NewLine : company.Company_Name + Environment.NewLine);

                if (company.Address_1 != "")
                {
                    returnString = returnString + company.Address_1 + Environment.NewLine;
                }
                if (company.Address_2 != "")
                {
                    returnString = returnString + company.Address_2 + Environment.NewLine;
                }
                if (company.Address_3 != "")
                {
                    returnString = returnString + company.Address_3 + Environment.NewLine;
                }
                if (company.Town != "")
                {
                    returnString = returnString + company.Town + Environment.NewLine;
                }
                if (company.County != "")
                {
                    returnString = returnString + company.County + Environment.NewLine;
                }
                if (company.Postcode != "")
                {
                    returnString = returnString + company.Postcode + Environment.NewLine;
                }
                if (company.Country != "")
                {
                    // Country is added without a newline, so the text ends with a newline whenever
                    // Country is empty. For example name N, Address_1 A1 and Town T with the rest
                    // empty give "N", "A1", "T" on three lines, followed by a trailing newline.
                    returnString = returnString + company.Country;
                }

                return returnString;
            }
        }

        /// <summary>
        /// Works like getCompanyAddress(int) but builds the delivery address.
        /// </summary>
        public static string getCompanyDeliveryAddress(int CompanyID, bool useDepartmentAsFirstLine = false)
        {
            if (CompanyID == 0)
            {
                return "";
            }
            else
            {
                return getCompanyDeliveryAddress(DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblCompanies>(CompanyID, true), useDepartmentAsFirstLine);
            }
        }

        public static string getCompanyDeliveryAddress(tblCompanies company, bool useDepartmentAsFirstLine = false)
        {
            if (company == null)
            {
                return "";
            }
            else
            {
                // The delivery version uses Delivery_Department but still falls back to the main
                // Company_Name.
                string returnString = (useDepartmentAsFirstLine == true ? company.Delivery_Department + Environment.NewLine : company.Company_Name + Environment.NewLine);

                if (company.Delivery_Address_1 != "")
                {
                    returnString = returnString + company.Delivery_Address_1 + Environment.NewLine;
                }
                if (company.Delivery_Address_2 != "")
                {
                    returnString = returnString + company.Delivery_Address_2 + Environment.NewLine;
                }
                if (company.Delivery_Address_3 != "")
                {
                    returnString = returnString + company.Delivery_Address_3 + Environment.NewLine;
                }
                if (company.Delivery_Town != "")
                {
                    returnString = returnString + company.Delivery_Town + Environment.NewLine;
                }
                if (company.Delivery_County != "")
                {
                    returnString = returnString + company.Delivery_County + Environment.NewLine;
                }
                if (company.Delivery_Postcode != "")
                {
                    returnString = returnString + company.Delivery_Postcode + Environment.NewLine;
                }
                if (company.Delivery_Country != "")
                {
                    returnString = returnString + company.Delivery_Country;
                }

                return returnString;
            }
        }

        /// <summary>
        /// Computes a sales invoice due date from the customer's terms. Start "I" counts from the
        /// invoice date and "M" from the last day of the invoice month. Type "D" adds days and "M"
        /// adds months. Any other combination, a company id of 0 or a missing company returns the
        /// invoice date unchanged.
        /// </summary>
        public static System.DateTime getSalesInvoiceDueDate(int company_ID, System.DateTime invoiceDate, Database_Objects.tblCompanies companyIn = null)
        {
            if (company_ID != 0)
            {
                tblCompanies company;
                // A supplied company object skips the lookup, but company_ID must still be
                // non-zero or the method returns early. This lookup omits the reload flag, so XPO
                // may return an already loaded object.
                if (companyIn is null)
                {
                    company = Session.DefaultSession.GetObjectByKey<tblCompanies>(company_ID);
                }
                else
                {
                    company = companyIn;
                }


                if (company != null)
                {
                    // Year 1, January 1 marks "no start rule matched". The check below tests for
                    // it and skips the terms.
                    System.DateTime startDate = new System.DateTime(1, 1, 1);
                    if (company.Customer_Terms_Start == "I")
                    {
                        startDate = invoiceDate;
                    }
                    else if (company.Customer_Terms_Start == "M")
                    {
                        // The first of the month plus one month minus one day gives that month's
                        // last day, and this also covers February in leap years. For example, an
                        // invoice on day 10 of a 31-day month starts the terms on day 31.
                        DateTime nextMonth = new DateTime(invoiceDate.Year, invoiceDate.Month, 1);
                        nextMonth = nextMonth.AddMonths(1);
                        startDate = nextMonth.AddDays(-1);
                    }
                    if (startDate.ToShortDateString() != "01/01/0001")
                    {
                        if (company.Customer_Terms_Type == "D")
                        {
                            // The invoice date's time of day is carried into the result, whereas
                            // the purchase version strips it with .Date.
                            return startDate.AddDays(company.Customer_Terms_Length);
                        }
                        else if (company.Customer_Terms_Type == "M")
                        {
                            // AddMonths clamps to the end of shorter months. A month-end start on
                            // day 31 plus one month lands on day 30 when the next month has only
                            // 30 days.
                            return startDate.AddMonths(company.Customer_Terms_Length);
                        }
                    }

                }
            }
            return invoiceDate;
        }

        /// <summary>
        /// Computes a purchase invoice due date from the supplier terms, by the same rules as
        /// sales. Results are truncated to midnight.
        /// </summary>
        public static System.DateTime getPurchaseInvoiceDueDate(int company_ID, System.DateTime invoiceDate)
        {
            if (company_ID != 0)
            {
                tblCompanies company = Session.DefaultSession.GetObjectByKey<tblCompanies>(company_ID);
                if (company != null)
                {
                    System.DateTime startDate = new System.DateTime(1, 1, 1);

                    if (company.Supplier_Terms_Start == "I")
                    {
                        startDate = invoiceDate.Date;
                    }
                    else if (company.Supplier_Terms_Start == "M")
                    {
                        // The first of the month is only a placeholder. The branches that follow
                        // cover month lengths of 28 to 31 days, so startDate always becomes the
                        // month's last day.
                        startDate = new System.DateTime(invoiceDate.Year, invoiceDate.Month, 1);

                        if (System.DateTime.DaysInMonth(invoiceDate.Year, invoiceDate.Month) == 30)
                        {
                            startDate = new System.DateTime(invoiceDate.Year, invoiceDate.Month, 30);
                        }
                        else if (System.DateTime.DaysInMonth(invoiceDate.Year, invoiceDate.Month) == 31)
                        {
                            startDate = new System.DateTime(invoiceDate.Year, invoiceDate.Month, 31);
                        }
                        else if (System.DateTime.DaysInMonth(invoiceDate.Year, invoiceDate.Month) == 29)
                        {
                            startDate = new System.DateTime(invoiceDate.Year, invoiceDate.Month, 29);
                        }
                        else
                        {
                            startDate = new System.DateTime(invoiceDate.Year, invoiceDate.Month, 28);
                        }
                    }
                    if (startDate.ToShortDateString() != "01/01/0001")
                    {
                        if (company.Supplier_Terms_Type == "D")
                        {
                            // .Date drops any time of day, so due dates compare cleanly as whole
                            // days.
                            return startDate.AddDays(company.Supplier_Terms_Length).Date;
                        }
                        else if (company.Supplier_Terms_Type == "M")
                        {
                            return startDate.AddMonths(company.Supplier_Terms_Length).Date;
                        }
                    }

                }
            }
            return invoiceDate;
        }

        /// <summary>
        /// Reports who has the record open. A usage row counts as open while Complete is NULL or 0.
        /// With nameOutputOnly it returns just the first user's name and a trailing space,
        /// otherwise a warning listing each user and their start time.
        /// </summary>
        public static string getFormUsageString(string formName, int recordID, bool nameOutputOnly = false)
        {
            DataTable usage = new DataTable();
            fillDataTable(usage, "SELECT * FROM tblFormUsageStatus WHERE ISNULL(Complete,0) = 0 AND Form_Name = '" + escapeSqlText(formName) + "' AND Record_ID = " + recordID.ToString());
            if (usage.Rows.Count > 0)
            {
                if (!nameOutputOnly)
                {
                    string output = "PLEASE NOTE: The following users are currently active on this record:" + Environment.NewLine + Environment.NewLine;
                    foreach (DataRow row in usage.Rows)
                    {
                        // The cast expects User_ID to be read as an int column. Each user is
                        // written as a formatted personnel name followed by the stored time in
                        // brackets.
                        output = output + getFormattedPersonnelName((int)row["User_ID"]) + " (" + row["Time"].ToString() + ")" + Environment.NewLine;
                    }
                    // ToUpper is applied to the whole sentence, so the mixed-case literal is shown
                    // entirely in capitals.
                    output = output + Environment.NewLine + "MAKING CHANGES TO THIS RECORD WILL potentially result in DATA loss! it is advised to wait until the record is no longer in use!".ToUpper();
                    return output;
                }
                else
                {
                    return getFormattedPersonnelName((int)usage.Rows[0]["User_ID"]) + " ";
                }

            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Records opening (inUse true) or closing (inUse false) a record in a form. Closing marks
        /// every open row for this user, form and record as complete, so repeated opens are all
        /// closed by one call.
        /// </summary>
        public static void setFormUsage(string formName, int recordID, bool inUse)
        {
            if (inUse)
            {
                tblFormUsageStatus formUsage = new tblFormUsageStatus();
                formUsage.Form_Name = formName;
                formUsage.User_ID = Convert.ToInt32(frmShell.User_ID);
                formUsage.Record_ID = recordID;
                formUsage.Time = DateTime.Now;
                // The new row carries the current user, record and local time, and
                // getFormUsageString reads it as an open usage.
                formUsage.Save();
            }
            else
            {

                // End_Time is written as a "yyyy-MM-ddTHH:mm:ss" literal, which SQL Server reads
                // the same way under any language setting. Only the current user's open rows are
                // closed.
                DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblFormUsageStatus SET Complete = 1, End_Time = '" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "' WHERE ISNULL(Complete,0) = 0 AND Form_Name = '" + escapeSqlText(formName) + "' AND Record_ID = " + recordID.ToString() + " AND User_ID =" + Convert.ToInt32(frmShell.User_ID).ToString());
            }
        }

        /// <summary>
        /// Parses with the current culture and formats with four decimals and group separators.
        /// Under an English culture "1234.5" gives "1,234.5000", and text that does not parse gives
        /// "0.0000".
        /// </summary>
        public static string formatTextToFourDP(string number)
        {
            double value = 0;
            if (double.TryParse(number, out value))
            {
                return value.ToString("N4");
            }
            else
            {
                return "0.0000";
            }
        }

        public static string getGreeting(int contactID = 0, int personnelID = 0, string name = "")
        {
            string greeting = "";
            // Hours 0 to 11 give morning, 12 to 16 afternoon and 17 onwards evening.
            if (DateTime.Now.Hour < 12)
            {
                greeting = "Good Morning";
            }
            else if (DateTime.Now.Hour < 17)
            {
                greeting = "Good Afternoon";
            }
            else
            {
                greeting = "Good Evening";
            }
            // The name source is chosen by precedence: a personnel id, then a contact id, then the
            // plain name. If all are absent, only the greeting is returned.
            if (personnelID != 0)
            {
                greeting = greeting + " " + getFormattedPersonnelName(personnelID);
            }
            else if (contactID != 0)
            {
                // The "Forename" override makes the contact greeting use only the first forename,
                // whatever the global style is.
                greeting = greeting + " " + getFormattedContactName(contactID, false, null, "Forename");
            }
            else if (name != "")
            {
                greeting = greeting + " " + name;
            }
            return greeting;
        }

        /// <summary>
        /// Returns the setting row and creates it when missing. A first read of a new key inserts a
        /// row with only Setting filled, so every other value holds its default.
        /// </summary>
        public static tblGlobalSettings getGlobalSetting(string Setting)
        {
            tblGlobalSettings setting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>(Setting);
            if (setting != null)
            {
                return setting;
            }
            else
            {
                setting = new tblGlobalSettings();
                setting.Setting = Setting;
                setting.Save();
                return setting;
            }
        }

        /// <summary>
        /// Returns the default nominal account row for a key and creates it with an empty
        /// Account_ID when absent. The optional session lets the new row join the caller's
        /// transaction.
        /// </summary>
        public static tblDefaultNominalAccounts getDefaultNominalAccountIDSetting(string Setting, Session session = null)
        {
            XPCollection<tblDefaultNominalAccounts> setting = new XPCollection<tblDefaultNominalAccounts>(session is not null ? session : Session.DefaultSession);
            setting.CriteriaString = "Setting = '" + Setting + "'";
            // Only one object is requested, so Count is 0 or 1 and a duplicate key cannot push it
            // above 1.
            setting.TopReturnedObjects = 1;
            if (setting.Count == 1)
            {
                return setting[0];
            }
            else
            {
                tblDefaultNominalAccounts defaultNominalAccount = new tblDefaultNominalAccounts(session is not null ? session : Session.DefaultSession);
                defaultNominalAccount.Setting = Setting;
                defaultNominalAccount.Account_ID = "";
                // When session is a UnitOfWork, this save is written only when the caller commits
                // that unit.
                defaultNominalAccount.Save();
                return defaultNominalAccount;
            }
        }

        /// <summary>
        /// Ensures a permission is registered. It inserts the permission with its global value and
        /// description when no row matches the map and name, and returns false in that case and
        /// true when the permission already existed.
        /// </summary>
        public static bool checkPermissionsExists(string ObjectName, string objectMAP, string GlobalValue, string Description)
        {
            object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblPermissions WHERE tblPermissions.Object_Map = '" + escapeSqlText(objectMAP) + "' AND tblPermissions.Object_Name = '" + escapeSqlText(ObjectName) + "'");
            if (result is null || Convert.ToInt32(result) == 0)
            {
                tblPermissions permission = new tblPermissions();
                permission.Object_Name = ObjectName;
                permission.Object_Map = objectMAP;
                permission.Global_Value = GlobalValue;
                permission.Permission_Description = Description;
                permission.Save();

                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Like permissionIsGranted, but it never looks at Global_Value. Only a personal or role
        /// value of "E" grants access, and a user with neither gets false.
        /// </summary>
        public static bool getUserPermissionValue(string ObjectName, string ObjectMap)
        {
            if (!int.TryParse(Convert.ToString(frmShell.User_ID), out int User))
            {
                return false;
            }

            // Without the role table the query falls back to a scalar subquery for the personal
            // value alone, which yields NULL when no row exists.
            string sql = RolePermissionsTableExists()
                ? @"SELECT COALESCE(
    (SELECT TOP 1 pp.Permission_Value FROM tblPersonnelPermissions pp
    INNER JOIN tblPermissions p ON p.Permission_ID = pp.Permission_ID
    WHERE p.Object_Map = @Map AND p.Object_Name = @Name AND pp.Personnel_ID = @User),
    (SELECT TOP 1 rp.Permission_Value FROM tblRolePermissions rp
    INNER JOIN tblPermissions p ON p.Permission_ID = rp.Permission_ID
    INNER JOIN tblPersonnel per ON per.Personnel_ID = @User
    WHERE p.Object_Map = @Map AND p.Object_Name = @Name
      AND rp.Personnel_Role = per.Personnel_Role))"
                : @"SELECT
   (SELECT TOP 1 pp.Permission_Value FROM tblPersonnelPermissions pp
    INNER JOIN tblPermissions p ON p.Permission_ID = pp.Permission_ID
    WHERE p.Object_Map = @Map AND p.Object_Name = @Name AND pp.Personnel_ID = @User)";

            object result = executeScalar(sql,
                new SqlParameter("@Map", SqlDbType.NVarChar, 255) { Value = ObjectMap ?? (object)DBNull.Value },
                new SqlParameter("@Name", SqlDbType.NVarChar, 255) { Value = ObjectName ?? (object)DBNull.Value },
                new SqlParameter("@User", SqlDbType.Int) { Value = User });

            if (result == null || result == DBNull.Value)
            {
                return false;
            }

            return string.Equals(Convert.ToString(result), "E", StringComparison.OrdinalIgnoreCase);
        }



        /// <summary>
        /// Returns the week around the date as {Sunday at midnight, the next Sunday at midnight}. A
        /// Sunday input gives its own day as the start, so the range covers seven whole days.
        /// </summary>
        public static DateTime[] getWeekLimits(DateTime date)
        {
            DateTime currentDate = date;

            // DayOfWeek.ToString gives the enum name, which does not change with culture, so the
            // comparison with "Sunday" holds everywhere.
            while (currentDate.DayOfWeek.ToString() != "Sunday")
            {
                currentDate = currentDate.AddDays(-1);
            }

            return (new DateTime[] { currentDate.Date, currentDate.Date.AddDays(7) });
        }

        /// <summary>
        /// Writes an audit row of the given type for an object, stamped with the current time and
        /// the logged-in Login_ID.
        /// </summary>
        public static void insertAuthorisationRecord(string objectType, int objectID, string TransactionType)
        {
            tblAuthorisationTransactions record = new tblAuthorisationTransactions();
            record.Authorised_Object = objectType;
            record.Authorised_Object_ID = objectID;
            record.Transaction_Type = TransactionType;
            record.Transaction_Date = DateTime.Now;
            record.Transaction_By = frmShell.Login_ID;
            Session.DefaultSession.Save(record);
        }

        /// <summary>
        /// Copies each transaction matching the XPO criteria into the aged-report table under
        /// printID. Value is adjusted by the PP payments referencing the transaction up to
        /// asAtDate, and a display name is added per counterparty type.
        /// </summary>
        public static void savePurchaseNominalTransactionsWithCompanyNameForPrinting(string criteria, string printID, DateTime asAtDate)
        {
            XPCollection<tblNominalTransactions> transactions = new XPCollection<tblNominalTransactions>();
            transactions.CriteriaString = criteria;
            using (transactions)
            {
                transactions.Load();

                foreach (tblNominalTransactions transaction in transactions)
                {
                    tblNominalTransactionsAgedReportData data = new tblNominalTransactionsAgedReportData();
                    data.Account_ID = transaction.Account_ID;
                    data.Analysis_Code = transaction.Analysis_Code;
                    data.Bank_Rec_Status = transaction.Bank_Rec_Status;
                    data.Cancelled = transaction.Cancelled;
                    data.CCP_Name = transaction.CCP_Name;
                    data.Checked = transaction.Checked;
                    data.Company_Contact_Personnel = transaction.Company_Contact_Personnel;
                    data.Company_Contact_Personnel_ID = transaction.Company_Contact_Personnel_ID;
                    data.Cost_Centre = transaction.Cost_Centre;
                    data.Date = transaction.Date;
                    data.Date_Cleared = transaction.Date_Cleared;
                    data.Date_Entered = transaction.Date_Entered;
                    data.Date_Paid_In_Full = transaction.Date_Paid_In_Full;
                    data.Date_Remittance_Sent = transaction.Date_Remittance_Sent;
                    data.Date_VAT_Finalised = transaction.Date_VAT_Finalised;
                    data.Description = transaction.Description;
                    data.Due_Date = transaction.Due_Date;
                    data.Electronic_Record_Attached = transaction.Electronic_Record_Attached;
                    data.Input_By = transaction.Input_By;
                    data.Invoice_On_Hold = transaction.Invoice_On_Hold;
                    data.Invoice_Qty = transaction.Invoice_Qty;
                    data.Notes = transaction.Notes;
                    data.Payable_By_SO = transaction.Payable_By_SO;
                    data.Payment_Receipt_No = transaction.Payment_Receipt_No;
                    data.Payment_Receipt_Ref = transaction.Payment_Receipt_Ref;
                    data.Print_ID = printID;
                    data.Purchase_Order_Detail_ID = transaction.Purchase_Order_Detail_ID;
                    data.Purchase_Order_ID = transaction.Purchase_Order_ID;
                    data.Reason_On_Hold = transaction.Reason_On_Hold;
                    data.Reference = transaction.Reference;
                    data.Remittance_Trans_Method = transaction.Remittance_Trans_Method;
                    data.Sales_Invoice_Detail_ID = transaction.Sales_Invoice_Detail_ID;
                    data.Transmitted = transaction.Transmitted;
                    data.Type = transaction.Type;
                    data.Value = transaction.Value;


                    // Payments are matched by counterparty type, counterparty id and
                    // Payment_Receipt_Ref equal to this transaction's Reference. The yyyyMMdd
                    // literal means midnight, so payments dated later on asAtDate with a time part
                    // fall outside the range.
                    object PPTotal = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT SUM(Value) FROM tblNominalTransactions WHERE Type = 'PP' AND Company_Contact_Personnel = '" + escapeSqlText(transaction.Company_Contact_Personnel) + "' AND Company_Contact_Personnel_ID = " + transaction.Company_Contact_Personnel_ID.ToString() + "  AND Payment_Receipt_Ref = '" + escapeSqlText(transaction.Reference) + "' AND Date <= '" + asAtDate.ToString("yyyyMMdd") + "'");
                    // SUM over no rows returns DBNull, not null, so both are tested to
                    // separate "no payments" from "some payments".
                    if (PPTotal != null && PPTotal != DBNull.Value)
                    {
                        // The unboxing cast needs SUM to return a SQL float. Values are added as
                        // stored, so a transaction of 100 with payments summing to -40 is reported
                        // as 60.
                        data.Value = data.Value + (double)PPTotal;
                    }

                    data.VAT_Code = transaction.VAT_Code;
                    data.VAT_Finalised = transaction.VAT_Finalised;
                    data.VAT_Rate = transaction.VAT_Rate;

                    // Counterparty types other than Company, Contact or Personnel leave
                    // Company_Name unset.
                    if (transaction.Company_Contact_Personnel == "Company")
                    {
                        data.Company_Name = Common.getCompanyName(transaction.Company_Contact_Personnel_ID);
                    }
                    else if (transaction.Company_Contact_Personnel == "Contact")
                    {
                        data.Company_Name = Common.getFormattedContactName(transaction.Company_Contact_Personnel_ID);
                    }
                    else if (transaction.Company_Contact_Personnel == "Personnel")
                    {
                        data.Company_Name = Common.getFormattedPersonnelName(transaction.Company_Contact_Personnel_ID);
                    }



                    // Each report row is saved on its own, once per transaction, as the loop goes.
                    data.Save();


                }
            }
        }

        /// <summary>
        /// The sales version of the report builder. It differs in summing 'SR' receipts matched
        /// only by Payment_Receipt_Ref and date, without filtering by counterparty.
        /// </summary>
        public static void saveSalesNominalTransactionsWithCompanyNameForPrinting(string criteria, string printID, DateTime asAtDate)
        {
            XPCollection<tblNominalTransactions> transactions = new XPCollection<tblNominalTransactions>();
            transactions.CriteriaString = criteria;
            using (transactions)
            {
                transactions.Load();

                foreach (tblNominalTransactions transaction in transactions)
                {
                    tblNominalTransactionsAgedReportData data = new tblNominalTransactionsAgedReportData();
                    data.Account_ID = transaction.Account_ID;
                    data.Analysis_Code = transaction.Analysis_Code;
                    data.Bank_Rec_Status = transaction.Bank_Rec_Status;
                    data.Cancelled = transaction.Cancelled;
                    data.CCP_Name = transaction.CCP_Name;
                    data.Checked = transaction.Checked;
                    data.Company_Contact_Personnel = transaction.Company_Contact_Personnel;
                    data.Company_Contact_Personnel_ID = transaction.Company_Contact_Personnel_ID;
                    data.Cost_Centre = transaction.Cost_Centre;
                    data.Date = transaction.Date;
                    data.Date_Cleared = transaction.Date_Cleared;
                    data.Date_Entered = transaction.Date_Entered;
                    data.Date_Paid_In_Full = transaction.Date_Paid_In_Full;
                    data.Date_Remittance_Sent = transaction.Date_Remittance_Sent;
                    data.Date_VAT_Finalised = transaction.Date_VAT_Finalised;
                    data.Description = transaction.Description;
                    data.Due_Date = transaction.Due_Date;
                    data.Electronic_Record_Attached = transaction.Electronic_Record_Attached;
                    data.Input_By = transaction.Input_By;
                    data.Invoice_On_Hold = transaction.Invoice_On_Hold;
                    data.Invoice_Qty = transaction.Invoice_Qty;
                    data.Notes = transaction.Notes;
                    data.Payable_By_SO = transaction.Payable_By_SO;
                    data.Payment_Receipt_No = transaction.Payment_Receipt_No;
                    data.Payment_Receipt_Ref = transaction.Payment_Receipt_Ref;
                    data.Print_ID = printID;
                    data.Purchase_Order_Detail_ID = transaction.Purchase_Order_Detail_ID;
                    data.Purchase_Order_ID = transaction.Purchase_Order_ID;
                    data.Reason_On_Hold = transaction.Reason_On_Hold;
                    data.Reference = transaction.Reference;
                    data.Remittance_Trans_Method = transaction.Remittance_Trans_Method;
                    data.Sales_Invoice_Detail_ID = transaction.Sales_Invoice_Detail_ID;
                    data.Transmitted = transaction.Transmitted;
                    data.Type = transaction.Type;
                    data.Value = transaction.Value;


                    // The same midnight cutoff applies here: receipts later on asAtDate that have
                    // a time part are left out.
                    object SRTotal = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT SUM(Value) FROM tblNominalTransactions WHERE Type = 'SR' AND Payment_Receipt_Ref = '" + escapeSqlText(transaction.Reference) + "' AND Date <= '" + asAtDate.ToString("yyyyMMdd") + "'");
                    if (SRTotal != null && SRTotal != DBNull.Value)
                    {
                        data.Value = data.Value + (double)SRTotal;
                    }

                    data.VAT_Code = transaction.VAT_Code;
                    data.VAT_Finalised = transaction.VAT_Finalised;
                    data.VAT_Rate = transaction.VAT_Rate;

                    if (transaction.Company_Contact_Personnel == "Company")
                    {
                        data.Company_Name = Common.getCompanyName(transaction.Company_Contact_Personnel_ID);
                    }
                    else if (transaction.Company_Contact_Personnel == "Contact")
                    {
                        data.Company_Name = Common.getFormattedContactName(transaction.Company_Contact_Personnel_ID);
                    }
                    else if (transaction.Company_Contact_Personnel == "Personnel")
                    {
                        data.Company_Name = Common.getFormattedPersonnelName(transaction.Company_Contact_Personnel_ID);
                    }



                    data.Save();


                }
            }
        }

        public static void loadTransmissionEmail(Form form, string Transmission_ID)
        {
            // Finds the email linked to a transmission. When the id is present and non-zero, the
            // email viewer opens as a child of the same MDI parent as the calling form.
            object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Transaction_Email_ID FROM tblTransmissionTransactions WHERE Transmission_ID = '" + escapeSqlText(Transmission_ID) + "'");
            if (result != null && (int)result != 0)
            {
                frmViewEmail frm = new frmViewEmail((int)result);
                frm.MdiParent = form.MdiParent;
                frm.Show();
            }
            else
            {
                // A missing row and an id of 0 both give this message.
                MessageBox.Show("Email not found / not linked");
            }
        }

        public static string getQEDRootInfo(string copiedFrom)
        {
            // Every "QED-" in the text is removed, not just a leading one, before the value is
            // used as the detail id.
            object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT ('QUO-' + Convert(varchar,Quote_ID) + '/' + Convert(varchar,Line_No)) as quoteIN FROM tblQuoteDetails WHERE Detail_ID = '" + escapeSqlText(copiedFrom.Replace("QED-", "")) + "'");
            if (result != null)
            {
                return result.ToString();
            }
            else
            {
                return copiedFrom;
            }
        }

        public static bool checkProductIsInDB(string product_code, string issue_level)
        { // check if product is actually in the database, returns true if it is or false if not or code is null/empty
            if (product_code == null || product_code.Length == 0)
            {
                return false;
            }
            else if (issue_level is null)
            {
                issue_level = string.Empty;
            }

            // The product key is the code, "+" and the issue level, so "P1" with issue "A" looks
            // up "P1+A". A null issue level becomes an empty string, giving "P1+".
            object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = '" + product_code.Replace("'", "''") + "+" + issue_level.Replace("'", "''") + "'");
            if (result != null && (int)result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static string getProductTypeAbbriviation(string product_code, string issue_level)
        { // get the product type abbreviation, returns an empty string if the product cannot be found
            if (product_code == null || product_code.Length == 0)
                return string.Empty;
            else if (issue_level is null)
            {
                issue_level = string.Empty;
            }

            // Uses the same "code+issue" key. A missing product gives null, which becomes an empty
            // string.
            object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Product_Type FROM tblProducts WHERE Product_Key = '" + product_code.Replace("'", "''") + "+" + issue_level.Replace("'", "''") + "'");
            if (result != null) //if object is found
            {
                return result.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns a correlated subquery column, aliased Files, that counts Product attachments for
        /// each detail row. The table name is inserted as is, and that table must have Product_Code
        /// and Issue_Level columns.
        /// </summary>
        public static string getFilesSQLString(string detailTableName)
        {
            return "(SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = " + detailTableName + ".Product_Code + '/' + " + detailTableName + ".Issue_Level AND Attachment_Type = 'Product') as Files";
        }

        public static void copyXPObject(XPClassInfo oldObject, XPClassInfo newObject)
        {
            foreach (XPMemberInfo member in oldObject.OwnMembers)
            {
                if (!member.IsAutoGenerate)
                {

                }
            }
        }

        /// <summary>
        /// Returns the longest run of consecutive digits. Because the comparison is strictly
        /// greater, the first of equal-length runs wins: "AB12-3456-78" gives "3456" and "A12B34"
        /// gives "12". Text with no digits gives "", and a null argument throws.
        /// </summary>
        public static string parseReferenceToNumbersString(string input)
        {
            string longest = "";
            string temp = "";
            foreach (char letter in input.ToCharArray())
            {
                if (letter == '0' || letter == '1' || letter == '2' || letter == '3' || letter == '4' || letter == '5' || letter == '6' || letter == '7' || letter == '8' || letter == '9')
                {
                    temp = temp + letter;
                    if (temp.Length > longest.Length)
                    {
                        longest = temp;
                    }
                }
                else
                {
                    temp = "";
                }
            }
            return longest;
        }

        /// <summary>
        /// Picks a production order description in order: a non-blank Non_Productive_Description,
        /// then the sub-order BOM line's product description, then the sales order line
        /// description, then the product's full description. An order that is not found gives "".
        /// </summary>
        public static string getProductionOrderDescription(int Pro_ID)
        {
            object result;
            tblProductionOrderHeaders row = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(Pro_ID);
            if (row != null)
            {
                if (row.Non_Productive_Description != null && row.Non_Productive_Description.ToString().TrimEnd() != "")
                {
                    return row.Non_Productive_Description;
                }
                else if (row.sub_PRO_Detail_ID != 0)
                {
                    // When sub_PRO_Detail_ID is set but its BOM row is missing, the later branches
                    // are skipped and the method returns "".
                    tblProductionOrderRoutingBOMs rowInner = Session.DefaultSession.GetObjectByKey<tblProductionOrderRoutingBOMs>(row.sub_PRO_Detail_ID);
                    if (rowInner != null)
                    {
                        return rowInner.Req_Product_Description;
                    }
                }
                else if (row.SO_Detail_ID != 0 && (result = Session.DefaultSession.ExecuteScalar("SELECT Description FROM tblSalesOrderDetails WHERE Detail_ID = " + row.SO_Detail_ID.ToString())) != null)
                {
                    return result.ToString();
                }
                else
                {
                    // Products are keyed as code, "+", issue level, the same key used by
                    // checkProductIsInDB.
                    tblProducts rowInner = Session.DefaultSession.GetObjectByKey<tblProducts>(row.Product_Code + "+" + row.Issue_Level);
                    if (rowInner != null)
                    {
                        return rowInner.Full_Description;
                    }
                }
            }
            return "";
        }

        public static string getProductionOrderStageDescription(int pro_id, int stage)
        {
            // Returns the routing stage description for the production order and stage, or "" when
            // no row matches.
            object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Description FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = " + pro_id.ToString() + " ANd Stage = " + stage.ToString());
            if (result != null)
            {
                return result.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Works like getCompanyName but reads the fixed asset's Description, with the same TOP 1
        /// or LIMIT 1 choice and the same empty-string fallbacks.
        /// </summary>
        public static string getAssetDescription(int assetID)
        {
            try
            {
                object result = null;
                if (NORNEREN.Properties.Settings.Default.SQL_Mode == "MSSQL")
                {
                    result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Description FROM tblFixedAssets WHERE Asset_ID =" + assetID.ToString());
                }
                else
                {
                    result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Description FROM tblFixedAssets WHERE Asset_ID =" + assetID.ToString() + " LIMIT 1");
                }
                if (result != null)
                {
                    return result.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Reads a CSV file into dt through the Jet OLE DB text driver. The folder is the data
        /// source and the file name is the table, and HDR=Yes takes column names from the first
        /// row. Rows are added to whatever dt already holds, and errors are shown in a message box.
        /// </summary>
        public static void getDataTableFromCsv(string path, bool isFirstRowHeader, DataTable dt)
        {
            try
            {
                string header = isFirstRowHeader ? "Yes" : "No";

                string pathOnly = System.IO.Path.GetDirectoryName(path);
                string fileName = System.IO.Path.GetFileName(path);

                string sql = @"SELECT * FROM [" + fileName + "]";

                using (OleDbConnection connection = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pathOnly +
                                          ";Extended Properties=\"Text;HDR=" + header + "\""))
                using (OleDbCommand command = new OleDbCommand(sql, connection))
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
                {
                    adapter.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }


        #endregion

        #endregion
    }


}
