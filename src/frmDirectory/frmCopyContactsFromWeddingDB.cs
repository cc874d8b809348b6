/*
 * Copies every source contact row not yet marked converted from tblContacts in the
 * RegisterInterestDB database into new Database_Objects.tblContacts objects, folding the
 * wedding-related columns into the Notes text. The button handler reads the rows through
 * fillDataTable, saves each new contact, then marks its source row Converted = 1 through
 * executeNonQuery, writing progress to the output box. Both helpers build their own connection
 * string from the SQL_Server_Address setting and the GlobalDb credentials in AppSettings, open a
 * fresh connection per call, and report failures raised inside their try block as the returned
 * string.
 */
using NORNEREN;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN.frmDirectory
{
    public partial class frmCopyContactsFromWeddingDB : Form
    {
        public frmCopyContactsFromWeddingDB()
        {
            InitializeComponent();
        }

        string sqlAddress = "";

             
        //for conversion from Wedding DB Contacts to DataHub
        private void btCopy_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            // Rows already marked Converted = 1 are left out, so a second run picks up only rows
            // not yet copied; a NULL Converted does not satisfy the comparison either, so such
            // rows are not read.
            string dbExists = fillDataTable(dt, "SELECT * FROM tblContacts WHERE Converted <> 1");

            // Counts rows whose loop body completed, for the final "i / total" line.
            int i = 0;
            txtOutput.AppendText(dt.Rows.Count.ToString() + " to convert..." + Environment.NewLine);
            foreach (DataRow dr in dt.Rows)
            {
                Database_Objects.tblContacts newContact = new Database_Objects.tblContacts();
                // A period is always appended, so "Mr" becomes "Mr." and an empty title becomes
                // ".".
                newContact.Title = dr["Title"].ToString() + ".";
                newContact.Fornames = dr["Forename"].ToString();
                newContact.Surname = dr["Surname"].ToString();
                newContact.Created_On = dr["Date"].ToString();
                newContact.Tel_Number_Mobile = dr["Mobile_No"].ToString();
                newContact.Email_Address_Private = dr["Email_Address"].ToString();
                string wedNotes = "";
                // A null or unparseable Wedding_Date is skipped, so no date line is written for it.
                DateTime wedDate;
                // Comparing against year 1 also drops DateTime.MinValue, so a default date writes
                // no line.
                if (DateTime.TryParse(dr["Wedding_Date"].ToString(), out wedDate) && wedDate > new DateTime(1, 1, 1))
                {
                    wedNotes = "Wedding Date: " + wedDate.ToShortDateString() + Environment.NewLine;
                }
                // These lines are written even when the columns are empty, giving "No of Cars
                // Needed: " and a newline.
                wedNotes = wedNotes + "No of Cars Needed: " + dr["Cars_Needed"].ToString() + Environment.NewLine;
                wedNotes = wedNotes + "Potential Cars: " + dr["Potential_Cars"].ToString() + Environment.NewLine;
                // A boolean true prints as "True", which the lowercase compare matches; a DBNull
                // prints as "" and does not.
                if (dr["ISB"].ToString().ToLower() == "true") {
                    wedNotes = wedNotes + "Interested In Surf Bay" + Environment.NewLine;
                }
                // The source notes follow the generated lines.
                wedNotes = wedNotes + dr["Notes"].ToString();
                newContact.Notes = wedNotes;
                newContact.Save();
                // The row is marked only after Save returns, so if Save throws the loop stops and
                // that row stays unmarked for the next run.
                executeNonQuery("UPDATE tblContacts SET Converted = 1 WHERE ID = @ID", new System.Data.SqlClient.SqlParameter("@ID", dr["ID"]));
                i++;
                txtOutput.AppendText(".");
            }
            // Follows the progress dots on the same line, e.g. "...3 / 3 converted.".
            txtOutput.AppendText(i.ToString() + " / " + dt.Rows.Count.ToString() + " converted." + Environment.NewLine);
        }

        /// <summary>
        /// Fills the caller's table; returns "" on success or the exception message on failure,
        /// leaving dt with whatever rows were loaded.
        /// </summary>
        public static string fillDataTable(DataTable dt, string SQL) {
            string message = "";
            string conString = "Server=" + Properties.Settings.Default.SQL_Server_Address + ";Database=RegisterInterestDB;User Id=" + System.Configuration.ConfigurationManager.AppSettings["GlobalDb.Username"] + ";Password=" + System.Configuration.ConfigurationManager.AppSettings["GlobalDb.Password"] + ";";
            System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(conString);

            DataTable dtE = new DataTable();

            try
            {
                cn.Open();

                using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(SQL, cn))
                {
                    da.Fill(dt);
                }                                           

                cn.Dispose();

            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            finally
            {
                // Closes and disposes the connection if an exception left it open.
                if (cn.State == System.Data.ConnectionState.Open)
                {
                    cn.Close(); cn.Dispose();
                }

            }
            return message;
        }

        public static string executeNonQuery(string SQL)
        {
            // An empty array means the overload adds no parameters.
            return executeNonQuery(SQL, new System.Data.SqlClient.SqlParameter[0]);
        }

        private static string executeNonQuery(string SQL, params System.Data.SqlClient.SqlParameter[] parameters)
        {
            string message = "";
            string conString = "Server=" + Properties.Settings.Default.SQL_Server_Address + ";Database=RegisterInterestDB;User Id=" + System.Configuration.ConfigurationManager.AppSettings["GlobalDb.Username"] + ";Password=" + System.Configuration.ConfigurationManager.AppSettings["GlobalDb.Password"] + ";";

            System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(conString);

            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = cn;
            message = "executing non-query...";
            try
            {
                cn.Open();

                cmd.CommandText = SQL;
                if (parameters != null)
                {
                    cmd.Parameters.AddRange(parameters);
                }
                // The result is the rows-affected count, so the message becomes e.g. "1" when one
                // row is updated.
                object result = cmd.ExecuteNonQuery();

                if (result != null)
                {
                    message = result.ToString();
                }
                else
                {
                    message = "executed";
                }
                cn.Dispose();

            }
            catch (Exception ex)
            {
                // On failure the exception text replaces the count, so callers tell success apart
                // only by the string.
                message = ex.Message;
            }
            finally
            {
                if (cn.State == System.Data.ConnectionState.Open)
                {
                    cn.Close(); cn.Dispose();
                }
            }
            return message;
        }
    }

}
