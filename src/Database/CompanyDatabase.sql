-- Schema of a NORNEREN company database: one table per persistent class in src/Database_Objects
-- (alias classes share their table) plus the tables and columns only raw SQL uses.

CREATE TABLE [dbo].[tblAccountingPeriods] (
    [Period_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Accounting_Year] nvarchar(255) NULL,
    [Period] int NULL,
    [Period_End] datetime NULL,
    [Period_Start] datetime NULL
)
GO

CREATE TABLE [dbo].[tblAccountingYears] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Accounting_Year] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblAddresses] (
    [Address_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Address_1] nvarchar(255) NULL,
    [Address_2] nvarchar(255) NULL,
    [Address_3] nvarchar(255) NULL,
    [CCP] nvarchar(255) NULL,
    [CCPID] int NULL,
    [Country] nvarchar(255) NULL,
    [County] nvarchar(255) NULL,
    [Created_By] nvarchar(255) NULL,
    [Created_On] nvarchar(255) NULL,
    [Department] nvarchar(255) NULL,
    [Full_Name] nvarchar(255) NULL,
    [Modified_By] nvarchar(255) NULL,
    [Modified_On] nvarchar(255) NULL,
    [Postcode] nvarchar(255) NULL,
    [Town] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblAnalysisCodes] (
    [Analysis_Code] nvarchar(255) NOT NULL PRIMARY KEY,
    [Category] nvarchar(255) NULL,
    [Description] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblAttachmentDescriptions] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Description] nvarchar(max) NULL,
    [Reference_Suffix] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblAttachments] (
    [Attachment_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Attached_By] int NULL,
    [Attachment_Description] nvarchar(max) NULL,
    [Attachment_Extension] nvarchar(255) NULL,
    [Attachment_File] varbinary(max) NULL,
    [Attachment_Filename] nvarchar(255) NULL,
    [Attachment_Reference] nvarchar(255) NULL,
    [Attachment_Size] int NULL,
    [Attachment_Type] nvarchar(255) NULL,
    [Date_Added] datetime NULL
)
GO

CREATE TABLE [dbo].[tblAuthorisationTransactions] (
    [Authorisation_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Authorised_Object] nvarchar(255) NULL,
    [Authorised_Object_ID] int NULL,
    [Transaction_By] nvarchar(255) NULL,
    [Transaction_Date] datetime NULL,
    [Transaction_Notes] nvarchar(max) NULL,
    [Transaction_Type] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblClockingPatterns] (
    [CP_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Assume_Clock_In_Time] datetime NULL,
    [Assume_Clock_Out_Time] bit NULL,
    [Assume_Clock_Out_Time_Minutes] int NULL,
    [Clock_In_Time] datetime NULL,
    [Clock_Out_Time] datetime NULL,
    [CP_Code] nvarchar(255) NULL,
    [Day] int NULL,
    [Description] nvarchar(max) NULL,
    [Disable_Clock_In_Rounding] bit NULL,
    [Disable_Clock_Out_Rounding] bit NULL,
    [Hrs] float NULL,
    [OT1_Hours_Limit] int NULL,
    [OT2_Hours_Limit] int NULL,
    [Start_Of_Day] bit NULL,
    [Total_Break_Minutes] int NULL,
    [Notes] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblComDocumentCategories] (
    [Category_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Category] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblComDocumentTemplates] (
    [Template_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Category_ID] int NULL,
    [Filename] nvarchar(255) NULL,
    [Identifier] nvarchar(255) NULL,
    [Template_Type] nvarchar(255) NULL,
    [Description] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblComDocuments] (
    [Document_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CCP] nvarchar(255) NULL,
    [CCP_ID] int NULL,
    [Created_By] int NULL,
    [Creator] nvarchar(255) NULL,
    [Filename] nvarchar(255) NULL,
    [Private] bit NULL,
    [Private_File] varbinary(max) NULL,
    [Recipient] nvarchar(255) NULL,
    [Template_ID] int NULL,
    [Date_Created] datetime NULL,
    [Description] nvarchar(max) NULL,
    [Reference] nvarchar(255) NULL,
    [Personnel_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblCompanies] (
    [Company_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Abbreviation] nvarchar(255) NULL,
    [Account_Active] bit NULL,
    [Accounts_ID] nvarchar(255) NULL,
    [Address_1] nvarchar(255) NULL,
    [Address_2] nvarchar(255) NULL,
    [Address_3] nvarchar(255) NULL,
    [Advise_Note_Contact] int NULL,
    [Alt_Email_Address] nvarchar(max) NULL,
    [Alt_Fax_No] nvarchar(255) NULL,
    [Alt_Telephone_No] nvarchar(255) NULL,
    [Approval_Confirmed_By] nvarchar(255) NULL,
    [Approved] bit NULL,
    [Approved_By] int NULL,
    [C_of_A_Reqd_Mat] bit NULL,
    [C_of_C_Contact] int NULL,
    [C_of_C_Reqd_Mach_Proc] bit NULL,
    [C_of_C_Reqd_Mat] bit NULL,
    [C_of_C_Required] bit NULL,
    [Ceased_Trading] bit NULL,
    [Company_Logo] varbinary(max) NULL,
    [Company_Name] nvarchar(255) NULL,
    [Consolidate_Customer_POs] bit NULL,
    [Country] nvarchar(255) NULL,
    [County] nvarchar(255) NULL,
    [Created_By] int NULL,
    [Created_On] datetime NULL,
    [Credit_Amount] float NULL,
    [Currency] nvarchar(255) NULL,
    [Customer_Contact_Method] nvarchar(255) NULL,
    [Customer_Terms_Length] int NULL,
    [Customer_Terms_Start] nvarchar(255) NULL,
    [Customer_Terms_Type] nvarchar(255) NULL,
    [Date_Account_Active] datetime NULL,
    [Date_Approved] datetime NULL,
    [Date_Ceased_Trading] datetime NULL,
    [Date_ISO_Approved] datetime NULL,
    [Date_Preferred] datetime NULL,
    [Default_Nominal_Purchase_ID] nvarchar(255) NULL,
    [Default_Nominal_Sales_ID] nvarchar(255) NULL,
    [Default_Vat_Code] int NULL,
    [Delivery_Address_1] nvarchar(255) NULL,
    [Delivery_Address_2] nvarchar(255) NULL,
    [Delivery_Address_3] nvarchar(255) NULL,
    [Delivery_Country] nvarchar(255) NULL,
    [Delivery_County] nvarchar(255) NULL,
    [Delivery_Department] nvarchar(255) NULL,
    [Delivery_Full_Name] nvarchar(255) NULL,
    [Delivery_Postcode] nvarchar(255) NULL,
    [Delivery_Town] nvarchar(255) NULL,
    [Department] nvarchar(255) NULL,
    [EU_VAT_No] nvarchar(255) NULL,
    [External_Quotation_Notes] nvarchar(max) NULL,
    [External_Ref_Required] bit NULL,
    [FAIR_Reqd] bit NULL,
    [Full_Name] nvarchar(255) NULL,
    [Industry] nvarchar(255) NULL,
    [Invoice_Contact] int NULL,
    [Is_Customer] bit NULL,
    [Is_Supplier] bit NULL,
    [ISO_Approval] bit NULL,
    [ISO_Certificate_Stored] bit NULL,
    [Last_Modified_By] int NULL,
    [Last_Modified_On] datetime NULL,
    [Main_Contact] int NULL,
    [Main_Email_Address] nvarchar(max) NULL,
    [Main_Fax_No] nvarchar(255) NULL,
    [Main_Telephone_No] nvarchar(255) NULL,
    [No_Of_Employees] nvarchar(255) NULL,
    [Notes] nvarchar(max) NULL,
    [Other_Requirements] nvarchar(max) NULL,
    [Our_Usual_Estimator_ID] int NULL,
    [Our_Usual_Purchase_AC_Contact_ID] int NULL,
    [Our_Usual_Sales_AC_Contact_ID] int NULL,
    [Our_Usual_Sales_Rep_ID] int NULL,
    [Payment_Account_Reference] nvarchar(255) NULL,
    [Payment_Bank_Account_Name] nvarchar(255) NULL,
    [Payment_Bank_Account_No] nvarchar(255) NULL,
    [Payment_Bank_Sort_Code] nvarchar(255) NULL,
    [Postcode] nvarchar(255) NULL,
    [Prefered_Quotes_Trans_Method] nvarchar(255) NULL,
    [Prefered_Remittance_Trans_Method] nvarchar(255) NULL,
    [Prefered_SI_Trans_Method] nvarchar(255) NULL,
    [Prefered_SO_Trans_Method] nvarchar(255) NULL,
    [Prefered_Statement_Trans_Method] nvarchar(255) NULL,
    [Preferred_Supplier] bit NULL,
    [QA_Requirements_Checked] bit NULL,
    [QA_Requirements_Checked_By] int NULL,
    [QA_Requirements_Checked_On] nvarchar(255) NULL,
    [Region] nvarchar(255) NULL,
    [Remittance_Recipient] int NULL,
    [Route_Card_Notes] nvarchar(max) NULL,
    [Sage_Account_Ref] nvarchar(255) NULL,
    [Special_Requirements] nvarchar(max) NULL,
    [Standard_Delivery_Days] int NULL,
    [Statement_Recipient] int NULL,
    [Supplier_BACS_Reference] nvarchar(255) NULL,
    [Supplier_On_Trial] bit NULL,
    [Supplier_Risk_Rating] nvarchar(255) NULL,
    [Supplier_Terms_Length] int NULL,
    [Supplier_Terms_Start] nvarchar(255) NULL,
    [Supplier_Terms_Type] nvarchar(255) NULL,
    [Supplier_Type] nvarchar(255) NULL,
    [Testing_Required] bit NULL,
    [Town] nvarchar(255) NULL,
    [Use_External_Ref] bit NULL,
    [Usual_Buyer] int NULL,
    [Usual_Seller] int NULL,
    [Web_Password] nvarchar(255) NULL,
    [Web_Username] nvarchar(255) NULL,
    [Website] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblCompanies_AccountsContacts] (
    [Company_ID] int NOT NULL,
    [Contact_ID] int NOT NULL,
    PRIMARY KEY ([Company_ID], [Contact_ID])
)
GO

CREATE TABLE [dbo].[tblCompanies_Buyers] (
    [Company_ID] int NOT NULL,
    [Contact_ID] int NOT NULL,
    PRIMARY KEY ([Company_ID], [Contact_ID])
)
GO

CREATE TABLE [dbo].[tblCompanies_LeaverContacts] (
    [Company_ID] int NOT NULL,
    [Contact_ID] int NOT NULL,
    PRIMARY KEY ([Company_ID], [Contact_ID])
)
GO

CREATE TABLE [dbo].[tblCompanyCommunicationMethods] (
    [Method_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Comm_Type] nvarchar(255) NULL,
    [Comm_Value] nvarchar(255) NULL,
    [Company_ID] int NULL,
    [Contact_Department] nvarchar(255) NULL,
    [Created_By] int NULL,
    [Created_On] datetime NULL,
    [Extension] nvarchar(255) NULL,
    [Modified_By] int NULL,
    [Modified_On] datetime NULL,
    [Sort_Order] int NULL
)
GO

CREATE TABLE [dbo].[tblCompanyOnStopHistory] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date_On_Stop] datetime NULL,
    [Company_ID] int NULL,
    [Date_Off_Stop] datetime NULL
)
GO

