/*
 * Shows a read-only grid of payroll settings for current staff. The constructor builds a typed
 * table whose column names match the grid columns' FieldName values and binds it once. On Load,
 * and again after each return from the personnel dialog, loadRecords clears and refills that same
 * table from tblPersonnel. The copy helpers write a value only when it is present and converts, so
 * anything else shows as a blank cell.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;

namespace NORNEREN.frmReporting
{
    public partial class frmPayrollDetails : Form
    {
        /// <summary>
        /// Kept for the form's lifetime: reloads clear and refill this table rather than replacing
        /// it, so the grid binding set in the constructor stays valid.
        /// </summary>
        private readonly DataTable dtRecords = new DataTable();

        public frmPayrollDetails()
        {
            InitializeComponent();

            // Names must match the grid columns' FieldName values, or those columns show nothing;
            // the types decide how values sort and format.
            dtRecords.Columns.Add("Personnel_ID", typeof(int));
            dtRecords.Columns.Add("Clock_No", typeof(int));
            dtRecords.Columns.Add("Personnel_Name", typeof(string));
            dtRecords.Columns.Add("Tax_Code", typeof(string));
            dtRecords.Columns.Add("Tax_Basis", typeof(string));
            dtRecords.Columns.Add("NI_Category", typeof(string));
            dtRecords.Columns.Add("NI_No", typeof(string));
            dtRecords.Columns.Add("Starter_Declaration", typeof(string));
            dtRecords.Columns.Add("Director_NI_Method", typeof(string));
            dtRecords.Columns.Add("Student_Loan_Plan", typeof(string));
            dtRecords.Columns.Add("Pension_Status", typeof(string));
            dtRecords.Columns.Add("Pension_Status_From", typeof(DateTime));
            dtRecords.Columns.Add("Pension_Contribution_Method", typeof(string));
            dtRecords.Columns.Add("Pension_Employee_Percent", typeof(double));
            dtRecords.Columns.Add("Pension_Employee_Amount", typeof(double));
            dtRecords.Columns.Add("Pension_Employer_Percent", typeof(double));
            dtRecords.Columns.Add("Pension_Additional_Amount", typeof(double));
            dtRecords.Columns.Add("Holiday_Paid", typeof(bool));
            dtRecords.Columns.Add("Holiday_Enhancement", typeof(bool));
            dtRecords.Columns.Add("Flexible_Hours", typeof(bool));
            dtRecords.Columns.Add("Flexible_Hours_From", typeof(DateTime));
            dtRecords.Columns.Add("Hourly_Cost_Rate", typeof(double));

            // Bound after the schema exists, so the grid sees every column before any rows arrive.
            gridControl1.DataSource = dtRecords;
        }

        private void frmPayrollDetails_Load(object sender, EventArgs e)
        {
            loadRecords();
        }

        private void loadRecords()
        {
            // Clearing first means a reload replaces the list instead of appending duplicates.
            dtRecords.Rows.Clear();

            DataTable dtPersonnel = new DataTable();
            // Keeps only people with a non-empty clock number, a start date, and Leaver not equal
            // to 1; under SQL comparison rules a NULL Leaver also fails that test and drops the
            // row.
            Common.fillDataTable(dtPersonnel,
                "SELECT Personnel_ID, Clock_No, Tax_Code, Tax_Basis, NI_Category, NI_No, " +
                "Starter_Declaration, Director_NI_Method, Student_Loan_Plan, Pension_Status, " +
                "Pension_Status_From, Pension_Contribution_Method, Pension_Employee_Percent, " +
                "Pension_Employee_Amount, Pension_Employer_Percent, Pension_Additional_Amount, " +
                "Holiday_Paid, Holiday_Enhancement, Flexible_Hours, Flexible_Hours_From, " +
                "Hourly_Cost_Rate " +
                "FROM tblPersonnel " +
                "WHERE Clock_No IS NOT NULL AND Clock_No <> '' AND Leaver <> 1" +
                " AND Starting_Date_P IS NOT NULL");

            foreach (DataRow person in dtPersonnel.Rows)
            {
                DataRow row = dtRecords.NewRow();
                row["Personnel_ID"] = person["Personnel_ID"];
                row["Clock_No"] = person["Clock_No"];
                // The unboxing cast needs Personnel_ID to come back as an int, and it throws
                // otherwise.
                row["Personnel_Name"] = Common.getFormattedPersonnelName(
                    (int)person["Personnel_ID"], false);

                copyText(row, person, "Tax_Code");
                copyText(row, person, "Tax_Basis");
                copyText(row, person, "NI_Category");
                copyText(row, person, "NI_No");
                copyText(row, person, "Starter_Declaration");
                copyText(row, person, "Director_NI_Method");
                copyText(row, person, "Student_Loan_Plan");
                copyText(row, person, "Pension_Status");
                copyDate(row, person, "Pension_Status_From");
                copyText(row, person, "Pension_Contribution_Method");
                copyNumber(row, person, "Pension_Employee_Percent");
                copyNumber(row, person, "Pension_Employee_Amount");
                copyNumber(row, person, "Pension_Employer_Percent");
                copyNumber(row, person, "Pension_Additional_Amount");
                copyTick(row, person, "Holiday_Paid");
                copyTick(row, person, "Holiday_Enhancement");
                copyTick(row, person, "Flexible_Hours");
                copyDate(row, person, "Flexible_Hours_From");
                copyNumber(row, person, "Hourly_Cost_Rate");

                dtRecords.Rows.Add(row);
            }

            // Clock_No is an int column, so this sorts numerically: 9 comes before 10, whereas
            // text sorting would put "10" first.
            dtRecords.DefaultView.Sort = "Clock_No ASC";
        }

        /// <summary>Copies a trimmed text column unless it is empty.</summary>
        private static void copyText(DataRow row, DataRow person, string column)
        {
            // Null and whitespace-only values both leave the cell DBNull, so the grid shows a
            // blank for either.
            if (person[column] == DBNull.Value) { return; }

            string value = person[column].ToString().Trim();
            if (value != "") { row[column] = value; }
        }

        /// <summary>Copies a date column when a date can be read from it.</summary>
        private static void copyDate(DataRow row, DataRow person, string column)
        {
            DateTime? date = TimesheetAnalysisWeek.RecordedDate(person[column]);
            // When no date is returned, the cell stays DBNull instead of holding a default date.
            if (date.HasValue) { row[column] = date.Value; }
        }

        /// <summary>Copies a numeric column when it parses as a number.</summary>
        private static void copyNumber(DataRow row, DataRow person, string column)
        {
            if (person[column] == DBNull.Value) { return; }

            double value;
            // Parses the value's string form with the current culture; text that does not parse
            // leaves the cell blank rather than zero.
            if (double.TryParse(person[column].ToString(), out value)) { row[column] = value; }
        }

        /// <summary>
        /// Copies a flag column only when its text reads as true or false.
        /// </summary>
        private static void copyTick(DataRow row, DataRow person, string column)
        {
            if (person[column] == DBNull.Value) { return; }

            bool value;
            // bool.TryParse accepts only "True"/"False" in any case, so a bit value read as bool
            // converts, but a stored "1" or "Y" leaves the cell blank.
            if (bool.TryParse(person[column].ToString(), out value)) { row[column] = value; }
        }

        /// <summary>
        /// Double-clicking a row opens that person's record and reloads the list afterwards.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // A negative handle is not a data row, so there is no person to open.
            if (gridView1.FocusedRowHandle < 0) { return; }

            DataRow row = gridView1.GetFocusedDataRow();
            if (row == null) { return; }

            frmDirectoryPersonnel form = new frmDirectoryPersonnel();
            // Read before the dialog opens, because loadRecords afterwards rebuilds every row.
            form.recordToLoad = Convert.ToInt32(row["Personnel_ID"]);
            form.ShowDialog();

            // ShowDialog blocks until the personnel form closes, so this reload picks up any edits
            // made there.
            loadRecords();
        }
    }
}
