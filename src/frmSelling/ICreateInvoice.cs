/*
 * Creates an invoice header from a source object; addLine takes a header id.
 */
using Database_Objects;

namespace NORNEREN.frmSelling
{    
    public interface ICreateInvoice
    {     
        tblSalesInvoiceHeaders createHeader(object SourceHeader); //tblSalesInvoiceHeaders
        int addLine(int headerID);
    }
}
