/*
 * One line to print: its text plus bold and separator flags.
 */
namespace NORNEREN.frmInvoicing
{
    internal struct PrintLine
    {
        public string Text;
        public bool Bold;
        public bool IsSeparator;
    }
}
