using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Database_Objects;

namespace NORNEREN.frmDirectory {
    public partial class frmImportContactsFromCSV : Form {
        public frmImportContactsFromCSV() {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e) {
            // A path is only copied into the box when the dialog is confirmed. The box can also be
            // typed into directly, which is how a Paradox folder path is given.
            if (openFileDialog1.ShowDialog() == DialogResult.OK && openFileDialog1.FileName != null) {
                txtFilename.Text = openFileDialog1.FileName;
            }
        }

        private void btnImport_Click(object sender, EventArgs e) {
            // Starting point of the process
            if (txtFilename.Text != "") {
                if (File.Exists(txtFilename.Text)) {
                    // If the file ends with Contacts.txt do the following.
                    if (txtFilename.Text.EndsWith("Contacts.txt")) {
                        importContacts();
                    } else if (txtFilename.Text.EndsWith("Contacts.csv")) {
                        importContacts();
                    } else if (txtFilename.Text.EndsWith("Birthdays.txt")) {
                        importBirthdays();
                    } else if (txtFilename.Text.EndsWith("Communications.txt")) {
                        importComms();
                    } else {
                        // Only four file types are currently accepted
                        MessageBox.Show("Please make sure the filenames end with the following depending on file type: " + Environment.NewLine + Environment.NewLine + "For Contacts: Contacts.txt/Contacts.csv" + Environment.NewLine + "For Birthdays: Birthdays.txt" + Environment.NewLine + "For Communications: Communications.txt" + Environment.NewLine + Environment.NewLine + "Only the end of the filename needs to be like this, for example 'myWorkContacts.txt' or 'businessContacts.txt'.");
                    }
                } else {
                    MessageBox.Show("File does not exist.");
                }
            } else {
                MessageBox.Show("No file selected.");
            }
        }

        /// <summary>
        /// Imports contacts from a txt file
        /// </summary>
        private void importContacts() {
            // The button text shows that work is in progress. The import runs on the UI thread, so
            // the window does not respond until the import returns, and the text is put back after
            // the result message closes.
            btnImport.Text = "Wait..";
            int count_contacts = 0;
            int count_contacts_duplicates = 0;

            System.Data.DataTable myFile = new System.Data.DataTable();
            // Get the files contents and put in DataTable
            GetDataTableFromCsv(txtFilename.Text, true, myFile);
            // iterateds all rows in the DataTable
            foreach (System.Data.DataRow row in myFile.Rows) {
                // If the row in the DataTable does not have "B" in the type column (meaing is it B for business)
                if (row["Type"].ToString() != "B") {
                    // Check to see if the email address already exists within our Contacts table
                    object count = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblContacts WHERE Email_Address_Private='" + row["Email"].ToString().Replace("'", "''") + "'");
                    // If the email address is blank or no match is found for it we can add
                    if (row["Email"].ToString().Trim() == "" || (count != null && Convert.ToInt32(count) == 0)) {
                        // Variable for the new contact
                        tblContacts newContact = new tblContacts();
                            // Sage_Account_Ref is the key that the birthday and communication
                            // imports match on later.
                            newContact.Sage_Account_Ref = row["Reference"].ToString();
                            newContact.Address_1 = row["Address1"].ToString();
                            newContact.Address_2 = row["Address2"].ToString();
                            newContact.Address_3 = row["Address3"].ToString();
                            newContact.Town = row["Town/City"].ToString();
                            newContact.County = row["County"].ToString();
                            newContact.Postcode = row["Post Code"].ToString();
                            newContact.Title = row["Title"].ToString();
                            newContact.Initials = row["Initials"].ToString();
                            newContact.Fornames = row["Forenames"].ToString();
                            newContact.Surname = row["Surname"].ToString();
                            // Check if custom date is a valid datetime value
                            DateTime Custom_Date;
                            Custom_Date = new DateTime();
                            // TryParse uses the current culture's date format. An unparseable or
                            // empty date leaves Custom_Date at its default instead of failing the
                            // row.
                            if (DateTime.TryParse(row["Date"].ToString(), out Custom_Date)) {
                                newContact.Custom_Date = Custom_Date;
                            }
                            newContact.Category_1 = row["Category 1"].ToString();
                            newContact.Category_2 = row["Category 2"].ToString();
                            newContact.Email_Address_Private = row["Email"].ToString();
                            newContact.Notes = row["Notes"].ToString();
                            // Need to create a bool value for the Export To Outlook field before it is placed in the newContact variable
                            Boolean Export_To_Outlook = false;
                            // Boolean.TryParse accepts only "True" or "False", in any case. Values
                            // such as "Yes" or "1" leave the flag false.
                            Boolean.TryParse(row["Export To Outlook"].ToString(), out Export_To_Outlook);
                    // Export To Outlook
                    newContact.Export_To_Outlook = Export_To_Outlook;
                    // Save to DB
                    newContact.Save();
                    // Up contacts counter
                    count_contacts++;
                    } else {
                    // If email address does exist up contacts duplicates counter
                        count_contacts_duplicates++;
                    }

                } else {
                    // Variable for new company record
                    tblCompanies Company = new tblCompanies {
                        Sage_Account_Ref = row["Reference"].ToString(),
                        Company_Name = row["Reference"].ToString(),
                        Full_Name = row["Reference"].ToString(),
                        Address_1 = row["Address1"].ToString(),
                        Address_2 = row["Address2"].ToString(),
                        Address_3 = row["Address3"].ToString(),
                        Town = row["Town/City"].ToString(),
                        County = row["County"].ToString(),
                        Postcode = row["Post Code"].ToString()};
                    Company.Save();
                    // Up contact counter
                    count_contacts++;
                }
            }
            // Show message indicating result
            MessageBox.Show(count_contacts.ToString() + " company/contact records imported out of " + myFile.Rows.Count.ToString() + " " + count_contacts_duplicates.ToString() + " duplicates not imported!");
            // Put import button back to normal
            btnImport.Text = "Import";
        }

