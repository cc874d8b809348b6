/*
 * Runs the login dialog. On load it reads the company list from the global database into
 * frmShell.companyLists and fills the picker with every company HiddenCompanies does not hide,
 * preselecting the last one used. Log in passes the chosen row, user name and password to logInAs.
 * logInAs points the shell's company statics and the XPO default connection at that company, looks
 * the user up there, then asks AuthenticateComputer to confirm the licence. A refused try restores
 * the earlier company settings; a passed one leaves loggedInUser set and closes the dialog with
 * DialogResult.OK.
 */
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using NORNEREN.Properties;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmLogin : Form
    {
        // The companyLists rows shown in the picker, in the same order as its items.
        private List<DataRow> shownCompanies = new List<DataRow>();

        // The person who logged in, once the user check and the licence check have both passed.
        public tblPersonnel loggedInUser = null;

        public frmLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A failed read only warns; the picker is then filled from frmShell.companyLists as it
        /// stands.
        /// </summary>
        private void frmLogin_Load(object sender, EventArgs e)
        {
            lblChannel.Text = BuildChannel.DisplayName;
            lblChannel.ForeColor = BuildChannel.DisplayColour;

            string message = loadCompanyList();
            if (message != "")
                MessageBox.Show("The list of companies could not be read.\r\n\r\n" + message, "Log in", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            fillCompanies();
        }

        /// <summary>
        /// The global database that holds the company list, on the default SQL Server address with
        /// the server-level credentials.
        /// </summary>
        public static string globalConnectionString()
        {
            // frmShell.SQL_Server_Address is read at call time. After chooseCompany has set a
            // company's own server, the global database is looked for on that server.
            return "server=" + frmShell.SQL_Server_Address
                + "; user id=" + ConfigurationManager.AppSettings["GlobalDb.Username"]
                + "; password=" + ConfigurationManager.AppSettings["GlobalDb.Password"]
                + "; initial catalog=" + ConfigurationManager.AppSettings["GlobalDb.Database"]
                + "; Trusted_Connection=no;";
        }

        /// <summary>
        /// Reads the company list into frmShell.companyLists and returns "" or the error message.
        /// </summary>
        public static string loadCompanyList()
        {
            DataTable companies = new DataTable();
            try
            {
                // The adapter opens and closes the connection itself during Fill, and both objects
                // are disposed when the using blocks end.
                using (SqlConnection cn = new SqlConnection(globalConnectionString()))
                using (SqlDataAdapter da = new SqlDataAdapter("SELECT Company_Name, Company_DB_Name, Company_DB_Username, Company_DB_Password, SQL_Server_Address, SQL_Mode FROM tblCompanyDatabases ORDER BY ID", cn))
                {
                    da.Fill(companies);
                }
                // The shared table is replaced only after a complete fill, so a failed read leaves
                // the previous table in place.
                frmShell.companyLists = companies;
                return "";
            }
            catch (Exception ex)
            {
                // Any exception is turned into its message; callers test the result against ""
                // rather than catching.
                return ex.Message;
            }
        }

        private void fillCompanies()
        {
            // Both lists are cleared and filled together, so picker item i is always
            // shownCompanies[i]. btnLogin_Click relies on this to map the selected index back to a
            // row.
            cmbCompanies.Items.Clear();
            shownCompanies.Clear();
            foreach (DataRow row in frmShell.companyLists.Rows)
            {
                string name = Convert.ToString(row["Company_Name"]);
                if (HiddenCompanies.IsHidden(name))
                    continue;
                shownCompanies.Add(row);
                cmbCompanies.Items.Add(CompanyDisplayName.For(name));
                // If several rows carry the saved name, the last of them stays selected.
                if (name == Settings.Default.Last_Company_Name)
                    cmbCompanies.SelectedIndex = cmbCompanies.Items.Count - 1;
            }
            // If no name matched, Last_Company_Used is used when it is a valid index, otherwise
            // the first item. For example, a saved 5 with 3 items shown gives 0. An empty list
            // leaves nothing selected.
            if (cmbCompanies.SelectedIndex < 0 && cmbCompanies.Items.Count > 0)
                cmbCompanies.SelectedIndex = Settings.Default.Last_Company_Used >= 0 && Settings.Default.Last_Company_Used < cmbCompanies.Items.Count ? Settings.Default.Last_Company_Used : 0;
        }

        /// <summary>
        /// Points the program at the chosen company: the shell's company statics and the XPO
        /// connection that every session and the raw SQL follow.
        /// </summary>
        public static void chooseCompany(DataRow company)
        {
            // A blank server column keeps the current address, and a blank SQL_Mode becomes
            // "MSSQL".
            string server = Convert.ToString(company["SQL_Server_Address"]).Trim();
            if (server.Length > 0)
                frmShell.SQL_Server_Address = server;
            string mode = Convert.ToString(company["SQL_Mode"]).Trim();
            frmShell.SQL_Mode = mode.Length == 0 ? "MSSQL" : mode;
            frmShell.companyName = Convert.ToString(company["Company_Name"]);
            frmShell.companyDBName = Convert.ToString(company["Company_DB_Name"]);
            frmShell.companyDisplayName = CompanyDisplayName.For(frmShell.companyName);

            // The connection string comes from the CompanyDatabases entry found by company name,
            // not from this row's own user and password columns.
            XpoDefault.ConnectionString = CompanyDatabases.ConnectionStringFor(CompanyDatabases.Find(CompanyDatabases.Snapshot(), frmShell.companyName));
            Common.ForgetRolePermissionsTableState();
        }

        /// <summary>
        /// The tblPersonnel row whose Logon_ID and password match, or null.
        /// </summary>
        public static tblPersonnel checkUser(string logonId, string password)
        {
            XPCollection<tblPersonnel> users = new XPCollection<tblPersonnel>(Session.DefaultSession, CriteriaOperator.Parse("Logon_ID = ?", logonId));
            foreach (tblPersonnel user in users)
            {
                // Several rows may share a Logon_ID; the first whose stored password matches is
                // returned. No rows, or no match, gives null.
                if (PersonnelPasswordProtection.Matches(user.Logon_Password, password))
                    return user;
            }
            return null;
        }

        /// <summary>
        /// Logs in to the company as the user: the user check, then the licence check. Returns ""
        /// when both pass, with loggedInUser set, or the reason the login is refused.
        /// </summary>
        public async Task<string> logInAs(DataRow company, string logonId, string password)
        {
            // Cleared first, so a refused try never leaves an earlier user in place.
            loggedInUser = null;
            // Checked before any company switch. Only the user name is trimmed for this test, so a
            // password of spaces gets past it.
            if (company == null || logonId.Trim() == "" || password == "")
                return "Choose a company and enter your user name and password.";

            // A refused try leaves the program on the company it was on before.
            string[] before = { frmShell.SQL_Server_Address, frmShell.SQL_Mode, frmShell.companyName, frmShell.companyDBName, frmShell.companyDisplayName, XpoDefault.ConnectionString };
            // The six values in before are restored by position below, so any new company setting
            // must be added in the same place in both lists.
            chooseCompany(company);
            string refusal = await checkUserAndLicence(company, logonId, password);
            if (refusal != "")
            {
                frmShell.SQL_Server_Address = before[0];
                frmShell.SQL_Mode = before[1];
                frmShell.companyName = before[2];
                frmShell.companyDBName = before[3];
                frmShell.companyDisplayName = before[4];
                XpoDefault.ConnectionString = before[5];
                // Called again after the restore, just as chooseCompany calls it after each
                // switch.
                Common.ForgetRolePermissionsTableState();
            }
            return refusal;
        }

        private async Task<string> checkUserAndLicence(DataRow company, string logonId, string password)
        {
            tblPersonnel user;
            try
            {
                // The lookup runs only after chooseCompany has set the connection. Any exception,
                // such as an unreachable database, becomes a refusal rather than a crash.
                user = checkUser(logonId.Trim(), password);
            }
            catch (Exception ex)
            {
                return "The company database could not be reached.\r\n\r\n" + ex.Message;
            }
            if (user == null)
                return "The user name or password is not right.";

            // The company is remembered as soon as the user check passes, even if the licence
            // check then fails.
            Settings.Default.Last_Company_Name = Convert.ToString(company["Company_Name"]);
            Settings.Default.Save();

            // The licence check: without it confirmed the program opens nothing.
            if (!await AuthenticateComputer.Authenticate(user.Logon_ID, frmShell.companyDBName))
                return "This computer's licence could not be confirmed, so NORNEREN cannot open.";

            // Set only after both checks pass.
            loggedInUser = user;
            return "";
        }

        private async void btnLogin_Click(object sender, EventArgs e)
        {
            // Disabled while the await runs so a second click cannot start an overlapping login.
            // The finally block re-enables it on every path.
            btnLogin.Enabled = false;
            try
            {
                // This index counts only shown companies. It is stored on every click and written
                // to disk only by the Save that follows a passed user check.
                Settings.Default.Last_Company_Used = cmbCompanies.SelectedIndex;
                // No selection passes null, which logInAs turns into the prompt to choose a
                // company.
                string refusal = await logInAs(cmbCompanies.SelectedIndex < 0 ? null : shownCompanies[cmbCompanies.SelectedIndex], txtUsername.Text, txtPassword.Text);
                if (refusal != "")
                {
                    MessageBox.Show(refusal, "Log in", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Only the password is cleared, so the user can retype it without re-entering
                    // the other fields.
                    txtPassword.Text = "";
                    return;
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            finally
            {
                btnLogin.Enabled = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