CREATE TABLE [dbo].[tblCompanyTypes] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblConcessionDetails] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Concession_No] int NULL,
    [Qty] float NULL,
    [Reason_for_Concession] nvarchar(255) NULL,
    [SOD_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblConcessionHeaders] (
    [No] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Customer_Contact] int NULL,
    [Date_Raised] datetime NULL,
    [Raised_By] int NULL,
    [SO_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblContactCategories] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Category] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblContactMethods] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Method] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblContacts] (
    [Contact_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Address_1] nvarchar(255) NULL,
    [Address_2] nvarchar(255) NULL,
    [Address_3] nvarchar(255) NULL,
    [Advice_Notes] nvarchar(max) NULL,
    [Archived] bit NULL,
    [Category_1] nvarchar(255) NULL,
    [Category_2] nvarchar(255) NULL,
    [Country] nvarchar(255) NULL,
    [County] nvarchar(255) NULL,
    [Created_By] int NULL,
    [Created_On] nvarchar(255) NULL,
    [Custom_Checkbox] bit NULL,
    [Custom_Date] datetime NULL,
    [Default_Buyer] bit NULL,
    [Department] nvarchar(255) NULL,
    [Discount] float NULL,
    [Do_Not_Contact] bit NULL,
    [DOB] datetime NULL,
    [Email_Address_Private] nvarchar(255) NULL,
    [Email_Address_Private_1] nvarchar(255) NULL,
    [Email_Address_Private_2] nvarchar(255) NULL,
    [Email_Address_Private_3] nvarchar(255) NULL,
    [Email_Address_Work] nvarchar(255) NULL,
    [Email_Address_Work_1] nvarchar(255) NULL,
    [Email_Address_Work_2] nvarchar(255) NULL,
    [Email_Address_Work_3] nvarchar(255) NULL,
    [Export_To_Outlook] bit NULL,
    [Extension] nvarchar(255) NULL,
    [Fax_Number_Direct] nvarchar(255) NULL,
    [Fax_Number_Work] nvarchar(255) NULL,
    [Fax_Preferred] bit NULL,
    [Fornames] nvarchar(255) NULL,
    [Full_Name] nvarchar(255) NULL,
    [Initials] nvarchar(255) NULL,
    [Marked_For_Removal] bit NULL,
    [Modified_By] int NULL,
    [Modified_On] nvarchar(255) NULL,
    [Notes] nvarchar(max) NULL,
    [Position] nvarchar(255) NULL,
    [Postcode] nvarchar(255) NULL,
    [Region] nvarchar(255) NULL,
    [Sage_Account_Ref] nvarchar(255) NULL,
    [Sex] nvarchar(255) NULL,
    [Statements] bit NULL,
    [Surname] nvarchar(255) NULL,
    [Tel_Number_Home] nvarchar(255) NULL,
    [Tel_Number_Mobile] nvarchar(255) NULL,
    [Tel_Number_Work] nvarchar(255) NULL,
    [Title] nvarchar(255) NULL,
    [Town] nvarchar(255) NULL,
    [Converted] bit NULL
)
GO

CREATE TABLE [dbo].[tblContacts_Companies] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Company_ID] int NULL,
    [Contact_Company] nvarchar(255) NULL,
    [Contact_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblCostCardExternalCostsPrintData] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Cost] float NULL,
    [Description] nvarchar(max) NULL,
    [Invoiced_Qty] float NULL,
    [Item_No] int NULL,
    [NL_ID] nvarchar(255) NULL,
    [Order_Qty] float NULL,
    [PO_ID] int NULL,
    [Print_ID] nvarchar(255) NULL,
    [Received_Qty] float NULL,
    [Supplier] nvarchar(255) NULL,
    [Unit_Price] float NULL
)
GO

CREATE TABLE [dbo].[tblCostCardHeaderPrintData] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Act_Return] float NULL,
    [BOM_Act] float NULL,
    [BOM_Est] float NULL,
    [Buyer] nvarchar(255) NULL,
    [C_of_C] nvarchar(255) NULL,
    [CAM] bit NULL,
    [CC] bit NULL,
    [CCM] bit NULL,
    [CCMP] bit NULL,
    [Customer] nvarchar(255) NULL,
    [Delivery_Date] nvarchar(255) NULL,
    [Description] nvarchar(max) NULL,
    [Entered_By] nvarchar(255) NULL,
    [Est_Return] float NULL,
    [Estimator] nvarchar(255) NULL,
    [External_Notes] nvarchar(max) NULL,
    [External_Reference] nvarchar(255) NULL,
    [FAIR] bit NULL,
    [FIM] nvarchar(255) NULL,
    [Internal_Notes] nvarchar(max) NULL,
    [Lab_Act] float NULL,
    [Lab_Est] float NULL,
    [Man_Qty] float NULL,
    [Order_Date] nvarchar(255) NULL,
    [PO_No] nvarchar(255) NULL,
    [PO_Qty] float NULL,
    [Print_ID] nvarchar(255) NULL,
    [PRO_ID] int NULL,
    [Product_Code] nvarchar(255) NULL,
    [QA_Notes] nvarchar(max) NULL,
    [Quote_IN] nvarchar(255) NULL,
    [Recovery] float NULL,
    [SCM_Act] float NULL,
    [SCM_Est] float NULL,
    [SCP_Act] float NULL,
    [SCP_Est] float NULL,
    [SO_IN] nvarchar(255) NULL,
    [SO_MU_Act] float NULL,
    [SO_MU_Est] float NULL,
    [Testing] bit NULL,
    [Unit_Price] float NULL,
    [VAT_Code] nvarchar(255) NULL,
    [Works_Date] nvarchar(255) NULL,
    [XS_Act] float NULL,
    [XS_Est] float NULL
)
GO

CREATE TABLE [dbo].[tblCostCardHistoryPrintData] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Issue_Level] nvarchar(255) NULL,
    [Order_Date] nvarchar(255) NULL,
    [Order_Qty] float NULL,
    [Print_ID] nvarchar(255) NULL,
    [PRO_ID] int NULL,
    [Recovery] float NULL,
    [Unit_Price] float NULL
)
GO

CREATE TABLE [dbo].[tblCostCardLabourEstimatedPrintData] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [aProg_Hours] float NULL,
    [aRun_Hours] float NULL,
    [aSet_Hours] float NULL,
    [aTotal] float NULL,
    [aWC] nvarchar(255) NULL,
    [eProg_Hours] float NULL,
    [eRun_Hours] float NULL,
    [eSet_Hours] float NULL,
    [eTotal] float NULL,
    [Print_ID] nvarchar(255) NULL,
    [Stage] int NULL,
    [Var] float NULL,
    [WC] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblCostCardLabourPrintData] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Clock_No] int NULL,
    [Personnel_Name] nvarchar(255) NULL,
    [Print_ID] nvarchar(255) NULL,
    [Prog_Hours] float NULL,
    [Rate] float NULL,
    [Remake] nvarchar(255) NULL,
    [Rework] nvarchar(255) NULL,
    [Run_Hours] float NULL,
    [Second_MC] nvarchar(255) NULL,
    [Set_Hours] float NULL,
    [Stage] int NULL,
    [Total_Hours] float NULL,
    [Value] float NULL,
    [Week_Ending] nvarchar(255) NULL,
    [Work_Centre] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblCostCardReworkRemakePrintData] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date] datetime NULL,
    [Notes] nvarchar(max) NULL,
    [Person_Responsible] nvarchar(255) NULL,
    [Print_ID] nvarchar(255) NULL,
    [Raised_By] nvarchar(255) NULL,
    [Remake] bit NULL,
    [Remake_Qty] int NULL,
    [Rework] bit NULL,
    [Rework_Qty] int NULL
)
GO

CREATE TABLE [dbo].[tblCostCardSFDCNotesPrintData] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Employee] nvarchar(255) NULL,
    [Notes] nvarchar(max) NULL,
    [Print_ID] nvarchar(255) NULL,
    [Stage] int NULL
)
GO

CREATE TABLE [dbo].[tblCostCardSalesInvoicePrintData] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Despatch_Notes] nvarchar(max) NULL,
    [Invoice_Date] nvarchar(255) NULL,
    [NL_ID] nvarchar(255) NULL,
    [Print_ID] nvarchar(255) NULL,
    [Qty_Desp] float NULL,
    [SI_ID] int NULL,
    [SI_IN] int NULL,
    [Unit_Price] float NULL,
    [Value] float NULL,
    [VAT_Code] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblCostCentres] (
    [CC_Code] nvarchar(255) NOT NULL PRIMARY KEY,
    [Description] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblCurrencyTypes] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Commonly_Used] bit NULL,
    [ISO_Abrv] nvarchar(255) NULL,
    [Default] bit NULL
)
GO

CREATE TABLE [dbo].[tblCustomFields_Company] (
    [Field_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Field_Name] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblCustomFields_Company_Values] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Field_ID] int NULL,
    [StringValue] nvarchar(255) NULL,
    [Company_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblCustomReportTemplateDetails] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Bold] bit NULL,
    [Column_No] int NULL,
    [Description] nvarchar(max) NULL,
    [Font_Colour] nvarchar(255) NULL,
    [Formula] nvarchar(max) NULL,
    [Italic] bit NULL,
    [Line_Colour] nvarchar(255) NULL,
    [Line_No] int NULL,
    [Line_Type] nvarchar(255) NULL,
    [Space_Above] int NULL,
    [Space_Below] int NULL,
    [Underline] bit NULL,
    [Template_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblDefaultNominalAccounts] (
    [Setting] nvarchar(255) NOT NULL PRIMARY KEY,
    [Account_ID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblEmails] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BCC] nvarchar(255) NULL,
    [Body] nvarchar(max) NULL,
    [CC] nvarchar(255) NULL,
    [Date_Sent] datetime NULL,
    [isHTML] bit NULL,
    [Private] bit NULL,
    [Sender_ID] int NULL,
    [Status] nvarchar(255) NULL,
    [Subject] nvarchar(255) NULL,
    [To] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblEmails_Objects] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Email_ID] int NULL,
    [Object_ID] int NULL,
    [Object_Type] nvarchar(255) NULL,
    [Source_Table] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblEvents] (
    [Event_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Cancelled] bit NULL,
    [Completed] bit NULL,
    [Created_By] nvarchar(255) NULL,
    [Created_By_ID] int NULL,
    [Created_On] datetime NULL,
    [Date] datetime NULL,
    [End_Time] datetime NULL,
    [Event_Details] nvarchar(max) NULL,
    [Event_Notes] nvarchar(max) NULL,
    [Event_Subject] nvarchar(255) NULL,
    [Event_Type] nvarchar(255) NULL,
    [Link_Application] nvarchar(255) NULL,
    [No] int NULL,
    [Owner_ID] int NULL,
    [Private] bit NULL,
    [Related_Asset_ID] int NULL,
    [RTF_Description] nvarchar(max) NULL,
    [Start_Time] datetime NULL,
    [Target_Date] datetime NULL,
    [Work_Center] nvarchar(255) NULL,
    [Bank_Holiday] bit NULL
)
GO

CREATE TABLE [dbo].[tblEventsAttachments] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Attachment] int NULL,
    [Event] int NULL
)
GO

CREATE TABLE [dbo].[tblEventsCompanies] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Company] int NULL,
    [Event] int NULL,
    [Event_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblEventsCompaniesAttendees] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Attendee] int NULL,
    [Event] int NULL
)
GO

CREATE TABLE [dbo].[tblEventsPersonnelAttendees] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Attendee] int NULL,
    [Email_Sent] bit NULL,
    [Event] int NULL
)
GO

CREATE TABLE [dbo].[tblEventsRecipients] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Confirmed] bit NULL,
    [Email_Sent] bit NULL,
    [Event] int NULL,
    [Recipient] int NULL
)
GO

CREATE TABLE [dbo].[tblEventsTravelDetails] (
    [Trip_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Distance] float NULL,
    [Driver_ID] int NULL,
    [End_Location] nvarchar(255) NULL,
    [End_Postcode] nvarchar(255) NULL,
    [End_Time] datetime NULL,
    [Event_ID] int NULL,
    [Start_Location] nvarchar(255) NULL,
    [Start_Postcode] nvarchar(255) NULL,
    [Start_Time] datetime NULL,
    [Trip_No] int NULL,
    [Vehicle_WC] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblEvents_SalesOrders] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SO_ID] int NULL,
    [Event] int NULL
)
GO

CREATE TABLE [dbo].[tblFixedAssetTypes] (
    [Asset_Type] nvarchar(255) NOT NULL PRIMARY KEY,
    [Analysis_Code] nvarchar(255) NULL,
    [Nominal_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblFixedAssets] (
    [Asset_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Asset_Type] nvarchar(255) NULL,
    [Date_Aquired] datetime NULL,
    [Date_Commissioned] datetime NULL,
    [Depreciation_Method] nvarchar(255) NULL,
    [Depreciation_Percent] float NULL,
    [Description] nvarchar(max) NULL,
    [Fixed_Asset] bit NULL,
    [Invoice_Scrapped_Date] datetime NULL,
    [No] int NULL,
    [Purchase_Invoice_Value] float NULL,
    [Recycled] bit NULL,
    [Scrapped] bit NULL,
    [Serial_No] nvarchar(255) NULL,
    [Sold] bit NULL
)
GO

CREATE TABLE [dbo].[tblFormUsageStatus] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Form_Name] nvarchar(255) NULL,
    [Record_ID] int NULL,
    [Time] datetime NULL,
    [User_ID] int NULL,
    [Complete] bit NULL,
    [End_Time] datetime NULL
)
GO

CREATE TABLE [dbo].[tblGlobalSettings] (
    [Setting] nvarchar(255) NOT NULL PRIMARY KEY,
    [BoolValue] bit NULL,
    [DateTimeValue] datetime NULL,
    [DoubleValue] float NULL,
    [IntValue] int NULL,
    [StringValue] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblImportHeaders] (
    [Import_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Import_Object_Type] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblIndustries] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblJournalTemplateDetails] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Analysis_Code] nvarchar(255) NULL,
    [Cost_Centre] nvarchar(255) NULL,
    [Credit] float NULL,
    [Debit] float NULL,
    [Hours] float NULL,
    [JT_ID] int NULL,
    [Line_No] int NULL,
    [Line_Qty] float NULL,
    [Narrative] nvarchar(max) NULL,
    [Nominal_Account_ID] nvarchar(255) NULL,
    [PO_ID] int NULL,
    [POD_ID] int NULL,
    [Type] nvarchar(255) NULL,
    [Unit_Price] float NULL,
    [VAT_Code] int NULL
)
GO

