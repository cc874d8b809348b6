using Database_Objects;

namespace NORNEREN.frmMail
{
    /// <summary>
    /// A renderer of a common-document template for one person, contact or company.
    /// </summary>
    public interface ICommonDocuments
    {
        /// <summary>
        /// Fills the template for the record with the given id and returns the path of the
        /// rendered file.
        /// </summary>
        string RenderDocument(tblComDocumentTemplates template, int id);
    }
}
