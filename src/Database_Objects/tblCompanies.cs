// Persistent class of table tblCompanies (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblCompanies : XPLiteObject
    {
        public tblCompanies() : base()
        {
        }

        public tblCompanies(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Company_ID { get; set; }

        public string Abbreviation { get; set; }

        public bool Account_Active { get; set; }

        public string Accounts_ID { get; set; }

        public string Address_1 { get; set; }

        public string Address_2 { get; set; }

        public string Address_3 { get; set; }

        /// <summary>
        /// Contact links such as Advise_Note_Contact, C_of_C_Contact, Invoice_Contact and
        /// Main_Contact are ints, so an unset one holds 0 rather than null.
        /// </summary>
        public int Advise_Note_Contact { get; set; }

        /// <summary>
        /// Both email address fields use unlimited size, while the phone and fax strings keep XPO's
        /// default string length.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Alt_Email_Address { get; set; }

        public string Alt_Fax_No { get; set; }

        public string Alt_Telephone_No { get; set; }

        public string Approval_Confirmed_By { get; set; }

        public bool Approved { get; set; }

        public int Approved_By { get; set; }

        public bool C_of_A_Reqd_Mat { get; set; }

        public int C_of_C_Contact { get; set; }

        public bool C_of_C_Reqd_Mach_Proc { get; set; }

        public bool C_of_C_Reqd_Mat { get; set; }

        public bool C_of_C_Required { get; set; }

        public bool Ceased_Trading { get; set; }

        /// <summary>
        /// The logo bytes have no Delayed attribute, so loading any company object also reads the
        /// image.
        /// </summary>
        public byte[] Company_Logo { get; set; }

        public string Company_Name { get; set; }

        public bool Consolidate_Customer_POs { get; set; }

        public string Country { get; set; }

        public string County { get; set; }

        public int Created_By { get; set; }

        /// <summary>
        /// Created_On and Last_Modified_On are DateTime here, unlike the text Created_On in
        /// tblAddresses and tblContacts.
        /// </summary>
        public DateTime Created_On { get; set; }

        public double Credit_Amount { get; set; }

        public string Currency { get; set; }

        public string Customer_Contact_Method { get; set; }

        /// <summary>
        /// Terms are split into an int length plus start and type strings, once for customers and
        /// again for suppliers. This class does not combine them into a due date.
        /// </summary>
        public int Customer_Terms_Length { get; set; }

        public string Customer_Terms_Start { get; set; }

        public string Customer_Terms_Type { get; set; }

        /// <summary>
        /// Dates such as Date_Approved and Date_Ceased_Trading are DateTime value types, so an
        /// unset one holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Date_Account_Active { get; set; }

        public DateTime Date_Approved { get; set; }

        public DateTime Date_Ceased_Trading { get; set; }

        public DateTime Date_ISO_Approved { get; set; }

        public DateTime Date_Preferred { get; set; }

        public string Default_Nominal_Purchase_ID { get; set; }

        public string Default_Nominal_Sales_ID { get; set; }

        public int Default_Vat_Code { get; set; }

        /// <summary>
        /// The delivery address fields mirror the main address set, and nothing here copies one to
        /// the other.
        /// </summary>
        public string Delivery_Address_1 { get; set; }

        public string Delivery_Address_2 { get; set; }

        public string Delivery_Address_3 { get; set; }

        public string Delivery_Country { get; set; }

        public string Delivery_County { get; set; }

        public string Delivery_Department { get; set; }

        public string Delivery_Full_Name { get; set; }

        public string Delivery_Postcode { get; set; }

        public string Delivery_Town { get; set; }

        public string Department { get; set; }

        public string EU_VAT_No { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string External_Quotation_Notes { get; set; }

        public bool External_Ref_Required { get; set; }

        public bool FAIR_Reqd { get; set; }

        public string Full_Name { get; set; }

        public string Industry { get; set; }

        public int Invoice_Contact { get; set; }

        public bool Is_Customer { get; set; }

        public bool Is_Supplier { get; set; }

        public bool ISO_Approval { get; set; }

        public bool ISO_Certificate_Stored { get; set; }

        public int Last_Modified_By { get; set; }

        public DateTime Last_Modified_On { get; set; }

        public int Main_Contact { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Main_Email_Address { get; set; }

        public string Main_Fax_No { get; set; }

        public string Main_Telephone_No { get; set; }

        public string No_Of_Employees { get; set; }

        /// <summary>
        /// Notes-type fields carry unlimited size. Shorter strings such as Company_Name keep XPO's
        /// default length of 100 characters, so longer values need a Size change.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Other_Requirements { get; set; }

        /// <summary>
        /// The Our_Usual_* ids are ints with no reference type, so the related record must be
        /// looked up separately by id.
        /// </summary>
        public int Our_Usual_Estimator_ID { get; set; }

        public int Our_Usual_Purchase_AC_Contact_ID { get; set; }

        public int Our_Usual_Sales_AC_Contact_ID { get; set; }

        public int Our_Usual_Sales_Rep_ID { get; set; }

        public string Payment_Account_Reference { get; set; }

        public string Payment_Bank_Account_Name { get; set; }

        public string Payment_Bank_Account_No { get; set; }

        public string Payment_Bank_Sort_Code { get; set; }

        public string Postcode { get; set; }

        /// <summary>
        /// The Prefered_*_Trans_Method fields are free strings, one per document kind, with no
        /// fixed set of allowed values in this class.
        /// </summary>
        public string Prefered_Quotes_Trans_Method { get; set; }

        public string Prefered_Remittance_Trans_Method { get; set; }

        public string Prefered_SI_Trans_Method { get; set; }

        public string Prefered_SO_Trans_Method { get; set; }

        public string Prefered_Statement_Trans_Method { get; set; }

        public bool Preferred_Supplier { get; set; }

        public bool QA_Requirements_Checked { get; set; }

        /// <summary>
        /// QA_Requirements_Checked_By is an int id while QA_Requirements_Checked_On is text.
        /// Setting QA_Requirements_Checked fills neither of them.
        /// </summary>
        public int QA_Requirements_Checked_By { get; set; }

        public string QA_Requirements_Checked_On { get; set; }

        public string Region { get; set; }

        public int Remittance_Recipient { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Route_Card_Notes { get; set; }

        public string Sage_Account_Ref { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Special_Requirements { get; set; }

        public int Standard_Delivery_Days { get; set; }

        public int Statement_Recipient { get; set; }

        public string Supplier_BACS_Reference { get; set; }

        /// <summary>
        /// Supplier_On_Trial and Preferred_Supplier are independent bools, so both can be true at
        /// once.
        /// </summary>
        public bool Supplier_On_Trial { get; set; }

        public string Supplier_Risk_Rating { get; set; }

        public int Supplier_Terms_Length { get; set; }

        public string Supplier_Terms_Start { get; set; }

        public string Supplier_Terms_Type { get; set; }

        public string Supplier_Type { get; set; }

        public bool Testing_Required { get; set; }

        public string Town { get; set; }

        public bool Use_External_Ref { get; set; }

        public int Usual_Buyer { get; set; }

        public int Usual_Seller { get; set; }

        public string Web_Password { get; set; }

        public string Web_Username { get; set; }

        public string Website { get; set; }
    }
}