        /// <summary>
        /// Import Birthdays from a text file
        /// </summary>
        private void importBirthdays() {
            // Change button text
            btnImport.Text = "Wait..";
            // Start counters
            int count_contacts = 0;
            System.Data.DataTable myFile = new System.Data.DataTable();
            // Put txt file contents into DataTable
            GetDataTableFromCsv(txtFilename.Text, true, myFile);
            // Declare new XPO contact collection
            XPCollection<tblContacts> tblContact = new XPCollection<tblContacts>();

            // Iterate all rows in DataTable
            foreach (System.Data.DataRow row in myFile.Rows) {

                // Single quotes are doubled so a reference such as O'Neil becomes O''Neil and
                // stays inside the criteria literal.
                tblContact.CriteriaString = "Sage_Account_Ref = '" + row["Reference"].ToString().Replace("'", "''") + "'";
                tblContact.Load();
                // If the tblContact XPO collection count is 1 (As there should only be one match for the Sage Account Reference.
                 if (tblContact.Count == 1){
                        // Check if DOB is a valid datetimne value
                        DateTime DOB;
                        DOB = new DateTime();
                        // An unparseable birth date leaves the existing DOB unchanged, but
                        // Category_1 is still overwritten and the row is counted.
                        if (DateTime.TryParse(row["Date of Birth"].ToString(), out DOB)) {
                            tblContact[0].DOB = DOB;
                        }
                        tblContact[0].Category_1 = row["Group Label"].ToString();
                        tblContact[0].Save();
                        // Up counter
                        count_contacts++;
                }
            }
            // Message indicating result
            MessageBox.Show(count_contacts.ToString() + " Birthday records imported  out of " + myFile.Rows.Count.ToString());
            // Put the import button text back to normal
            btnImport.Text = "Import";
        }

