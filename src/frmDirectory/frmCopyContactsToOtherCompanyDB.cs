/*
 * Copies every contact record from the current database into the database of another company
 * picked in the drop-down. The list and its connection details come from frmShell.companyLists,
 * which also feeds the drop-down. Clicking Copy asks for confirmation, builds the target
 * connection string into sqlAddress, and runs one parameterised INSERT per contact through
 * executeNonQuery. Progress is written to txtOutput: a dot for each row inserted, or the error
 * message for a failed row, after which the loop moves on to the next contact.
 */
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using System.Data.SqlClient;

namespace NORNEREN.frmDirectory
{
    public partial class frmCopyContactsToOtherCompanyDB : Form
    {
        /// <summary>
        /// Connection string for the target company, set in btCopy_Click before any insert;
        /// executeNonQuery reads it, so it must be set first.
        /// </summary>
        string sqlAddress = "";
        public frmCopyContactsToOtherCompanyDB()
        {
            InitializeComponent();
            // Binding the drop-down to the same table that btCopy_Click indexes keeps
            // SelectedIndex aligned with companyLists.Rows.
            cmbCompanies.DataSource = frmShell.companyLists;
            cmbCompanies.DisplayMember = "Company_Name";
            cmbCompanies.ValueMember = "Company_Name";
        }

