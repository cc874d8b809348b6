/*
 * Builds and saves a sales invoice header from a sales order. It copies the order's parties,
 * contacts, notes, currency and carriage data, then appends default invoice notes from global
 * settings. It also decides whether the invoice may be printed and sets a due date from the
 * invoice-to party. Lines cannot be created through this class.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN.Common_Code;

namespace NORNEREN.frmSelling{
    class CreateInvoiceFromSalesOrder : ICreateInvoice {
        public tblSalesInvoiceHeaders createHeader(Object sourceHeader) 
        {
            // Input that is not a tblSalesOrderHeaders becomes null, and the first SO access then
            // throws a NullReferenceException.
            tblSalesOrderHeaders SO = sourceHeader as tblSalesOrderHeaders;
            // If the settings row is missing, the notes to append are an empty string.
            tblGlobalSettings gs = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_Invoice_Header_Notes");
            string invoiceHeaderNotes = "";
            if (gs != null) { invoiceHeaderNotes = gs.StringValue; }
            tblSalesInvoiceHeaders returnHeader = new tblSalesInvoiceHeaders();
                returnHeader.SI_Date = DateTime.Now.Date;
                returnHeader.PO_No = SO.PO_No;
                returnHeader.Reference = SO.Reference;
                returnHeader.SO_ID = SO.SO_ID;
                returnHeader.SI_Company = SO.SO_Company;
                returnHeader.SI_Rep_Code = SO.SO_Rep_Code;
                returnHeader.SI_Client = SO.SO_Client;
                returnHeader.Internal_Contact = SO.Internal_Contact;
                returnHeader.InvoiceTo_Type = SO.InvoiceTo_Type;
                returnHeader.InvoiceTo_ID = SO.InvoiceTo_ID;
                returnHeader.DeliverTo_Type = SO.DeliverTo_Type;
                returnHeader.DeliverTo_ID = SO.DeliverTo_ID;
                returnHeader.InvoiceToContact_ID = SO.InvoiceToContact_ID;
                returnHeader.DeliverToContact_ID = SO.DeliverToContact_ID;
                returnHeader.DeliveryTime = SO.DeliveryTime;
                returnHeader.Internal_Notes = SO.Internal_Notes;
                returnHeader.External_Notes = SO.External_Notes;
                //Append invoice header notes from settings to the external notes
                if (returnHeader.External_Notes == null || returnHeader.External_Notes.Trim() == "") {
                    returnHeader.External_Notes = invoiceHeaderNotes;
                }
                else {
                    returnHeader.External_Notes = returnHeader.External_Notes + System.Environment.NewLine + invoiceHeaderNotes;
                }
                returnHeader.Currency = SO.Currency;
                returnHeader.Conversion_Rate = SO.Conversion_Rate;
                returnHeader.Created_By = Convert.ToInt32(frmShell.User_ID);
                returnHeader.Created_On = DateTime.Now;
                returnHeader.Hide_Total = SO.Hide_Total;
                returnHeader.Invoice_Open = true;

                //Copy Carriage data onto new invoice
                CarriageAlreadyCharged.CopyOntoNewInvoice(SO,returnHeader);

                returnHeader.Able_To_Print = true;
                //Check PO No
                if (returnHeader.PO_No == "Verbal") {
                    returnHeader.Able_To_Print = false;
                }
                else {   //Check Carriage
                    if (returnHeader.Carriage_Charged) {
                        //Check carriage cost
                        if (returnHeader.Carriage_Cost == 0) {
                            returnHeader.Able_To_Print = false;
                        }
                    }
                }
                // Only a "Company" invoice-to type gets terms-based due dates. Any other type is
                // due on the invoice date.
                if (returnHeader.InvoiceTo_Type == "Company") {
                    returnHeader.Due_Date = CommonCode.Common.getSalesInvoiceDueDate(returnHeader.InvoiceTo_ID, returnHeader.SI_Date, null);
                }
                else {
                    returnHeader.Due_Date = returnHeader.SI_Date;
                }
                // The header is saved in the default session before it is returned, so callers
                // receive a persisted object.
                Session.DefaultSession.Save(returnHeader);
                return returnHeader;
        }

        /// <summary>Lines are added by the despatch screens, not through this interface.</summary>
        public int addLine(int headerID)
        {
            // Every call throws, so code working through ICreateInvoice must not call addLine on
            // this implementation.
            throw new NotSupportedException("CreateInvoiceFromSalesOrder creates headers only.");
        }
    }
}