CREATE TABLE [dbo].[tblJournalTemplateHeaders] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Narrative] nvarchar(max) NULL,
    [No] int NULL,
    [Posting_Date] datetime NULL,
    [Type] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblLoadingByWorkCentrePrintData] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Description] nvarchar(max) NULL,
    [Issue_Level] nvarchar(255) NULL,
    [Man_Qty] float NULL,
    [Notes] nvarchar(max) NULL,
    [Print_ID] nvarchar(255) NULL,
    [PRO_ID] int NULL,
    [Product_Code] nvarchar(255) NULL,
    [Product_Description] nvarchar(max) NULL,
    [Stage] nvarchar(255) NULL,
    [Start_Date_Date] datetime NULL,
    [Status] nvarchar(255) NULL,
    [Total_Hours] float NULL,
    [Work_Centre] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblNominalAccounts] (
    [Nominal_ID] nvarchar(255) NOT NULL PRIMARY KEY,
    [Account_Type] nvarchar(255) NULL,
    [Bank_Account] bit NULL,
    [Commonly_Used] bit NULL,
    [Description] nvarchar(max) NULL,
    [Opening_Balance] float NULL,
    [Petty_Cash] bit NULL,
    [Type] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblNominalTransactions] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Account_ID] nvarchar(255) NULL,
    [Analysis_Code] nvarchar(255) NULL,
    [Bank_Rec_Status] nvarchar(255) NULL,
    [Cancelled] bit NULL,
    [CCP_Name] nvarchar(255) NULL,
    [Checked] bit NULL,
    [Company_Contact_Personnel] nvarchar(255) NULL,
    [Company_Contact_Personnel_ID] int NULL,
    [Cost_Centre] nvarchar(255) NULL,
    [Date] datetime NULL,
    [Date_Cleared] datetime NULL,
    [Date_Entered] datetime NULL,
    [Date_Paid_In_Full] datetime NULL,
    [Date_Remittance_Sent] datetime NULL,
    [Date_VAT_Finalised] datetime NULL,
    [Description] nvarchar(max) NULL,
    [Due_Date] datetime NULL,
    [Electronic_Record_Attached] bit NULL,
    [Input_By] int NULL,
    [Invoice_On_Hold] bit NULL,
    [Invoice_Qty] float NULL,
    [Notes] nvarchar(max) NULL,
    [Original_Line_No] int NULL,
    [Payable_By_SO] bit NULL,
    [Payment_Receipt_No] nvarchar(255) NULL,
    [Payment_Receipt_Ref] nvarchar(255) NULL,
    [Purchase_Order_Detail_ID] int NULL,
    [Purchase_Order_ID] int NULL,
    [Reason_On_Hold] nvarchar(255) NULL,
    [Reference] nvarchar(255) NULL,
    [Remittance_Trans_Method] nvarchar(255) NULL,
    [Sales_Invoice_Detail_ID] int NULL,
    [Transmitted] bit NULL,
    [Type] nvarchar(255) NULL,
    [Value] float NULL,
    [VAT_Code] int NULL,
    [VAT_Finalised] bit NULL,
    [VAT_Rate] float NULL,
    [AC_Description] nvarchar(max) NULL,
    [NL_Description] nvarchar(max) NULL,
    [Company] nvarchar(255) NULL,
    [Ignore] bit NULL
)
GO

CREATE TABLE [dbo].[tblNominalTransactionsAgedReportData] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Account_ID] nvarchar(255) NULL,
    [Analysis_Code] nvarchar(255) NULL,
    [Bank_Rec_Status] nvarchar(255) NULL,
    [Cancelled] bit NULL,
    [CCP_Name] nvarchar(255) NULL,
    [Checked] bit NULL,
    [Company_Contact_Personnel] nvarchar(255) NULL,
    [Company_Contact_Personnel_ID] int NULL,
    [Company_Name] nvarchar(255) NULL,
    [Cost_Centre] nvarchar(255) NULL,
    [Date] datetime NULL,
    [Date_Cleared] datetime NULL,
    [Date_Entered] datetime NULL,
    [Date_Paid_In_Full] datetime NULL,
    [Date_Remittance_Sent] datetime NULL,
    [Date_VAT_Finalised] datetime NULL,
    [Description] nvarchar(max) NULL,
    [Due_Date] datetime NULL,
    [Electronic_Record_Attached] bit NULL,
    [Input_By] int NULL,
    [Invoice_On_Hold] bit NULL,
    [Invoice_Qty] float NULL,
    [Notes] nvarchar(max) NULL,
    [Payable_By_SO] bit NULL,
    [Payment_Receipt_No] nvarchar(255) NULL,
    [Payment_Receipt_Ref] nvarchar(255) NULL,
    [Print_ID] nvarchar(255) NULL,
    [Purchase_Order_Detail_ID] int NULL,
    [Purchase_Order_ID] int NULL,
    [Reason_On_Hold] nvarchar(255) NULL,
    [Reference] nvarchar(255) NULL,
    [Remittance_Trans_Method] nvarchar(255) NULL,
    [Sales_Invoice_Detail_ID] int NULL,
    [Transmitted] bit NULL,
    [Type] nvarchar(255) NULL,
    [Value] float NULL,
    [VAT_Code] int NULL,
    [VAT_Finalised] bit NULL,
    [VAT_Rate] float NULL
)
GO

CREATE TABLE [dbo].[tblPermissions] (
    [Permission_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Global_Value] nvarchar(255) NULL,
    [Object_Map] nvarchar(255) NULL,
    [Object_Name] nvarchar(255) NULL,
    [Permission_Description] nvarchar(max) NULL,
    [Sort_Code] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblPersonnel] (
    [Personnel_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Address_1] nvarchar(255) NULL,
    [Address_2] nvarchar(255) NULL,
    [Address_3] nvarchar(255) NULL,
    [Admin_Accounts] bit NULL,
    [Allowable_Early_Clock_Minutes] float NULL,
    [Assumed_Clockings] bit NULL,
    [Back_Fill_SFDC] bit NULL,
    [Bank_Account_Name] nvarchar(255) NULL,
    [Bank_Account_No] nvarchar(255) NULL,
    [Bank_Account_Sort_Code] nvarchar(255) NULL,
    [Bank_Address_1] nvarchar(255) NULL,
    [Bank_Address_2] nvarchar(255) NULL,
    [Bank_Address_3] nvarchar(255) NULL,
    [Bank_Country] nvarchar(255) NULL,
    [Bank_County] nvarchar(255) NULL,
    [Bank_Name] nvarchar(255) NULL,
    [Bank_Postcode] nvarchar(255) NULL,
    [Bank_Telephone] nvarchar(255) NULL,
    [Bank_Town] nvarchar(255) NULL,
    [Buying] bit NULL,
    [Clock_No] int NULL,
    [Country] nvarchar(255) NULL,
    [County] nvarchar(255) NULL,
    [Created_By] int NULL,
    [Created_On] datetime NULL,
    [Current_Clocking_Code] nvarchar(255) NULL,
    [Default_Non_Productive_Code] int NULL,
    [Department] nvarchar(255) NULL,
    [Direct_Fax_No] nvarchar(255) NULL,
    [Director] bit NULL,
    [Director_Appointed_On] datetime NULL,
    [Director_NI_Method] nvarchar(255) NULL,
    [DOB] datetime NULL,
    [Driver] bit NULL,
    [Driving_Licence_No] nvarchar(255) NULL,
    [Driving_Licence_Start_Date] datetime NULL,
    [Driving_Licence_Type] nvarchar(255) NULL,
    [Email_Private] nvarchar(255) NULL,
    [Email_Work] nvarchar(255) NULL,
    [EmailSignature] nvarchar(max) NULL,
    [Estimating] bit NULL,
    [Export_To_Outlook] bit NULL,
    [Flexible_Hours] bit NULL,
    [Flexible_Hours_From] datetime NULL,
    [Forenames] nvarchar(255) NULL,
    [Goods_In] bit NULL,
    [Holiday_Enhancement] bit NULL,
    [Holiday_Paid] bit NULL,
    [Home_Tel_No] nvarchar(255) NULL,
    [Hourly_Charge_Out_Rate] nvarchar(255) NULL,
    [Hourly_Cost_Rate] nvarchar(255) NULL,
    [Hourly_Pay_Rate] nvarchar(255) NULL,
    [Initials] nvarchar(255) NULL,
    [Inspecting] bit NULL,
    [Joined_Pension_Scheme] bit NULL,
    [Leaver] bit NULL,
    [Leaving_Date] datetime NULL,
    [Lock_Timeout] int NULL,
    [Logon_ID] nvarchar(255) NULL,
    [Logon_Name] nvarchar(255) NULL,
    [Logon_Password] nvarchar(255) NULL,
    [Manual_Timesheet] bit NULL,
    [Marital_Status] nvarchar(255) NULL,
    [Mobile_Tel_No] nvarchar(255) NULL,
    [Modified_By] int NULL,
    [Modified_On] datetime NULL,
    [NI_Category] nvarchar(255) NULL,
    [NI_No] nvarchar(255) NULL,
    [NOKName] nvarchar(255) NULL,
    [NOKRelationship] nvarchar(255) NULL,
    [NOKTelephone] nvarchar(255) NULL,
    [Non_Personnel_Account] bit NULL,
    [Notes] nvarchar(max) NULL,
    [Out_Worker] bit NULL,
    [P45_Previous_Pay] float NULL,
    [P45_Previous_Tax] float NULL,
    [Paid_Sickness] bit NULL,
    [Pension_Additional_Amount] float NULL,
    [Pension_Contribution_Method] nvarchar(255) NULL,
    [Pension_Employee_Amount] float NULL,
    [Pension_Employee_Percent] float NULL,
    [Pension_Employer_Percent] float NULL,
    [Pension_Status] nvarchar(255) NULL,
    [Pension_Status_From] datetime NULL,
    [Personnel_Role] nvarchar(255) NULL,
    [Personnel_Security_Level] int NULL,
    [Photograph] varbinary(max) NULL,
    [Postcode] nvarchar(255) NULL,
    [Postgraduate_Loan] bit NULL,
    [Potential_Employee] bit NULL,
    [Production] bit NULL,
    [Quality] bit NULL,
    [Reason_For_Leaving] nvarchar(255) NULL,
    [Rounded_Clocking_Interval] float NULL,
    [Sage_ID] nvarchar(255) NULL,
    [Sales_Rep] bit NULL,
    [Salutation] nvarchar(255) NULL,
    [Sending] bit NULL,
    [Sex] nvarchar(255) NULL,
    [SFDC] bit NULL,
    [SignaturePhoto] varbinary(max) NULL,
    [Starter_Declaration] nvarchar(255) NULL,
    [Starting_Date_P] datetime NULL,
    [Starting_Date_T] datetime NULL,
    [Student_Loan_Plan] nvarchar(255) NULL,
    [Surname] nvarchar(255) NULL,
    [TA] bit NULL,
    [Tax_Basis] nvarchar(255) NULL,
    [Tax_Code] nvarchar(255) NULL,
    [Team_Leader] bit NULL,
    [Team_Leader_ID] int NULL,
    [Title] nvarchar(255) NULL,
    [Town_City] nvarchar(255) NULL,
    [Use_Usual_Work_Centre] bit NULL,
    [Usual_Work_Centre] nvarchar(255) NULL,
    [Webmail_URL] nvarchar(255) NULL,
    [Work_Tel_No] nvarchar(255) NULL,
    [Administrator] bit NULL,
    [Clocking_ID] int NULL,
    [Cross_Company_Delegation] bit NULL,
    [Driving_Licence_Years_Held] nvarchar(255) NULL,
    [Login_Name] nvarchar(255) NULL,
    [Payroll_Freq] nvarchar(255) NULL,
    [Role] nvarchar(255) NULL,
    [Signature] nvarchar(255) NULL,
    [Started] bit NULL
)
GO

