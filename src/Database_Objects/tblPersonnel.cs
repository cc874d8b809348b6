// Persistent class of table tblPersonnel (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Holds one person's record, keyed by a generated Personnel_ID, which classes such as
    /// tblEmails and tblEvents refer to through their tblPersonnel reference properties. As an
    /// XPLiteObject it has no optimistic locking, so two sessions saving the same person do not
    /// detect each other's changes.
    /// </summary>
    public class tblPersonnel : XPLiteObject
    {
        public tblPersonnel() : base()
        {
        }

        /// <summary>
        /// Use this overload when the person will be assigned to reference properties of other
        /// objects, because XPO requires both objects to share one session.
        /// </summary>
        public tblPersonnel(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Personnel_ID { get; set; }

        public string Address_1 { get; set; }

        public string Address_2 { get; set; }

        public string Address_3 { get; set; }

        public bool Admin_Accounts { get; set; }

        /// <summary>
        /// Allowable_Early_Clock_Minutes and Rounded_Clocking_Interval are doubles, and no range is
        /// checked here.
        /// </summary>
        public double Allowable_Early_Clock_Minutes { get; set; }

        public bool Assumed_Clockings { get; set; }

        public bool Back_Fill_SFDC { get; set; }

        public string Bank_Account_Name { get; set; }

        public string Bank_Account_No { get; set; }

        public string Bank_Account_Sort_Code { get; set; }

        public string Bank_Address_1 { get; set; }

        public string Bank_Address_2 { get; set; }

        public string Bank_Address_3 { get; set; }

        public string Bank_Country { get; set; }

        public string Bank_County { get; set; }

        public string Bank_Name { get; set; }

        public string Bank_Postcode { get; set; }

        public string Bank_Telephone { get; set; }

        public string Bank_Town { get; set; }

        public bool Buying { get; set; }

        /// <summary>
        /// Clock_No is a plain int, independent of Personnel_ID and 0 when unset; nothing here
        /// keeps it unique.
        /// </summary>
        public int Clock_No { get; set; }

        public string Country { get; set; }

        public string County { get; set; }

        /// <summary>
        /// Created_By and Modified_By are ints, not tblPersonnel references, so XPO loads no object
        /// through them.
        /// </summary>
        public int Created_By { get; set; }

        public DateTime Created_On { get; set; }

        public string Current_Clocking_Code { get; set; }

        public int Default_Non_Productive_Code { get; set; }

        public string Department { get; set; }

        public string Direct_Fax_No { get; set; }

        public bool Director { get; set; }

        /// <summary>
        /// Director_Appointed_On is nullable, so an unset value is stored as null, while
        /// non-nullable dates such as DOB read as DateTime.MinValue when unset.
        /// </summary>
        public DateTime? Director_Appointed_On { get; set; }

        public string Director_NI_Method { get; set; }

        public DateTime DOB { get; set; }

        public bool Driver { get; set; }

        public string Driving_Licence_No { get; set; }

        public DateTime Driving_Licence_Start_Date { get; set; }

        public string Driving_Licence_Type { get; set; }

        public string Email_Private { get; set; }

        public string Email_Work { get; set; }

        /// <summary>
        /// EmailSignature has unlimited size, unlike most strings here, which keep XPO's default
        /// 100-character mapping.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string EmailSignature { get; set; }

        public bool Estimating { get; set; }

        public bool Export_To_Outlook { get; set; }

        public bool Flexible_Hours { get; set; }

        public DateTime? Flexible_Hours_From { get; set; }

        public string Forenames { get; set; }

        public bool Goods_In { get; set; }

        /// <summary>
        /// The nullable bools have three states, and null is distinct from false, so callers
        /// reading them must choose a value for null.
        /// </summary>
        public bool? Holiday_Enhancement { get; set; }

        public bool? Holiday_Paid { get; set; }

        public string Home_Tel_No { get; set; }

        /// <summary>
        /// The hourly rates are strings, so any calculation needs the caller to parse them, and a
        /// value that does not parse is not rejected here.
        /// </summary>
        public string Hourly_Charge_Out_Rate { get; set; }

        public string Hourly_Cost_Rate { get; set; }

        public string Hourly_Pay_Rate { get; set; }

        public string Initials { get; set; }

        public bool Inspecting { get; set; }

        public bool Joined_Pension_Scheme { get; set; }

        /// <summary>
        /// Leaver and Leaving_Date are stored apart. Setting Leaver does not fill Leaving_Date,
        /// which stays DateTime.MinValue until it is set.
        /// </summary>
        public bool Leaver { get; set; }

        public DateTime Leaving_Date { get; set; }

        public int Lock_Timeout { get; set; }

        public string Logon_ID { get; set; }

        public string Logon_Name { get; set; }

        public string Logon_Password { get; set; }

        public bool Manual_Timesheet { get; set; }

        public string Marital_Status { get; set; }

        public string Mobile_Tel_No { get; set; }

        public int Modified_By { get; set; }

        public DateTime Modified_On { get; set; }

        public string NI_Category { get; set; }

        public string NI_No { get; set; }

        public string NOKName { get; set; }

        public string NOKRelationship { get; set; }

        public string NOKTelephone { get; set; }

        public bool Non_Personnel_Account { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public bool Out_Worker { get; set; }

        /// <summary>
        /// The P45 and pension amounts are nullable doubles, so null marks a missing figure
        /// separately from 0.
        /// </summary>
        public double? P45_Previous_Pay { get; set; }

        public double? P45_Previous_Tax { get; set; }

        public bool Paid_Sickness { get; set; }

        public double? Pension_Additional_Amount { get; set; }

        public string Pension_Contribution_Method { get; set; }

        public double? Pension_Employee_Amount { get; set; }

        public double? Pension_Employee_Percent { get; set; }

        public double? Pension_Employer_Percent { get; set; }

        public string Pension_Status { get; set; }

        public DateTime? Pension_Status_From { get; set; }

        public string Personnel_Role { get; set; }

        public string Payroll_Freq { get; set; }

        public int Personnel_Security_Level { get; set; }

        /// <summary>
        /// Photograph and SignaturePhoto are raw byte arrays, and the class does not check their
        /// format or size.
        /// </summary>
        public byte[] Photograph { get; set; }

        public string Postcode { get; set; }

        public bool Postgraduate_Loan { get; set; }

        public bool Potential_Employee { get; set; }

        public bool Production { get; set; }

        public bool Quality { get; set; }

        public string Reason_For_Leaving { get; set; }

        public double Rounded_Clocking_Interval { get; set; }

        public string Sage_ID { get; set; }

        public bool Sales_Rep { get; set; }

        public string Salutation { get; set; }

        public bool Sending { get; set; }

        public string Sex { get; set; }

        public bool SFDC { get; set; }

        public byte[] SignaturePhoto { get; set; }

        public string Starter_Declaration { get; set; }

        public DateTime Starting_Date_P { get; set; }

        public DateTime Starting_Date_T { get; set; }

        public string Student_Loan_Plan { get; set; }

        public string Surname { get; set; }

        public bool TA { get; set; }

        public string Tax_Basis { get; set; }

        public string Tax_Code { get; set; }

        public bool Team_Leader { get; set; }

        /// <summary>
        /// Team_Leader_ID is a plain int that is not tied to the Team_Leader flag, and XPO loads no
        /// person through it.
        /// </summary>
        public int Team_Leader_ID { get; set; }

        public string Title { get; set; }

        public string Town_City { get; set; }

        /// <summary>
        /// Use_Usual_Work_Centre and Usual_Work_Centre are separate: the flag neither clears nor
        /// requires the text.
        /// </summary>
        public bool Use_Usual_Work_Centre { get; set; }

        public string Usual_Work_Centre { get; set; }

        public string Webmail_URL { get; set; }

        public string Work_Tel_No { get; set; }
    }
}
