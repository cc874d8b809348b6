/*
 * Hands an arbitrary source object to the injected ICreateInvoice and returns the sales invoice
 * header it builds, adding no logic of its own.
 */
using Database_Objects;

namespace NORNEREN.frmSelling
{
    public class CreateInvoiceProcessor
    {
        private readonly ICreateInvoice _createInvoice;
        public CreateInvoiceProcessor(ICreateInvoice _createInvoice)
        {
            this._createInvoice = _createInvoice;
        }

        public tblSalesInvoiceHeaders processCreateInvoice(object source)
        {
            return _createInvoice.createHeader(source);
        }
    }
}