CREATE TABLE [dbo].[tblPersonnelDrivingLicenceHistory] (
    [Detail_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Checked_By] int NULL,
    [Currently_Banned] bit NULL,
    [Date_Checked] datetime NULL,
    [Licence_Clean] bit NULL,
    [Notes] nvarchar(max) NULL,
    [Personnel_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblPersonnelGroups] (
    [Group_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Group_Name] nvarchar(255) NULL,
    [Group_Description] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblPersonnelGroups_Personnel] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Personnel] int NULL,
    [Group_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblPersonnelHoliday] (
    [Detail_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Adjustment] float NULL,
    [Annual_Entitlement] float NULL,
    [Brought_Forward] float NULL,
    [Days_Entitlement] float NULL,
    [Notes] nvarchar(max) NULL,
    [Personnel_ID] int NULL,
    [Year] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblPersonnelNoneProductiveOptions] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Non_Productive_Input_Requires_More_Info] bit NULL,
    [Personnel_ID] int NULL,
    [PRO_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblPersonnelPayHistory] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Contracted_Hrs] float NULL,
    [OT_1_Multipier] float NULL,
    [Personnel_ID] int NULL,
    [From_Date] datetime NULL,
    [Amount] float NULL,
    [Department] nvarchar(255) NULL,
    [Job] nvarchar(255) NULL,
    [Job_Description] nvarchar(255) NULL,
    [OT_2_Multipier] float NULL,
    [Payroll_Frequency] nvarchar(255) NULL,
    [Per] nvarchar(255) NULL,
    [Reason_For_Change] nvarchar(255) NULL,
    [Until] datetime NULL,
    [Until_Date] datetime NULL
)
GO

CREATE TABLE [dbo].[tblPrintDataTrialBalanceReport] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Account_ID] nvarchar(255) NULL,
    [Credit_Closing_Balance] float NULL,
    [Credit_Opening_Balance] float NULL,
    [Debit_Closing_Balance] float NULL,
    [Debit_Opening_Balance] float NULL,
    [Print_ID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblProFormaDetails] (
    [Detail_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Base_Price] float NULL,
    [Description] nvarchar(max) NULL,
    [Discount] float NULL,
    [External_Reference] nvarchar(255) NULL,
    [Gross_Value] float NULL,
    [Issue_Level] nvarchar(255) NULL,
    [Line_No] int NULL,
    [Net_Price] float NULL,
    [Notes] nvarchar(max) NULL,
    [PF_ID] int NULL,
    [Product_Code] nvarchar(255) NULL,
    [Qty] float NULL,
    [Section_Header] nvarchar(255) NULL,
    [Unit_Price] float NULL,
    [UOM] nvarchar(255) NULL,
    [VAT_Amount] float NULL,
    [VAT_Code] int NULL
)
GO

CREATE TABLE [dbo].[tblProFormaHeaders] (
    [PF_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Conversion_Rate] float NULL,
    [Converted_SO_ID] int NULL,
    [Created_By] int NULL,
    [Created_On] datetime NULL,
    [Currency] nvarchar(255) NULL,
    [DeliverTo_ID] int NULL,
    [DeliverTo_Type] nvarchar(255) NULL,
    [DeliverToContact_ID] int NULL,
    [DeliveryTime] datetime NULL,
    [External_Notes] nvarchar(max) NULL,
    [Hide_Total] float NULL,
    [Internal_Contact] int NULL,
    [Internal_Notes] nvarchar(max) NULL,
    [Modified_By] int NULL,
    [Modified_On] datetime NULL,
    [PF_Authorised] bit NULL,
    [PF_Client] int NULL,
    [PF_Company] int NULL,
    [PF_Date] datetime NULL,
    [PF_Rep_Code] int NULL,
    [PFTo_ID] int NULL,
    [PFTo_Type] nvarchar(255) NULL,
    [PFToContact_ID] int NULL,
    [PO_No] nvarchar(255) NULL,
    [Quote_ID] int NULL,
    [Reference] nvarchar(255) NULL,
    [Typed_Address] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblProductFinancialPlanPeriodValues] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Period] int NULL,
    [Product_Key] nvarchar(255) NULL,
    [TotalCost] float NULL,
    [TotalHours] float NULL,
    [TotalSales] float NULL,
    [Labour_Hours] float NULL,
    [No_Of_Sales] float NULL,
    [PeriodTotal] float NULL,
    [Unit_Cost] float NULL,
    [Unit_Sales_Value] float NULL
)
GO

CREATE TABLE [dbo].[tblProductRoutings] (
    [Routing_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Alternative] bit NULL,
    [Bundle_Time] float NULL,
    [Description] nvarchar(max) NULL,
    [Eco_Qty_High] float NULL,
    [Eco_Qty_Low] float NULL,
    [Hourly_Rate] float NULL,
    [Notes] nvarchar(max) NULL,
    [Piece_Work] bit NULL,
    [Product_ID] nvarchar(255) NULL,
    [Prog_Minutes] float NULL,
    [Prog_No] nvarchar(255) NULL,
    [Requires_Inspection] bit NULL,
    [Run_As_Second_MC] bit NULL,
    [Run_Minutes] float NULL,
    [Set_Minutes] float NULL,
    [Stage] int NULL,
    [Tool_No] nvarchar(255) NULL,
    [Use_Routing] bit NULL,
    [Work_Center_ID] nvarchar(255) NULL,
    [Product_Key] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblProductTypeSettings] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Product_Type] nvarchar(255) NULL,
    [Sort_No] int NULL,
    [Background_Color] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblProduct_Attachments] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Product_Code] nvarchar(255) NULL,
    [Issue_Level] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblProductionOrderHeaders] (
    [PRO_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Cancelled] bit NULL,
    [Complete] bit NULL,
    [Completed_On] datetime NULL,
    [Copied_From] nvarchar(255) NULL,
    [Created_By] int NULL,
    [Created_On] datetime NULL,
    [Date_Issued] datetime NULL,
    [External_Notes] nvarchar(max) NULL,
    [Group_ID] int NULL,
    [Internal_Notes] nvarchar(max) NULL,
    [Issue_Level] nvarchar(255) NULL,
    [Issued] bit NULL,
    [Issued_By] nvarchar(255) NULL,
    [Man_Qty] float NULL,
    [Modified_By] int NULL,
    [Non_Productive_Description] nvarchar(max) NULL,
    [Notes] nvarchar(max) NULL,
    [On_Hold] bit NULL,
    [Override_DueDate_Lookup] bit NULL,
    [PRO_Date] datetime NULL,
    [Product_Code] nvarchar(255) NULL,
    [PROTo_ID] int NULL,
    [PROTo_Type] nvarchar(255) NULL,
    [QA_Notes] nvarchar(max) NULL,
    [Qty_Complete] float NULL,
    [Recovery_Price] float NULL,
    [Routing_Checked] bit NULL,
    [Routing_Checked_By] int NULL,
    [Routing_Copied_From_Master] bit NULL,
    [SB_Due_Date] datetime NULL,
    [Show_On_Manufacture_Plan] bit NULL,
    [SO_Detail_ID] int NULL,
    [SO_ID] int NULL,
    [SOD_Required_Delivery_ID] int NULL,
    [Start_Date] datetime NULL,
    [Started] bit NULL,
    [Stock_Build] bit NULL,
    [sub_PRO_Detail_ID] int NULL,
    [sub_PRO_ID] int NULL,
    [TLA] bit NULL,
    [Company_Name] nvarchar(255) NULL,
    [Lock_Routings_On_MP] bit NULL
)
GO