        /// <summary>
        /// Import Communications from a text file
        /// </summary>
        private void importComms() {
            // Change button text
            btnImport.Text = "Wait..";
            // Start up counter
            int count_contacts = 0;
            // Create data table
            System.Data.DataTable myFile = new System.Data.DataTable();
            // Put text file contents into a datatable
            GetDataTableFromCsv(txtFilename.Text, true, myFile);
            // Declare XPO Collections to be populated
            XPCollection<tblContacts> tblContact = new XPCollection<tblContacts>();
            // The same collection is reused for every row. Setting CriteriaString and calling Load
            // again replaces its contents with the matches for the current reference.
            XPCollection<tblCompanies> tblCompany = new XPCollection<tblCompanies>();

            // Loops all rows in the DataTable
            foreach (System.Data.DataRow row in myFile.Rows) {
                tblContact.CriteriaString = "Sage_Account_Ref = '" + row["Reference"].ToString().Replace("'", "''") + "'";
                tblContact.Load();
                // If the tblContact XPO collection count is 1 (As there should only be one match for the Sage Account Reference.
                if (tblContact.Count == 1){
                    // Perform logic on the "Mapping" column and place the detail into the accociated field.
                        switch (row["Mapping"].ToString()) {
                            case "E-mail":
                                tblContact[0].Email_Address_Private = row["Details"].ToString();
                                break;
                            case "E-mail 2":
                                tblContact[0].Email_Address_Work = row["Details"].ToString();
                                break;
                            case "Business Tel":
                                tblContact[0].Tel_Number_Work = row["Details"].ToString();
                                break;
                            case "Home Tel":
                                tblContact[0].Tel_Number_Home = row["Details"].ToString();
                                break;
                            case "Mobile":
                                tblContact[0].Tel_Number_Mobile = row["Details"].ToString();
                        break;
                            case "Work Tel":
                                tblContact[0].Tel_Number_Work = row["Details"].ToString();
                                break;
                            default:
                        // If no match place in notes with some extra text.
                                tblContact[0].Notes = row["Mapping"].ToString() + ": " + row["Details"].ToString() + Environment.NewLine + tblContact[0].Notes;
                                break;
                        }
                    // Save and update counter
                    tblContact[0].Save();
                        count_contacts++;
                }
            }
            // Get company records
            foreach (System.Data.DataRow row in myFile.Rows) {
                tblCompany.CriteriaString = "Sage_Account_Ref = '" + row["Reference"].ToString().Replace("'", "''") + "'";
                tblCompany.Load();
                if (tblCompany.Count == 1){
                        switch (row["Mapping"].ToString()) {
                            case "E-mail":
                                tblCompany[0].Main_Email_Address = row["Details"].ToString();
                                break;
                            case "E-mail 2":
                                tblCompany[0].Alt_Email_Address = row["Details"].ToString();
                                break;
                            case "Business Tel":
                                tblCompany[0].Main_Telephone_No = row["Details"].ToString();
                                break;
                            case "Work Tel":
                                tblCompany[0].Alt_Telephone_No = row["Details"].ToString();
                                break;
                // Companies have no home or mobile fields, so those mappings fall through to Notes
                // here.
                default:
                                tblCompany[0].Notes = row["Mapping"].ToString() + ": " + row["Details"].ToString() + Environment.NewLine + tblCompany[0].Notes;
                                break;
                    }
                        tblCompany[0].Save();
                        count_contacts++;
                }

            }
            MessageBox.Show(count_contacts.ToString() + " Communication records imported out of " + myFile.Rows.Count.ToString());
            btnImport.Text = "Import";
        }

