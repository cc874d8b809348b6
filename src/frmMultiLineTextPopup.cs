namespace NORNEREN
{
    /// <summary>
    /// The multi-line text popup (NORNEREN.frmPlanning.frmMultiLineTextPopup) under the name the
    /// screens in namespace NORNEREN and its other sub-namespaces use unqualified.
    /// </summary>
    public class frmMultiLineTextPopup : frmPlanning.frmMultiLineTextPopup
    {
        public frmMultiLineTextPopup(bool readOnly = false) : base(readOnly)
        {
        }
    }
}