CREATE TABLE [dbo].[tblProductionOrderRoutingBOMs] (
    [BOM_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Alternative] bit NULL,
    [Amount_Allocated] float NULL,
    [Amount_In_Production] float NULL,
    [Amount_In_Stock] float NULL,
    [Amount_On_Order] float NULL,
    [C_of_A] bit NULL,
    [C_of_C] bit NULL,
    [C_of_C_MP] bit NULL,
    [Carriage_Price] float NULL,
    [Complete] bit NULL,
    [Component] bit NULL,
    [Component_Length] float NULL,
    [Cost_Price] float NULL,
    [Days] float NULL,
    [Eco_Qty_High] float NULL,
    [Eco_Qty_Low] float NULL,
    [External_Notes] nvarchar(max) NULL,
    [FOC] bit NULL,
    [Include_In_Start_Date_Calculation] bit NULL,
    [Issue_Level] nvarchar(255) NULL,
    [Last_Calc_Start_Date] datetime NULL,
    [MFR_Order_Qty] float NULL,
    [Minimum_Order_Value] float NULL,
    [Nominal_ID] nvarchar(255) NULL,
    [Notes] nvarchar(max) NULL,
    [Other_Costs] float NULL,
    [PE_ID] int NULL,
    [PE_IN] nvarchar(255) NULL,
    [Percent_Mark_Up] float NULL,
    [PRO_ID] int NULL,
    [Req_Product_Code] nvarchar(255) NULL,
    [Req_Product_Description] nvarchar(max) NULL,
    [Req_Product_Qty] float NULL,
    [RM] bit NULL,
    [RM_Cost] float NULL,
    [Routing_Stage] int NULL,
    [Run_As_Second_MC] bit NULL,
    [RW] bit NULL,
    [Set_Batch_Cost] float NULL,
    [Supplier_ID] int NULL,
    [Supplier_Part_No] nvarchar(255) NULL,
    [System_Calc_Start_Date] datetime NULL,
    [Testing] bit NULL,
    [Type] nvarchar(255) NULL,
    [UOM] nvarchar(255) NULL,
    [UOM_Length] float NULL,
    [Work_Center_ID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblProductionOrderRoutingRoutings] (
    [Routing_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Alternative] bit NULL,
    [Bundle_Time] float NULL,
    [Description] nvarchar(max) NULL,
    [Eco_Qty_High] float NULL,
    [Eco_Qty_Low] float NULL,
    [First_Off_Date] datetime NULL,
    [First_Off_Inspector] nvarchar(255) NULL,
    [First_Off_Location] nvarchar(255) NULL,
    [First_Off_Op_Sig] nvarchar(255) NULL,
    [First_Off_Qty] int NULL,
    [Hourly_Rate] float NULL,
    [Include_In_Start_Date_Calculation] bit NULL,
    [Last_Calc_Start_Date] datetime NULL,
    [Nominal_ID] nvarchar(255) NULL,
    [Notes] nvarchar(max) NULL,
    [Piece_Work] bit NULL,
    [PRO_ID] int NULL,
    [Prog_Minutes] float NULL,
    [Prog_No] nvarchar(255) NULL,
    [Qty_Complete] float NULL,
    [Requires_Inspection] bit NULL,
    [RM] bit NULL,
    [Run_As_Second_MC] bit NULL,
    [Run_Minutes] float NULL,
    [RW] bit NULL,
    [Set_Minutes] float NULL,
    [Stage] int NULL,
    [Stage_Complete] bit NULL,
    [System_Calc_Start_Date] datetime NULL,
    [Tool_No] nvarchar(255) NULL,
    [Use_Routing] bit NULL,
    [Work_Center_ID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblProductionReworkRemake] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date] datetime NULL,
    [Entered_By] int NULL,
    [Notes] nvarchar(max) NULL,
    [Person_Responsible] nvarchar(255) NULL,
    [Personnel_Responsible] int NULL,
    [Raised_By] nvarchar(255) NULL,
    [Remake] bit NULL,
    [Remake_Qty] int NULL,
    [Rework] bit NULL,
    [Rework_Qty] int NULL,
    [PRO_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblProducts] (
    [Product_Key] nvarchar(255) NOT NULL PRIMARY KEY,
    [Amount_Allocated] int NULL,
    [Amount_In_Manufacture] float NULL,
    [Amount_In_Stock] float NULL,
    [Amount_Manufacture_Qty] float NULL,
    [Amount_On_Order] float NULL,
    [Average_Cost_Price] decimal(18,4) NULL,
    [Barcode] nvarchar(255) NULL,
    [Best_Cost_Price] decimal(18,4) NULL,
    [Brand] nvarchar(255) NULL,
    [Category] nvarchar(255) NULL,
    [Copied_From] nvarchar(255) NULL,
    [Date_Routing_Updated] datetime NULL,
    [Default_Markup] decimal(18,4) NULL,
    [Economic_Manufacture_Qty] float NULL,
    [Economic_Order_Qty] float NULL,
    [Financial_Plan_Product] bit NULL,
    [Full_Description] nvarchar(max) NULL,
    [Individual_Stock_Transactions] bit NULL,
    [Internal_Manufacture] bit NULL,
    [Is_Component] bit NULL,
    [Issue_Level] nvarchar(255) NULL,
    [Last_Cost_Price] decimal(18,4) NULL,
    [Lock_Stock_Rebuilding] bit NULL,
    [Master_Routing] bit NULL,
    [Notes] nvarchar(max) NULL,
    [Obsolete] bit NULL,
    [Original_Product_Code] nvarchar(255) NULL,
    [Original_Product_Issue_Level] nvarchar(255) NULL,
    [Product_Code] nvarchar(255) NULL,
    [Product_Image] varbinary(max) NULL,
    [Product_Type] nvarchar(255) NULL,
    [Purchase_Nominal_Code] nvarchar(255) NULL,
    [Purchase_UOM] nvarchar(255) NULL,
    [Quote_Only] bit NULL,
    [Replenish_Stock_Level_Qty] float NULL,
    [Sales_Nominal_Code] nvarchar(255) NULL,
    [Sales_Price] decimal(18,4) NULL,
    [Sales_UOM] nvarchar(255) NULL,
    [Select_Default_Supplier_By] nvarchar(255) NULL,
    [TLA] bit NULL,
    [TLA_Checked] bit NULL,
    [TLA_Checked_By] int NULL,
    [TLA_Checked_On] datetime NULL,
    [WON_Required] bit NULL
)
GO

CREATE TABLE [dbo].[tblProductsBOMs] (
    [BOM_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Alternative] bit NULL,
    [C_of_A] bit NULL,
    [C_of_C] bit NULL,
    [C_of_CMP] bit NULL,
    [Carriage_Price] float NULL,
    [Component] bit NULL,
    [Component_Length] float NULL,
    [Cost_Price] float NULL,
    [Days] float NULL,
    [Eco_Qty_High] float NULL,
    [Eco_Qty_Low] float NULL,
    [External_Notes] nvarchar(max) NULL,
    [Issue_Level] nvarchar(255) NULL,
    [MFR_Order_Qty] float NULL,
    [Nominal_ID] nvarchar(255) NULL,
    [Notes] nvarchar(max) NULL,
    [Other_Costs] float NULL,
    [PE_ID] int NULL,
    [PE_IN] nvarchar(255) NULL,
    [Percent_Mark_Up] float NULL,
    [Product_ID] nvarchar(255) NULL,
    [Req_Product_Code] nvarchar(255) NULL,
    [Req_Product_Description] nvarchar(max) NULL,
    [Req_Product_Qty] float NULL,
    [RM_Cost] float NULL,
    [Routing_Stage] int NULL,
    [Set_Batch_Cost] float NULL,
    [Supplier_ID] int NULL,
    [Supplier_Part_No] nvarchar(255) NULL,
    [Testing] bit NULL,
    [Type] nvarchar(255) NULL,
    [UOM] nvarchar(255) NULL,
    [UOM_Length] float NULL,
    [Work_Center_ID] nvarchar(255) NULL,
    [Product_Code] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblProductsStandardCosts] (
    [Cost_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Anaylsis_Code] nvarchar(255) NULL,
    [Cost] float NULL,
    [Description] nvarchar(max) NULL,
    [End_Date] datetime NULL,
    [Product_Key] nvarchar(255) NULL,
    [Single_Cost] float NULL,
    [Start_Date] datetime NULL,
    [UOM] nvarchar(255) NULL,
    [Use_Custom_Multiplier] bit NULL,
    [Use_Custom_Multiplier_As_Qty] int NULL
)
GO

CREATE TABLE [dbo].[tblPurchaseEnquiryBatchEnquirieSupplierPrices] (
    [Detail_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PE_ID] int NULL,
    [DTQ] bit NULL,
    [Finished] bit NULL,
    [Lead_Time_Days] int NULL,
    [Price_Pushed_Back] bit NULL,
    [Set_Batch_Cost] float NULL,
    [Carriage] float NULL,
    [Other_Costs] float NULL,
    [Quoted_Price] float NULL,
    [Supplier_ID] int NULL,
    [Batch_Qty] float NULL,
    [PE_Detail_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblPurchaseEnquiryBatchEnquiries] (
    [Detail_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Batch_Qty] float NULL,
    [PE_Detail_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblPurchaseEnquiryDetails] (
    [Detail_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [C_of_A_Required] bit NULL,
    [C_of_C_MP_Required] bit NULL,
    [C_of_C_Required] bit NULL,
    [Description] nvarchar(max) NULL,
    [Estimation_BOM_ID] int NULL,
    [Estimation_Detail_ID] int NULL,
    [External_Notes] nvarchar(max) NULL,
    [Internal_Notes] nvarchar(max) NULL,
    [Issue_Level] nvarchar(255) NULL,
    [Item_No] int NULL,
    [PE_ID] int NULL,
    [Product_Code] nvarchar(255) NULL,
    [Sub_Level] bit NULL,
    [Testing_Required] bit NULL
)
GO

CREATE TABLE [dbo].[tblPurchaseEnquiryHeaders] (
    [PE_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Footer_Notes] nvarchar(max) NULL,
    [Header_Notes] nvarchar(max) NULL,
    [Our_Contact_No] int NULL,
    [PE_Date] datetime NULL,
    [Transport_Method_In] nvarchar(255) NULL,
    [Transport_Method_Out] nvarchar(255) NULL,
    [Sent] bit NULL
)
GO

CREATE TABLE [dbo].[tblPurchaseEnquirySuppliers] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Company] int NULL,
    [Contact_No] int NULL,
    [PE_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblPurchaseOrderDeliveryNoteDetails] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [C_Of_A_No] nvarchar(255) NULL,
    [C_Of_A_Stored] bit NULL,
    [C_of_C_No] nvarchar(255) NULL,
    [C_of_C_Not_Available] bit NULL,
    [C_Of_C_Stored] bit NULL,
    [Date_Received] datetime NULL,
    [Delivery_Note_No] nvarchar(255) NULL,
    [Invoiced] bit NULL,
    [MTC_No] nvarchar(255) NULL,
    [NT_ID] int NULL,
    [Ordered_For] nvarchar(255) NULL,
    [Packing_Note_Stored] bit NULL,
    [POD_ID] int NULL,
    [PRO_ID] int NULL,
    [Qty_Received] float NULL,
    [Stock_Transaction_Exists] bit NULL,
    [WPE_Self_Return_Done] bit NULL
)
GO

CREATE TABLE [dbo].[tblPurchaseOrderDetails] (
    [Detail_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Analysis_Code] nvarchar(255) NULL,
    [Base_Price] float NULL,
    [C_of_A_Required] bit NULL,
    [C_Of_C_Required] bit NULL,
    [Cancelled] bit NULL,
    [COSHH_Data_Sheets_Exists] bit NULL,
    [COSHH_Data_Sheets_Required] bit NULL,
    [Cost_Centre] nvarchar(255) NULL,
    [Discount_Rate] float NULL,
    [External_Notes] nvarchar(max) NULL,
    [Individual_Stock_Transactions] bit NULL,
    [Instruction_Notes] nvarchar(max) NULL,
    [Internal_Notes] nvarchar(max) NULL,
    [Invoice_Qty] float NULL,
    [Invoice_Unit_Price] float NULL,
    [Invoice_UOM] nvarchar(255) NULL,
    [Issue_Level] nvarchar(255) NULL,
    [Item_No] int NULL,
    [Material_Supplied] bit NULL,
    [MTC_Required] bit NULL,
    [Nominal_ID] nvarchar(255) NULL,
    [Non_Goods_Received] bit NULL,
    [Non_Stock_Item] bit NULL,
    [Non_Stock_Part_Description] nvarchar(max) NULL,
    [Non_Stock_Part_Number] nvarchar(255) NULL,
    [Order_Qty] float NULL,
    [Order_UOM] nvarchar(255) NULL,
    [PO_ID] int NULL,
    [Product_ID] nvarchar(255) NULL,
    [Recieved_Qty] float NULL,
    [Related_To_Asset_ID] int NULL,
    [Remake] bit NULL,
    [Rework] bit NULL,
    [Specification] nvarchar(255) NULL,
    [Testing_Required] bit NULL,
    [Total_UOM_Qty] float NULL,
    [Unit_Price] float NULL,
    [UOM_Length] float NULL,
    [VAT_Code] int NULL,
    [Who_Ordered] nvarchar(255) NULL,
    [Instructional_Notes] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblPurchaseOrderHeaders] (
    [PO_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Authorised] bit NULL,
    [Company_No] int NULL,
    [Contact_No] int NULL,
    [Conversion_Rate] float NULL,
    [Currency] nvarchar(255) NULL,
    [Date_Required] datetime NULL,
    [Delivery_Address] nvarchar(max) NULL,
    [External_Notes] nvarchar(max) NULL,
    [Internal_Notes] nvarchar(max) NULL,
    [Our_Contact_No] int NULL,
    [PO_Authorised] bit NULL,
    [Purchase_Order_Date] datetime NULL,
    [Purchase_Order_On_Hold] bit NULL,
    [Supplier_Reference] nvarchar(255) NULL,
    [Transport_Method_In] nvarchar(255) NULL,
    [Transport_Method_Out] nvarchar(255) NULL,
    [Type] nvarchar(255) NULL,
    [Cancelled_Unused] bit NULL,
    [Confirmation_Only] bit NULL,
    [Packing_Note_Required] bit NULL,
    [Private] bit NULL,
    [Show_Order_Total] bit NULL,
    [Verbal] bit NULL,
    [Acknowledged] bit NULL,
    [Acknowledged_By] nvarchar(255) NULL,
    [Acknowledged_On] datetime NULL
)
GO

CREATE TABLE [dbo].[tblPurchaseOrderRequiredDeliveries] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Batch_No] int NULL,
    [Can_Supply] bit NULL,
    [Currency] nvarchar(255) NULL,
    [Date_Required] datetime NULL,
    [NL_ID] nvarchar(255) NULL,
    [Ordered_For_Personnel_ID] int NULL,
    [POD_ID] int NULL,
    [ProductCodeIssueLevel] nvarchar(255) NULL,
    [Qty] float NULL,
    [Routing_Stage] int NULL,
    [Works_Order_No] int NULL,
    [PRO_ID] int NULL,
    [Qty_Received] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DeliveryNote] int NULL,
    [RequieredDelivery] int NULL
)
GO

CREATE TABLE [dbo].[tblQuoteBatchEnquiries] (
    [Detail_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Batch_Qty] float NULL,
    [Calc_Price] float NULL,
    [Markup] float NULL,
    [Price_Fixed] bit NULL,
    [Product_Code] nvarchar(255) NULL,
    [Quote_Detail_ID] int NULL,
    [Quoted_Price] float NULL
)
GO

CREATE TABLE [dbo].[tblQuoteDetails] (
    [Detail_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Base_Price] float NULL,
    [C_of_A] bit NULL,
    [C_of_C] bit NULL,
    [C_of_C_M] bit NULL,
    [C_of_C_MP] bit NULL,
    [Copied_From] nvarchar(255) NULL,
    [Description] nvarchar(max) NULL,
    [Discount] float NULL,
    [Estimator] int NULL,
    [External_Notes] nvarchar(max) NULL,
    [External_Reference] nvarchar(255) NULL,
    [FAIR] bit NULL,
    [Free_Issue_Material] bit NULL,
    [Gross_Value] float NULL,
    [Hide] bit NULL,
    [Internal_Notes] nvarchar(max) NULL,
    [Issue_Level] nvarchar(255) NULL,
    [Line_No] int NULL,
    [Man_Qty] float NULL,
    [Net_Price] float NULL,
    [Nominal_ID] nvarchar(255) NULL,
    [Product_Code] nvarchar(255) NULL,
    [QA_Notes] nvarchar(max) NULL,
    [Qty] float NULL,
    [Quote_ID] int NULL,
    [Routing_Copied_From_Master] bit NULL,
    [Section_Header] nvarchar(255) NULL,
    [Status] nvarchar(255) NULL,
    [Testing] bit NULL,
    [Unit_Price] float NULL,
    [UOM] nvarchar(255) NULL,
    [VAT_Amount] float NULL,
    [VAT_Code] int NULL,
    [Customer] nvarchar(255) NULL,
    [Notes] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblQuoteDetailsEstimationHeaders] (
    [Detail_ID] int NOT NULL PRIMARY KEY,
    [Estimator] int NULL
)
GO