        /// <summary>
        /// Extracts data from the text files into a DataTable
        /// </summary>
        /// <param name="path">Path to the file</param>
        /// <param name="isFirstRowHeader">true if the file has headers</param>
        /// <param name="dt">The destination DataTable to fill</param>
        private void GetDataTableFromCsv(string path, bool isFirstRowHeader, System.Data.DataTable dt) {
            string header = isFirstRowHeader ? "Yes" : "No";
            // Data Source must be the folder only. The file name is given separately as the table
            // in the SELECT.
            string pathOnly = Path.GetDirectoryName(path);
            string fileName = Path.GetFileName(path);
            // The file name goes in brackets because it contains a dot and may contain spaces, and
            // Jet reads it as a table name.
            string sql = @"SELECT * FROM [" + fileName + "]";

            // The Jet text driver treats the folder as the database and the file as a table.
            // HDR=Yes makes the first line the column names, so every row["..."] key used by the
            // import methods must match the file's header text exactly, or that lookup throws.
            using (OleDbConnection connection = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pathOnly + ";Extended Properties=\"Text;HDR=" + header + "\""))
            using (OleDbCommand command = new OleDbCommand(sql, connection))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(command)) {
                adapter.Fill(dt);
            }
        }

        /// <summary>
        /// Imports from the Paradox Database
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            // Declare three data tables for the three tables in the database.
            System.Data.DataTable myFile = new System.Data.DataTable();
            // Each table is filled independently, so if one fails the others still import.
            fillDataTable(myFile, "SELECT * FROM Contacts");
            System.Data.DataTable myFile1 = new System.Data.DataTable();
            fillDataTable(myFile1, "SELECT * FROM Birthdays");
            System.Data.DataTable myFile2 = new System.Data.DataTable();
            fillDataTable(myFile2, "SELECT * FROM Communications");

            // Contacts are imported before birthdays and communications because those two look up
            // contacts by Sage_Account_Ref and would find nothing otherwise.
            importContactsPDX(myFile);
            importBirthdaysPDX(myFile1);
            importCommsPDX(myFile2);
        }

        /// <summary>
        /// Every row creates a new contact, with no duplicate check on e-mail or reference. Running
        /// the Paradox import twice doubles the records, and later reference lookups then match
        /// more than one contact and skip those rows.
        /// </summary>
        private void importContactsPDX(System.Data.DataTable dt) {
            // Start counter
            int count_contacts = 0;
            // Loop through all DataRows
            foreach (System.Data.DataRow row in dt.Rows) {
                // Create a new contact
                    tblContacts newContact = new tblContacts();
                    newContact.Sage_Account_Ref = row["Reference"].ToString();
                    newContact.Address_1 = row["Address1"].ToString();
                    newContact.Address_2 = row["Address2"].ToString();
                    newContact.Address_3 = row["Address3"].ToString();
                    newContact.Town = row["Town/City"].ToString();
                    newContact.County = row["County"].ToString();
                    newContact.Postcode = row["Post Code"].ToString();
                    newContact.Title = row["Title"].ToString();
                    newContact.Initials = row["Initials"].ToString();
                    newContact.Fornames = row["Forenames"].ToString();
                    newContact.Surname = row["Surname"].ToString();
                    newContact.Notes = row["Notes"].ToString();
                    Boolean Export_To_Outlook = false;
                    Boolean.TryParse(row["Export To Outlook"].ToString(), out Export_To_Outlook);
                newContact.Export_To_Outlook = Export_To_Outlook;
                // Business rows become contacts rather than companies. The reference overwrites
                // the Surname set above and also fills Position.
                if (row["Type"].ToString() == "B") {
                    // If this is a business record
                    newContact.Category_2 = "Business";
                    newContact.Position = row["Reference"].ToString();
                    newContact.Surname = row["Reference"].ToString();
                } else {
                    // Individual
                    newContact.Category_2 = "Individual";
                }
                // Save contact
                newContact.Save();
                count_contacts++;
            }
            MessageBox.Show(count_contacts.ToString() + " company/contact records imported out of " + dt.Rows.Count.ToString());
        }

        private void importBirthdaysPDX(System.Data.DataTable dt) {
            // Start counter
            int count_contacts = 0;
            // Decalre new XPO collection
            XPCollection<tblContacts> tblContact = new XPCollection<tblContacts>();
            // Loop all rows in the datatable
            foreach (System.Data.DataRow row in dt.Rows) {
                // Only map to this Sage account reference.
                tblContact.CriteriaString = "Sage_Account_Ref = '" + row["Reference"].ToString().Replace("'", "''") + "'";
                tblContact.Load();
                // If the tblContact XPO collection count is 1 (As there should only be one match for the Sage Account Reference.
                if (tblContact.Count == 1){
                    DateTime DOB;
                    DOB = new DateTime();
                    if (DateTime.TryParse(row["Date of Birth"].ToString(), out DOB)) {
                        tblContact[0].DOB = DOB;
                    }
                    // Group Label replaces Category_1 whatever it held before.
                    tblContact[0].Category_1 = row["Group Label"].ToString();
                    // Save
                    tblContact[0].Save();
                    count_contacts++;
                }
            }
            MessageBox.Show(count_contacts.ToString() + " Birthday records imported  out of " + dt.Rows.Count.ToString());
        }

        private void importCommsPDX(System.Data.DataTable dt) {
            // start counter
            int count_contacts = 0;
            // Declare new XPO Collection
            XPCollection<tblContacts> tblContact = new XPCollection<tblContacts>();
            // Loop through all DataTable rows
            foreach (System.Data.DataRow row in dt.Rows) {
                // Only map to this Sage account reference.
                tblContact.CriteriaString = "Sage_Account_Ref = '" + row["Reference"].ToString().Replace("'", "''") + "'";
                tblContact.Load();
                // If the tblContact XPO collection count is 1 (As there should only be one match for the Sage Account Reference.
                if (tblContact.Count == 1){
                    // Perform logic on the "Mapping" column and place the detail into the accociated field.
                        switch (row["Mapping"].ToString()) {
                            case "E-mail":
                                tblContact[0].Email_Address_Private = row["Details"].ToString();
                                break;
                            case "E-mail 2":
                                tblContact[0].Email_Address_Work = row["Details"].ToString();
                                break;
                            case "Business Tel":
                                tblContact[0].Tel_Number_Work = row["Details"].ToString();
                                break;
                            case "Home Tel":
                                tblContact[0].Tel_Number_Home = row["Details"].ToString();
                                break;
                            case "Mobile":
                                tblContact[0].Tel_Number_Mobile = row["Details"].ToString();
                                break;
                            case "Work Tel":
                                tblContact[0].Tel_Number_Work = row["Details"].ToString();
                                break;
                            default:
                            // No match place in notes
                                tblContact[0].Notes = row["Mapping"].ToString() + ": " + row["Details"].ToString() + Environment.NewLine + tblContact[0].Notes;
                                break;
                        }
                        // Each matched row is saved on its own, so rows saved before an exception
                        // stay saved.
                        tblContact[0].Save();
                        count_contacts++;
                }
            }
            MessageBox.Show(count_contacts.ToString() + " Communication records imported out of " + dt.Rows.Count.ToString());
        }


        /// <summary>
        /// Fills tables from the PDX database
        /// </summary>
        /// <param name="dt">Data Table to Fill</param>
        /// <param name="SQL">SQL given</param>
        private void fillDataTable(System.Data.DataTable dt, string SQL) {
            // The using block below disposes this connection even when Fill throws, so the
            // explicit Close is only reached on success.
            OleDbConnection myConnection = new OleDbConnection();
            StringBuilder connectionProperties = new StringBuilder("");

            connectionProperties.Append("Provider=Microsoft.Jet.OLEDB.4.0;");
            connectionProperties.Append("Extended Properties=Paradox 5.x;");
            // For the Paradox import the text box holds a database folder, not a file. A trailing
            // backslash is added so Jet reads it as a directory, and each Paradox table is then a
            // file in that folder.
            connectionProperties.Append("Data Source=" + txtFilename.Text + "\\;");
            myConnection.ConnectionString = connectionProperties.ToString();
            using (myConnection) {
                try {
                    myConnection.Open();

                    using (OleDbDataAdapter myCommand = new OleDbDataAdapter(SQL, myConnection)) {
                        myCommand.Fill(dt);
                    }
                    myConnection.Close();
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
            }
        }
    }
}