        private void btCopy_Click(object sender, EventArgs e)
        {
            // A company must be selected: SelectedIndex indexes companyLists.Rows directly. The
            // prompt shows the same details as the real connection string, but with the password
            // masked.
            DialogResult result2 = System.Windows.Forms.MessageBox.Show("Connecting as:  server=" + frmShell.SQL_Server_Address + "; user id=" + frmShell.companyLists.Rows[cmbCompanies.SelectedIndex]["Company_DB_Username"]?.ToString() + "; password=*****; initial catalog='" + frmShell.companyLists.Rows[cmbCompanies.SelectedIndex]["Company_DB_Name"]?.ToString() + "'; Trusted_Connection=no;", "", MessageBoxButtons.OKCancel);
            if (result2 == System.Windows.Forms.DialogResult.OK)
            {
                // Same format as the prompt, with the real Company_DB_Password substituted.
                sqlAddress = "server=" + frmShell.SQL_Server_Address + "; user id=" + frmShell.companyLists.Rows[cmbCompanies.SelectedIndex]["Company_DB_Username"]?.ToString() + "; password=" + frmShell.companyLists.Rows[cmbCompanies.SelectedIndex]["Company_DB_Password"]?.ToString() + "; initial catalog='" + frmShell.companyLists.Rows[cmbCompanies.SelectedIndex]["Company_DB_Name"]?.ToString() + "'; Trusted_Connection=no;";
                // The parameterless constructor reads through XPO's default session, not through
                // sqlAddress, so the source is the current connection and the target is the chosen
                // company.
                XPCollection<tblContacts> conts = new XPCollection<tblContacts>();
                using (conts)
                {
                    conts.Load();
                    // The count is known only after Load, so this line must follow it.
                    txtOutput.AppendText(conts.Count + " contacts records found...." + System.Environment.NewLine);
                    foreach(tblContacts c in conts)
                    {
                        string SQL = "INSERT INTO tblContacts (Surname,Initials,Fornames,Title,Position,Extension,Email_Address_Private,Email_Address_Work,Fax_Number_Work,Fax_Number_Direct,Tel_Number_Home,Tel_Number_Mobile,Tel_Number_Work,Notes,Default_Buyer,Statements,Advice_Notes,Category_1,Category_2,Full_Name,Department,Address_1,Address_2,Address_3,Town,County,Postcode,Country,Sage_Account_Ref,Do_Not_Contact, Discount, Region, Sex) Values (@Surname,@Initials,@Fornames,@Title,@Position,@Extension,@Email_Address_Private,@Email_Address_Work,@Fax_Number_Work,@Fax_Number_Direct,@Tel_Number_Home,@Tel_Number_Mobile,@Tel_Number_Work,@Notes,@Default_Buyer,@Statements,@Advice_Notes,@Category_1,@Category_2,@Full_Name,@Department,@Address_1,@Address_2,@Address_3,@Town,@County,@Postcode,@Country,@Sage_Account_Ref,@Do_Not_Contact,@Discount,@Region,@Sex)";
                        // Null text fields are sent as "" and null value fields as DBNull.Value.
                        // Notes always gets the prefix "Converted from <current company name>. ",
                        // and a null note leaves just the prefix because concatenating null adds
                        // nothing.
                        SqlParameter[] parameters = new SqlParameter[]
                        {
                            new SqlParameter("@Surname", c.Surname ?? ""),
                            new SqlParameter("@Initials", c.Initials ?? ""),
                            new SqlParameter("@Fornames", c.Fornames ?? ""),
                            new SqlParameter("@Title", c.Title ?? ""),
                            new SqlParameter("@Position", c.Position ?? ""),
                            new SqlParameter("@Extension", c.Extension ?? ""),
                            new SqlParameter("@Email_Address_Private", c.Email_Address_Private ?? ""),
                            new SqlParameter("@Email_Address_Work", c.Email_Address_Work ?? ""),
                            new SqlParameter("@Fax_Number_Work", c.Fax_Number_Work ?? ""),
                            new SqlParameter("@Fax_Number_Direct", c.Fax_Number_Direct ?? ""),
                            new SqlParameter("@Tel_Number_Home", c.Tel_Number_Home ?? ""),
                            new SqlParameter("@Tel_Number_Mobile", c.Tel_Number_Mobile ?? ""),
                            new SqlParameter("@Tel_Number_Work", c.Tel_Number_Work ?? ""),
                            new SqlParameter("@Notes", "Converted from " + frmShell.companyName + ". " + c.Notes),
                            new SqlParameter("@Default_Buyer", (object)c.Default_Buyer ?? DBNull.Value),
                            new SqlParameter("@Statements", (object)c.Statements ?? DBNull.Value),
                            new SqlParameter("@Advice_Notes", (object)c.Advice_Notes ?? DBNull.Value),
                            new SqlParameter("@Category_1", c.Category_1 ?? ""),
                            new SqlParameter("@Category_2", c.Category_2 ?? ""),
                            new SqlParameter("@Full_Name", c.Full_Name ?? ""),
                            new SqlParameter("@Department", c.Department ?? ""),
                            new SqlParameter("@Address_1", c.Address_1 ?? ""),
                            new SqlParameter("@Address_2", c.Address_2 ?? ""),
                            new SqlParameter("@Address_3", c.Address_3 ?? ""),
                            new SqlParameter("@Town", c.Town ?? ""),
                            new SqlParameter("@County", c.County ?? ""),
                            new SqlParameter("@Postcode", c.Postcode ?? ""),
                            new SqlParameter("@Country", c.Country ?? ""),
                            new SqlParameter("@Sage_Account_Ref", Convert.ToString(c.Sage_Account_Ref) ?? ""),
                            new SqlParameter("@Do_Not_Contact", (object)c.Do_Not_Contact ?? DBNull.Value),
                            new SqlParameter("@Discount", (object)c.Discount ?? DBNull.Value),
                            new SqlParameter("@Region", Convert.ToString(c.Region) ?? ""),
                            new SqlParameter("@Sex", Convert.ToString(c.Sex) ?? "")
                        };
                        // Each row is inserted on its own connection, so one failed row does not
                        // stop the rows after it.
                        string result = executeNonQuery(SQL, parameters);
                        // "executed" is the only success marker; any other string is an error
                        // message or a scalar value from the query.
                        if (result == "executed")
                        {
                            txtOutput.AppendText(".");
                        }
                        else
                        {
                            // The message goes on its own line so it stands apart from the run of
                            // progress dots.
                            txtOutput.AppendText(System.Environment.NewLine + result + System.Environment.NewLine);
                        }
                    }
                    txtOutput.AppendText("Done.");
                }
            }
        }
        /// <summary>
        /// Returns a status string rather than throwing. It returns "executed" when the query gives
        /// back no first value, that value as text when it does, or the exception message on
        /// failure.
        /// </summary>
        private string executeNonQuery(string SQL, params SqlParameter[] parameters)
        {
            string result = "";
            // A new connection is made on every call from the current sqlAddress.
            System.Data.SqlClient.SqlConnection sqlCon = new System.Data.SqlClient.SqlConnection(sqlAddress);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = sqlCon;
            result = "executing non-query...";
            try
            {
                sqlCon.Open();
                cmd.CommandText = SQL;
                if (parameters != null)
                {
                    cmd.Parameters.AddRange(parameters);
                }
                // ExecuteScalar returns the first column of the first row, or null when there is
                // no result set, as with a plain INSERT.
                object q = cmd.ExecuteScalar();
                if (q != null) { result = q.ToString(); } else { result = "executed"; }
                // On success the connection is disposed here, so its state is no longer Open and
                // the finally block skips its cleanup.
                sqlCon.Dispose();
            }
            catch (Exception err)
            {
                result = err.Message;
            }
            finally
            {
                // Reached after a failure that happened after Open; the connection is then still
                // open and is closed here.
                if (sqlCon.State == System.Data.ConnectionState.Open)
                {
                    sqlCon.Close();
                    sqlCon.Dispose();
                }
            }
            // If an exception occurred, the result holds its message instead of a status word.
            return result;
        }
    }
}