CREATE TABLE [dbo].[tblQuoteEstimationBOMs] (
    [BOM_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Alternative] bit NULL,
    [C_of_A] bit NULL,
    [C_of_C] bit NULL,
    [C_of_C_MP] bit NULL,
    [Carriage_Price] float NULL,
    [Component] bit NULL,
    [Component_Length] float NULL,
    [Copied_From] nvarchar(255) NULL,
    [Cost_Price] float NULL,
    [Days] float NULL,
    [Eco_Qty_High] float NULL,
    [Eco_Qty_Low] float NULL,
    [External_Notes] nvarchar(max) NULL,
    [Issue_Level] nvarchar(255) NULL,
    [MFR_Order_Qty] float NULL,
    [Minimum_Order_Value] float NULL,
    [Nominal_ID] nvarchar(255) NULL,
    [Notes] nvarchar(max) NULL,
    [Other_Costs] float NULL,
    [PE_ID] int NULL,
    [PE_IN] nvarchar(255) NULL,
    [Percent_Mark_Up] float NULL,
    [Quote_Detail_ID] int NULL,
    [Quoted] bit NULL,
    [Quoted_Estimated] bit NULL,
    [Req_Product_Code] nvarchar(255) NULL,
    [Req_Product_Description] nvarchar(max) NULL,
    [Req_Product_Qty] float NULL,
    [RM_Cost] float NULL,
    [Routing_Copied_From_Master] bit NULL,
    [Routing_Stage] int NULL,
    [Set_Batch_Cost] float NULL,
    [SPE_RN] nvarchar(255) NULL,
    [Sub_Level] bit NULL,
    [Sub_Level_Complete] bit NULL,
    [Supplier_ID] int NULL,
    [Supplier_Part_No] nvarchar(255) NULL,
    [Testing] bit NULL,
    [Type] nvarchar(255) NULL,
    [UOM] nvarchar(255) NULL,
    [UOM_Length] float NULL,
    [Work_Center_ID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblQuoteEstimationRoutings] (
    [Routing_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Alternative] bit NULL,
    [Bundle_Time] float NULL,
    [Description] nvarchar(max) NULL,
    [Eco_Qty_High] float NULL,
    [Eco_Qty_Low] float NULL,
    [Hourly_Rate] float NULL,
    [Notes] nvarchar(max) NULL,
    [Piece_Work] bit NULL,
    [Prog_Minutes] float NULL,
    [Prog_No] nvarchar(255) NULL,
    [Quote_Detail_ID] int NULL,
    [Quoted_Estimated] bit NULL,
    [Requires_Inspection] bit NULL,
    [Run_As_Second_MC] bit NULL,
    [Run_Minutes] float NULL,
    [Set_Minutes] float NULL,
    [Stage] int NULL,
    [Sub_Level] bit NULL,
    [Tool_No] nvarchar(255) NULL,
    [Use_Routing] bit NULL,
    [Work_Center_ID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblQuoteEstimationRoutings_Backup] (
    [Routing_ID] int NOT NULL PRIMARY KEY,
    [Alternative] bit NULL,
    [Date_Deleted] datetime NULL,
    [Description] nvarchar(max) NULL,
    [Eco_Qty_High] float NULL,
    [Eco_Qty_Low] float NULL,
    [Hourly_Rate] float NULL,
    [Notes] nvarchar(max) NULL,
    [Piece_Work] bit NULL,
    [Prog_Minutes] float NULL,
    [Prog_No] nvarchar(255) NULL,
    [Run_Minutes] float NULL,
    [Set_Minutes] float NULL,
    [Stage] int NULL,
    [Sub_Level] bit NULL,
    [Tool_No] nvarchar(255) NULL,
    [Use_Routing] bit NULL,
    [Work_Center_ID] nvarchar(255) NULL,
    [Quote_Detail_ID] int NULL
)
GO

-- Estimate routings deleted from the estimate are kept here for Restore Deleted Lines.
CREATE TRIGGER [dbo].[trgQuoteEstimationRoutingsBackup] ON [dbo].[tblQuoteEstimationRoutings] AFTER DELETE AS
INSERT INTO [dbo].[tblQuoteEstimationRoutings_Backup] (Routing_ID, Alternative, Date_Deleted, Description, Eco_Qty_High, Eco_Qty_Low, Hourly_Rate, Notes, Piece_Work, Prog_Minutes, Prog_No, Run_Minutes, Set_Minutes, Stage, Sub_Level, Tool_No, Use_Routing, Work_Center_ID, Quote_Detail_ID)
SELECT Routing_ID, Alternative, GETDATE(), Description, Eco_Qty_High, Eco_Qty_Low, Hourly_Rate, Notes, Piece_Work, Prog_Minutes, Prog_No, Run_Minutes, Set_Minutes, Stage, Sub_Level, Tool_No, Use_Routing, Work_Center_ID, Quote_Detail_ID FROM deleted
GO

CREATE TABLE [dbo].[tblQuoteHeaders] (
    [Quote_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Conversion_Rate] float NULL,
    [Converted_PF_ID] int NULL,
    [Converted_SO_ID] int NULL,
    [Created_By] int NULL,
    [Created_On] datetime NULL,
    [Currency] nvarchar(255) NULL,
    [DeliverTo_ID] int NULL,
    [DeliverTo_Type] nvarchar(255) NULL,
    [DeliverToContact_ID] int NULL,
    [DeliveryTime] datetime NULL,
    [External_Notes] nvarchar(max) NULL,
    [Hide_Total] float NULL,
    [Internal_Contact] int NULL,
    [Internal_Notes] nvarchar(max) NULL,
    [Modified_By] int NULL,
    [Modified_On] datetime NULL,
    [PO_No] nvarchar(255) NULL,
    [Quote_Authorised] bit NULL,
    [Quote_Client] int NULL,
    [Quote_Company] int NULL,
    [Quote_Date] datetime NULL,
    [Quote_Rep_Code] int NULL,
    [QuoteTo_ID] int NULL,
    [QuoteTo_Type] nvarchar(255) NULL,
    [QuoteToContact_ID] int NULL,
    [Reference] nvarchar(255) NULL,
    [Return_By_Date] datetime NULL,
    [Typed_Address] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblRegions] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Region] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblRemittanceDetails] (
    [Reference] nvarchar(255) NOT NULL PRIMARY KEY,
    [Date_Remittance_Sent] datetime NULL,
    [Destination] nvarchar(255) NULL,
    [Recipient] nvarchar(255) NULL,
    [Remittance_Trans_Method] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblRouteCardPrintData] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BOM_ID] int NULL,
    [C_of_A] bit NULL,
    [C_of_C] bit NULL,
    [Carriage_Price] float NULL,
    [Cost_Price] float NULL,
    [Description] nvarchar(max) NULL,
    [External_Notes] nvarchar(max) NULL,
    [First_Off_Date] datetime NULL,
    [First_Off_Inspector] nvarchar(255) NULL,
    [First_Off_Location] nvarchar(255) NULL,
    [First_Off_Op_Sig] nvarchar(255) NULL,
    [First_Off_Qty] int NULL,
    [Hourly_Rate] float NULL,
    [Intended_Suppler_Name] nvarchar(255) NULL,
    [Internal_Notes] nvarchar(max) NULL,
    [Is_Routing] bit NULL,
    [Issue_Level] nvarchar(255) NULL,
    [Last_Calc_Start_Date] datetime NULL,
    [Linked_Sales_Orders_String] nvarchar(255) NULL,
    [Percent_Mark_Up] float NULL,
    [Print_ID] nvarchar(255) NULL,
    [PRO_ID] int NULL,
    [Product_In_DB] bit NULL,
    [Product_Made_Before] bit NULL,
    [Prog_Minutes] float NULL,
    [Prog_No] nvarchar(255) NULL,
    [Req_Product_Code] nvarchar(255) NULL,
    [Req_Product_Qty] float NULL,
    [Routing_ID] int NULL,
    [Run_Minutes] float NULL,
    [Set_Batch_Cost] float NULL,
    [Set_Minutes] float NULL,
    [Stage] int NULL,
    [Testing] bit NULL,
    [Tool_No] nvarchar(255) NULL,
    [Top_Level_PRO_ID] int NULL,
    [UOM] nvarchar(255) NULL,
    [Work_Center_ID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblRoutingRecordCount] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Actual_BOM_Count] int NULL,
    [Actual_Routing_Count] int NULL,
    [Created_By] nvarchar(255) NULL,
    [Created_On] nvarchar(255) NULL,
    [Last_BOM_Count] int NULL,
    [Last_Routing_Count] int NULL
)
GO

CREATE TABLE [dbo].[tblSFDCEntries] (
    [Entry_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Booking_Date] datetime NULL,
    [Created_On] datetime NULL,
    [End_Time] datetime NULL,
    [Entered_By] int NULL,
    [Entry_Complete] bit NULL,
    [Hourly_Charge_Rate] float NULL,
    [Hourly_Cost_Rate] float NULL,
    [Hourly_Pay_Rate] float NULL,
    [Notes] nvarchar(max) NULL,
    [PRO_ID] int NULL,
    [PRO_Routing_ID] int NULL,
    [Product_Code] nvarchar(255) NULL,
    [QTY_Complete] int NULL,
    [Stage] int NULL,
    [Stage_Complete] bit NULL,
    [Stage_Description] nvarchar(max) NULL,
    [Start_Time] datetime NULL,
    [Work_Centre] nvarchar(255) NULL,
    [Work_Centre_Hourly_Rate] float NULL,
    [Personnel_ID] int NULL,
    [Lights_Out] bit NULL,
    [Machine_No] nvarchar(255) NULL,
    [Prog] bit NULL,
    [Remake] bit NULL,
    [Rework] bit NULL,
    [Run] bit NULL,
    [Second_MC] bit NULL,
    [Set] bit NULL
)
GO

CREATE TABLE [dbo].[tblSFDCOperationsOverrunLog] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Reason_Stage_Overran] nvarchar(255) NULL,
    [SFDC_Record] int NULL
)
GO

CREATE TABLE [dbo].[tblSalesCategories] (
    [Category_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Category] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblSalesInvoiceCCDetails] (
    [CC_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Condition] nvarchar(255) NULL,
    [Inspected_By] int NULL,
    [Numbering] nvarchar(255) NULL,
    [SI_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblSalesInvoiceDetails] (
    [Detail_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Base_Price] float NULL,
    [Custom_Multiplier] float NULL,
    [Description] nvarchar(max) NULL,
    [External_Notes] nvarchar(max) NULL,
    [External_Reference] nvarchar(255) NULL,
    [Final_Inspection_By] int NULL,
    [Final_Inspection_By_Name] nvarchar(255) NULL,
    [Gross_Value] float NULL,
    [Invoice_Only] bit NULL,
    [Issue_Level] nvarchar(255) NULL,
    [Line_No] int NULL,
    [Net_Price] float NULL,
    [Nominal_Code] nvarchar(255) NULL,
    [Notes] nvarchar(max) NULL,
    [Packing_Notes] nvarchar(max) NULL,
    [PO_IN] nvarchar(255) NULL,
    [PO_No] nvarchar(255) NULL,
    [Product_Code] nvarchar(255) NULL,
    [Qty] float NULL,
    [SI_ID] int NULL,
    [SOD_ID] int NULL,
    [TBA] bit NULL,
    [Unit_Price] float NULL,
    [UOM] nvarchar(255) NULL,
    [VAT_Amount] float NULL,
    [VAT_Code] int NULL
)
GO

CREATE TABLE [dbo].[tblSalesInvoiceHeaders] (
    [SI_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Able_To_Print] bit NULL,
    [Auto_Posted] bit NULL,
    [Cancelled] bit NULL,
    [Carriage_Charged] bit NULL,
    [Carriage_Cost] float NULL,
    [Conversion_Rate] float NULL,
    [Created_By] int NULL,
    [Created_On] datetime NULL,
    [Credit_Note] bit NULL,
    [Currency] nvarchar(255) NULL,
    [DeliverTo_ID] int NULL,
    [DeliverTo_Type] nvarchar(255) NULL,
    [DeliverToContact_ID] int NULL,
    [DeliveryTime] datetime NULL,
    [Driver] int NULL,
    [Due_Date] datetime NULL,
    [Euros_Exchange_Rate] float NULL,
    [External_Notes] nvarchar(max) NULL,
    [Hide_Total] float NULL,
    [Internal_Contact] int NULL,
    [Internal_Notes] nvarchar(max) NULL,
    [Invoice_In_Euros] bit NULL,
    [Invoice_On_Hold] bit NULL,
    [Invoice_Open] bit NULL,
    [Invoice_Printed] bit NULL,
    [InvoiceTo_ID] int NULL,
    [InvoiceTo_Type] nvarchar(255) NULL,
    [InvoiceToContact_ID] int NULL,
    [Modified_By] int NULL,
    [Modified_On] datetime NULL,
    [Packing_Note_Printed] bit NULL,
    [PDF_Created] bit NULL,
    [PO_No] nvarchar(255) NULL,
    [Posted_To_Sales_Ledger] bit NULL,
    [Private] bit NULL,
    [QA_Notes] nvarchar(max) NULL,
    [Reference] nvarchar(255) NULL,
    [Send_CCPAK_With_Transmission] bit NULL,
    [Send_PN_With_Transmission] bit NULL,
    [SI_Authorised] bit NULL,
    [SI_Client] int NULL,
    [SI_Company] int NULL,
    [SI_Date] datetime NULL,
    [SI_ID_String] nvarchar(255) NULL,
    [SI_Rep_Code] int NULL,
    [SO_ID] int NULL,
    [Transmission_Method] nvarchar(255) NULL,
    [Transport_Method] nvarchar(255) NULL,
    [Typed_Address] nvarchar(max) NULL,
    [Typed_Address_Invoice] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblSalesInvoiceLabelPrintData] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Customer_Name] nvarchar(255) NULL,
    [Description] nvarchar(max) NULL,
    [Issue_Level] nvarchar(255) NULL,
    [Item_No] int NULL,
    [Our_Reference] nvarchar(255) NULL,
    [Packing_Note_String] nvarchar(255) NULL,
    [PO_IN] nvarchar(255) NULL,
    [PO_No] nvarchar(255) NULL,
    [Print_ID] nvarchar(255) NULL,
    [PRO_ID] int NULL,
    [Product_Code] nvarchar(255) NULL,
    [QR_Label_1] varbinary(max) NULL,
    [Qty] float NULL,
    [SI_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblSalesInvoiceLinkProductionOrder] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Detail_ID] int NULL,
    [PRO_ID] int NULL,
    [SI_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblSalesOrderChanges] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Cancelled] bit NULL,
    [Date_Changed] datetime NULL,
    [New_Price] float NULL,
    [New_Qty] float NULL,
    [Old_Price] float NULL,
    [Old_Qty] float NULL,
    [SOD_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblSalesOrderCustomChecks] (
    [Requirement_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Requirement_Description] nvarchar(max) NULL,
    [Sort_Order] int NULL
)
GO

CREATE TABLE [dbo].[tblSalesOrderCustomChecks_SalesOrderHeaders] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Checked] bit NULL,
    [Checked_By] nvarchar(255) NULL,
    [DateTime_Checked] datetime NULL,
    [Requirement_ID] int NULL,
    [SO_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblSalesOrderDetails] (
    [Detail_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Base_Price] float NULL,
    [C_of_A] bit NULL,
    [C_of_C] bit NULL,
    [C_of_C_M] bit NULL,
    [C_of_C_MP] bit NULL,
    [Cancelled] bit NULL,
    [Copied_From] nvarchar(255) NULL,
    [Custom_Multiplier] float NULL,
    [Date_Cancelled] datetime NULL,
    [Description] nvarchar(max) NULL,
    [Despatched_Qty] float NULL,
    [Discount] float NULL,
    [External_Notes] nvarchar(max) NULL,
    [External_Reference] nvarchar(255) NULL,
    [FAIR] bit NULL,
    [Free_Issue_Material] bit NULL,
    [Gross_Value] float NULL,
    [Hide] bit NULL,
    [Internal_Notes] nvarchar(max) NULL,
    [Issue_Level] nvarchar(255) NULL,
    [Last_SI_ID] int NULL,
    [Line_No] int NULL,
    [Net_Price] float NULL,
    [Nominal_ID] nvarchar(255) NULL,
    [PO_Item_No] nvarchar(255) NULL,
    [Product_Code] nvarchar(255) NULL,
    [QA_Notes] nvarchar(max) NULL,
    [Qty] float NULL,
    [Quote_Detail_ID] int NULL,
    [Section_Header] nvarchar(255) NULL,
    [SO_ID] int NULL,
    [Status] nvarchar(255) NULL,
    [TBA] bit NULL,
    [Testing] bit NULL,
    [Unit_Price] float NULL,
    [UOM] nvarchar(255) NULL,
    [VAT_Amount] float NULL,
    [VAT_Code] int NULL,
    [Order_Acknowledged] nvarchar(255) NULL,
    [Routing_Copied_From_Master] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblSalesOrderHeaders] (
    [SO_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Carriage_Charged] bit NULL,
    [Carriage_Cost] float NULL,
    [Conversion_Rate] float NULL,
    [Created_By] int NULL,
    [Created_On] datetime NULL,
    [Currency] nvarchar(255) NULL,
    [DeliverTo_ID] int NULL,
    [DeliverTo_Type] nvarchar(255) NULL,
    [DeliverToContact_ID] int NULL,
    [DeliveryTime] datetime NULL,
    [External_Notes] nvarchar(max) NULL,
    [Hide_Total] float NULL,
    [Internal_Contact] int NULL,
    [Internal_Notes] nvarchar(max) NULL,
    [InvoiceTo_ID] int NULL,
    [InvoiceTo_Type] nvarchar(255) NULL,
    [InvoiceToContact_ID] int NULL,
    [Modified_By] int NULL,
    [Modified_On] datetime NULL,
    [PF_ID] int NULL,
    [PO_No] nvarchar(255) NULL,
    [Private] bit NULL,
    [Quote_ID] int NULL,
    [Reference] nvarchar(255) NULL,
    [Show_Total] bit NULL,
    [SO_Authorised] bit NULL,
    [SO_Client] int NULL,
    [SO_Company] int NULL,
    [SO_Date] datetime NULL,
    [SO_Due_Date] datetime NULL,
    [SO_Rep_Code] int NULL,
    [Typed_Address] nvarchar(max) NULL,
    [Typed_Address_Invoice] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblSalesOrderRequiredDeliveries] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Batch_No] int NULL,
    [C_Of_A_No] int NULL,
    [C_of_C_No] nvarchar(255) NULL,
    [C_of_C_Not_Available] bit NULL,
    [Credit_Note] bit NULL,
    [Date_Required] datetime NULL,
    [Date_Sent] datetime NULL,
    [PO_Item_No] nvarchar(255) NULL,
    [Production_Delivery_Date] datetime NULL,
    [Qty] float NULL,
    [Qty_Sent] float NULL,
    [SI_ID] int NULL,
    [SI_Line_No] int NULL,
    [SID_ID] int NULL,
    [SOD_ID] int NULL,
    [Stock_Allocated] bit NULL,
    [Stock_Fully_Allocated] bit NULL,
    [Take_From_Stock] bit NULL,
    [Item_Has_Been_Sent] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblSalesOrderRoutingBOMs] (
    [BOM_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Alternative] bit NULL,
    [C_of_A] bit NULL,
    [C_of_C] bit NULL,
    [Carriage_Price] float NULL,
    [Component] bit NULL,
    [Component_Length] float NULL,
    [Cost_Price] float NULL,
    [Days] float NULL,
    [Eco_Qty_High] float NULL,
    [Eco_Qty_Low] float NULL,
    [External_Notes] nvarchar(max) NULL,
    [Issue_Level] nvarchar(255) NULL,
    [MFR_Order_Qty] float NULL,
    [Nominal_ID] nvarchar(255) NULL,
    [Notes] nvarchar(max) NULL,
    [Other_Costs] float NULL,
    [PE_ID] int NULL,
    [PE_IN] nvarchar(255) NULL,
    [Percent_Mark_Up] float NULL,
    [Req_Product_Code] nvarchar(255) NULL,
    [Req_Product_Description] nvarchar(max) NULL,
    [Req_Product_Qty] float NULL,
    [RM_Cost] float NULL,
    [Routing_Stage] int NULL,
    [Set_Batch_Cost] float NULL,
    [SO_Detail_ID] int NULL,
    [Sub_Level] bit NULL,
    [Supplier_ID] int NULL,
    [Supplier_Part_No] nvarchar(255) NULL,
    [Testing] bit NULL,
    [Type] nvarchar(255) NULL,
    [UOM] nvarchar(255) NULL,
    [UOM_Length] float NULL,
    [Work_Center_ID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblSalesOrderRoutingRoutings] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Alternative] bit NULL,
    [Bundle_Time] float NULL,
    [Description] nvarchar(max) NULL,
    [Eco_Qty_High] float NULL,
    [Eco_Qty_Low] float NULL,
    [Hourly_Rate] float NULL,
    [Notes] nvarchar(max) NULL,
    [Piece_Work] bit NULL,
    [Prog_Minutes] float NULL,
    [Prog_No] nvarchar(255) NULL,
    [Requires_Inspection] bit NULL,
    [Run_As_Second_MC] bit NULL,
    [Run_Minutes] float NULL,
    [Set_Minutes] float NULL,
    [SO_Detail_ID] int NULL,
    [Stage] int NULL,
    [Sub_Level] bit NULL,
    [Tool_No] nvarchar(255) NULL,
    [Use_Routing] bit NULL,
    [Work_Center_ID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblStockTransactions] (
    [Transaction_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date] datetime NULL,
    [Product_Key] nvarchar(255) NULL,
    [Qty] float NULL,
    [Qty_Used] float NULL,
    [Sending_Object_ID] int NULL,
    [Sending_Object_Type] nvarchar(255) NULL,
    [Transaction_Type] nvarchar(255) NULL,
    [Sending_Object_Parent_ID] int NULL,
    [State] nvarchar(50) NULL,
    [Notes] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblStockTransactions_tblAllocationObjects] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Object_ID] int NULL,
    [Object_Table_Name] nvarchar(255) NULL,
    [Qty] float NULL,
    [Transaction_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblSupplierNonConformanceDetails] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PO_IN] int NULL,
    [POD_ID] int NULL,
    [Qty_Received] float NULL,
    [Qty_Rejected] float NULL,
    [SNC_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblSupplierNonConformanceHeaders] (
    [SNC_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date_Raised] datetime NULL,
    [Our_Contact_ID] int NULL,
    [PO_ID] int NULL,
    [SNC_Authorised] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblSupplierQualityRequirements] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [C_of_A_Reqd_Mat] bit NULL,
    [C_of_C_Reqd_Mach_Proc] bit NULL,
    [C_of_C_Reqd_Mat] bit NULL,
    [C_of_C_Required] bit NULL,
    [Company_ID] int NULL,
    [Created_By] int NULL,
    [Created_On] datetime NULL,
    [External_Ref_Required] bit NULL,
    [FAIR_Reqd] bit NULL,
    [For_Company_ID] int NULL,
    [Modified_By] int NULL,
    [Modified_On] datetime NULL,
    [MTC_Required] bit NULL,
    [Other_Requirements] nvarchar(max) NULL,
    [Special_Requirements] nvarchar(max) NULL,
    [Testing_Required] bit NULL
)
GO

CREATE TABLE [dbo].[tblTransmissionTransactions] (
    [Transmission_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Document_Type] nvarchar(255) NULL,
    [Transaction_By] nvarchar(255) NULL,
    [Transaction_Date] datetime NULL,
    [Transaction_Notes] nvarchar(max) NULL,
    [Transaction_Type] nvarchar(255) NULL,
    [Transmission_Object] nvarchar(255) NULL,
    [Transmission_Object_ID] int NULL,
    [Transaction_Email_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblTransportMethods] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Method] nvarchar(255) NULL,
    [Default] bit NULL
)
GO

CREATE TABLE [dbo].[tblUserGridSettings] (
    [Grid_UserID] nvarchar(255) NOT NULL PRIMARY KEY,
    [Date_Saved] datetime NULL,
    [Grid] nvarchar(255) NULL,
    [User_ID] int NULL,
    [Value] varbinary(max) NULL
)
GO

CREATE TABLE [dbo].[tblVATCodes] (
    [No] int NOT NULL PRIMARY KEY,
    [Rate] float NULL,
    [Description] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblWorkCentreRateHistory] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Changed_By] int NULL,
    [Date] datetime NULL,
    [Hourly_Rate] float NULL,
    [Reason_For_Change] nvarchar(255) NULL,
    [WC_Code] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblWorkCentres] (
    [WC_Code] nvarchar(255) NOT NULL PRIMARY KEY,
    [Currently_Available] bit NULL,
    [Description] nvarchar(max) NULL,
    [Direct] bit NULL,
    [Hourly_Rate] float NULL,
    [Include_Product_Code_On_Orders] bit NULL,
    [Lead_Time] float NULL,
    [Mark_Up] float NULL,
    [Nominal_Sales_ID] nvarchar(255) NULL,
    [Std_Op_Description] nvarchar(max) NULL,
    [Automatic_Time_Input] bit NULL,
    [Capacity] float NULL,
    [Category] nvarchar(255) NULL,
    [Color_RGB] nvarchar(255) NULL,
    [Cost_Centre] nvarchar(255) NULL,
    [Max_Capacity_Hours_Per_Machine_Per_Week] float NULL,
    [Non_Productive] bit NULL,
    [Parent_WC_Code] nvarchar(255) NULL,
    [Piece_Work] bit NULL,
    [Selected] bit NULL,
    [Sort_Code] nvarchar(255) NULL,
    [Standard_End_Time] datetime NULL,
    [Standard_Start_Time] datetime NULL,
    [Sub_Contract] bit NULL,
    [Type] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblYearEndFileDetails] (
    [Detail_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Account_Group] nvarchar(255) NULL,
    [Checked_By] int NULL,
    [Checked_On] datetime NULL,
    [Closing_Balance] float NULL,
    [Nominal_Code] nvarchar(255) NULL,
    [Notes] nvarchar(max) NULL,
    [Opening_Balance] float NULL,
    [Updated] bit NULL,
    [YEF_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblYearEndFileHeaders] (
    [YEF_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Created_By] int NULL,
    [Created_On] datetime NULL,
    [End_Date] datetime NULL,
    [Start_Date] datetime NULL
)
GO

CREATE TABLE [dbo].[tblAuthorisedLockedClockingSFDCPeriods] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Approved] bit NULL,
    [Approved_By] nvarchar(255) NULL,
    [Authorised] bit NULL,
    [Authorised_By] nvarchar(255) NULL,
    [Date_Approved] datetime NULL,
    [Date_Authorised] datetime NULL,
    [Date_Locked] datetime NULL,
    [Declined] bit NULL,
    [End_Date] datetime NULL,
    [Locked] bit NULL,
    [Locked_By] nvarchar(255) NULL,
    [Personnel_ID] int NULL,
    [Start_Date] datetime NULL,
    [Declined_By] nvarchar(255) NULL,
    [Date_Declined] datetime NULL,
    [Decline_Reason] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblClockings] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Clocked_In_Time] datetime NULL,
    [Personnel_ID] int NULL,
    [Rounded_In_Time] datetime NULL,
    [Rounded_Out_Time] datetime NULL,
    [Visitor] bit NULL,
    [Clocked_Out_Time] datetime NULL,
    [Clocking_ID] int NULL,
    [Clocking_Complete] bit NULL,
    [Location] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblCommunications] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Sending_Object_ID] int NULL,
    [Sending_Object_Type] nvarchar(255) NULL,
    [Related_Company] int NULL,
    [Related_Contact] int NULL,
    [Related_Email] nvarchar(255) NULL,
    [Communication_Type] nvarchar(255) NULL,
    [Communication_Subject] nvarchar(max) NULL,
    [Communication_Content] nvarchar(max) NULL,
    [Document_Type] nvarchar(255) NULL,
    [Date_Added] datetime NULL,
    [Communication_By] nvarchar(255) NULL,
    [Communication_By_ID] int NULL,
    [Communication_Had_Attachment] bit NULL
)
GO

CREATE TABLE [dbo].[tblCompaniesSupplierISOApprovalDetails] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Approval_No] nvarchar(255) NULL,
    [Company_ID] int NULL,
    [Expiry_Date] datetime NULL
)
GO

CREATE TABLE [dbo].[tblCompanyHandbookDetails] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Detail_No] int NULL,
    [Title] nvarchar(255) NULL,
    [Version_No] int NULL
)
GO

CREATE TABLE [dbo].[tblCompanyHandbookPersonnelReadStates] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date] datetime NULL,
    [Document_ID] int NULL,
    [Personnel_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblCustomReportTemplateHeaders] (
    [Template_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Report_Title] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblDateKeeperAlarms] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Alarm_Status] nvarchar(255) NULL,
    [Event_ID] int NULL,
    [Alarm_Date_Time] datetime NULL
)
GO

CREATE TABLE [dbo].[tblDateKeeperEvents] (
    [Event_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date] datetime NULL,
    [No] int NULL,
    [Owner_ID] int NULL,
    [End_Time] datetime NULL,
    [Event_Type] nvarchar(255) NULL,
    [Hol_Abs_Sick_Record] nvarchar(255) NULL,
    [Start_Time] datetime NULL,
    [Training] bit NULL,
    [Cancelled] bit NULL,
    [Completed] bit NULL,
    [Created_By] nvarchar(255) NULL,
    [Created_By_ID] int NULL,
    [Created_On] datetime NULL,
    [Event_Details] nvarchar(max) NULL,
    [Event_Notes] nvarchar(max) NULL,
    [Event_Subject] nvarchar(255) NULL,
    [Link_Application] nvarchar(255) NULL,
    [Private] bit NULL,
    [Related_Asset_ID] int NULL,
    [RTF_Description] nvarchar(max) NULL,
    [Target_Date] datetime NULL,
    [Work_Center] nvarchar(255) NULL,
    [Bank_Holiday] bit NULL
)
GO

CREATE TABLE [dbo].[tblDateKeeperEvents_Attachments] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Attachment] int NULL,
    [Event] int NULL
)
GO

CREATE TABLE [dbo].[tblDateKeeperEvents_Recipients] (
    [OID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Event] int NULL,
    [Recipient] int NULL,
    [Confirmed] bit NULL,
    [Email_Sent] bit NULL
)
GO

CREATE TABLE [dbo].[tblDelegatedTasks] (
    [Task_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Assigned_To] int NULL,
    [Cancelled_On] datetime NULL,
    [Completed_On] datetime NULL,
    [Delegated_By] int NULL,
    [Progress] nvarchar(255) NULL,
    [Completed_By] int NULL,
    [Completion_Note] nvarchar(max) NULL,
    [Delegated_By_Company] nvarchar(255) NULL,
    [Delegated_By_Logon] nvarchar(255) NULL,
    [Delegated_By_Name] nvarchar(255) NULL,
    [Delegated_On] datetime NULL,
    [Detail] nvarchar(max) NULL,
    [Due_On] datetime NULL,
    [Priority] nvarchar(255) NULL,
    [Summary] nvarchar(max) NULL,
    [Cancelled_By] int NULL
)
GO

CREATE TABLE [dbo].[tblEmployeeHoursEmails] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date_Sent] datetime NULL,
    [Email_Address] nvarchar(max) NULL,
    [Failure_Reason] nvarchar(255) NULL,
    [First_Week] int NULL,
    [Notes] nvarchar(max) NULL,
    [Period_End] nvarchar(255) NULL,
    [Period_Start] nvarchar(255) NULL,
    [Personnel_ID] int NULL,
    [Second_Week] int NULL,
    [Sent_By_Name] nvarchar(255) NULL,
    [Special_Notes] nvarchar(max) NULL,
    [Status] nvarchar(255) NULL,
    [Subject] nvarchar(255) NULL,
    [Total_Hours] float NULL
)
GO

CREATE TABLE [dbo].[tblErrorLogs] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Error] nvarchar(max) NULL,
    [PRO_ID] int NULL,
    [Logged_On] datetime NULL
)
GO

CREATE TABLE [dbo].[tblEvents_Assets] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Asset_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblEvents_PurchaseOrders] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PO_ID] int NULL,
    [Event] int NULL
)
GO

CREATE TABLE [dbo].[tblEvents_Quotes] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Quote_ID] int NULL,
    [Event] int NULL
)
GO

CREATE TABLE [dbo].[tblEvents_SalesInvoices] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SI_ID] int NULL,
    [Event] int NULL
)
GO

CREATE TABLE [dbo].[tblJournalCreationLog] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Reference] nvarchar(255) NULL,
    [Personnel_ID] int NULL,
    [PRO_ID] int NULL,
    [Work_Centre] nvarchar(255) NULL,
    [Value] float NULL
)
GO

CREATE TABLE [dbo].[tblJournalCreationLogArchive] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Personnel_ID] int NULL,
    [PRO_ID] int NULL,
    [Work_Centre] nvarchar(255) NULL,
    [Value] float NULL
)
GO

CREATE TABLE [dbo].[tblKiiKeys] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Description] nvarchar(max) NULL,
    [Key_Type] nvarchar(255) NULL,
    [Current_State] nvarchar(255) NULL,
    [Last_Entry] nvarchar(255) NULL,
    [Personnel_ID] int NULL,
    [Slot] int NULL,
    [Slot_No] int NULL,
    [State] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblKiiPermissions] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date_Allowed] datetime NULL,
    [Key_ID] int NULL,
    [Personnel_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblKiiTransactionLog] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date] datetime NULL,
    [Action] nvarchar(255) NULL,
    [Key_ID] int NULL,
    [Mileage] float NULL,
    [Personnel_ID] int NULL,
    [Slot_No] int NULL
)
GO

CREATE TABLE [dbo].[tblMailMergeLists] (
    [MML_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(255) NULL,
    [Description] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblMML_Personnel] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MML_ID] int NULL,
    [Personnel_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblNotifications] (
    [Notification_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Raised_On] datetime NULL,
    [Audience] nvarchar(255) NULL,
    [Category] nvarchar(255) NULL,
    [Summary] nvarchar(max) NULL,
    [Detail] nvarchar(max) NULL,
    [Raised_By] int NULL,
    [Reference] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblNotificationsRead] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Personnel_ID] int NULL,
    [Notification_ID] int NULL,
    [Read_On] datetime NULL
)
GO

CREATE TABLE [dbo].[tblPersonnelAdditionsAndDeductions] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Description] nvarchar(max) NULL,
    [Enabled] bit NULL,
    [End_Date] datetime NULL,
    [Fixed_Value_Adjustment] float NULL,
    [Frequency] int NULL,
    [Last_Calculated_Value] float NULL,
    [Notes] nvarchar(max) NULL,
    [Percent_Value_Adjustment] float NULL,
    [Percentage] float NULL,
    [Personnel_ID] int NULL,
    [Reference] nvarchar(255) NULL,
    [Start_Date] datetime NULL,
    [Until] datetime NULL
)
GO

CREATE TABLE [dbo].[tblPersonnelAnonymizationLog] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Personnel_ID] int NULL,
    [Anonymized_By] nvarchar(255) NULL,
    [Anonymized_On] datetime NULL
)
GO

CREATE TABLE [dbo].[tblPersonnelDataDisclosureLog] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Personnel_ID] int NULL,
    [Produced_By] nvarchar(255) NULL,
    [Produced_On] datetime NULL,
    [Folder] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblPersonnelPermissions] (
    [Link_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Permission_Value] nvarchar(255) NULL,
    [Permission_ID] int NULL,
    [Personnel_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblPersonnelRateEnhancement] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [From_Date] datetime NULL,
    [Increase] float NULL,
    [Per] int NULL,
    [Personnel_ID] int NULL,
    [Rate_Increase] float NULL,
    [Reason] nvarchar(255) NULL,
    [Reason_For_Enhancement] nvarchar(255) NULL,
    [Until] datetime NULL,
    [Until_Date] datetime NULL,
    [Work_Centre] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblPersonnelSkills] (
    [Skill_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Description] nvarchar(max) NULL,
    [Sort_No] int NULL,
    [Title] nvarchar(255) NULL,
    [Work_Centre] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblPersonnelSkills_Personnel] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Personnel_ID] int NULL,
    [Skill_ID] int NULL,
    [Value] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblPettyCashExpenseHeaders] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Bank_Account] nvarchar(255) NULL,
    [Claim_Date] datetime NULL,
    [Claimed] bit NULL,
    [Gross] float NULL,
    [Gross_Value] float NULL,
    [Group_No] int NULL,
    [Notes] nvarchar(max) NULL,
    [Payment_Method] nvarchar(255) NULL,
    [Personnel_ID] int NULL,
    [Posted] bit NULL,
    [Receipt_Date] datetime NULL,
    [Receipt_Value] float NULL,
    [Reference] nvarchar(255) NULL,
    [Supplier] nvarchar(255) NULL,
    [Supplier_Name] nvarchar(255) NULL,
    [VAT] float NULL,
    [VAT_Value] float NULL
)
GO

CREATE TABLE [dbo].[tblProductsRoutings] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Alternative] bit NULL,
    [Product_ID] int NULL,
    [Routing_Stage] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblPurchaseOrderPrePayments] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [POD_ID] int NULL,
    [Start_Date] datetime NULL,
    [No_Of_Months] int NULL,
    [Analysis_Code] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblPurchaseOrderExtraLines] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Description] nvarchar(max) NULL,
    [Nominal_ID] nvarchar(255) NULL,
    [UOM] nvarchar(255) NULL,
    [NGR] bit NULL
)
GO

CREATE TABLE [dbo].[tblQuoteFrontEndReviews] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Completed] bit NULL,
    [SOD_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblRolePermissions] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Permission_ID] int NULL,
    [Permission_Value] nvarchar(255) NULL,
    [Personnel_Role] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblRoutingChanges] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Object_Type] nvarchar(255) NULL,
    [Object_ID] int NULL,
    [Object_Key] nvarchar(255) NULL,
    [Stage] int NULL,
    [Field_Changed] nvarchar(255) NULL,
    [Old_Value] nvarchar(max) NULL,
    [New_Value] nvarchar(max) NULL,
    [Changed_By] nvarchar(255) NULL,
    [Changed_On] datetime NULL,
    [Notes] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblSpeedDialFavourites] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Sort_Order] int NULL,
    [Method_ID] int NULL,
    [Personnel_ID] int NULL,
    [Created_On] datetime NULL
)
GO

CREATE TABLE [dbo].[tblStockTransactions_tblRequiredDeliveries] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Transaction_ID] int NULL
)
GO

CREATE TABLE [dbo].[tblTAEmergencyPrint] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Personnel_Name] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblTimesheetFortnightPrintData] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Print_ID] nvarchar(255) NULL,
    [Clock_No] int NULL,
    [Personnel_Name] nvarchar(255) NULL,
    [Week_Ending] datetime NULL,
    [Hours_Worked] float NULL,
    [Overtime_Hours] float NULL,
    [Holiday_Hours] float NULL,
    [Sick_Paid_Hours] float NULL,
    [Sick_Unpaid_Hours] float NULL,
    [Absence_Paid_Hours] float NULL,
    [Absence_Unpaid_Hours] float NULL
)
GO

CREATE TABLE [dbo].[tblTools_PRORoutings] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Routing_ID] int NULL,
    [Tool_No] nvarchar(255) NULL,
    [Prog_No] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblUserSettings] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Setting] nvarchar(255) NULL,
    [User_ID] int NULL,
    [BoolValue] bit NULL,
    [DoubleValue] float NULL,
    [IntValue] int NULL,
    [StringValue] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblBankHolidayAndShutdownDays] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date] datetime NULL
)
GO
