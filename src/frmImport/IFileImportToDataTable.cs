using System.Data;

namespace NORNEREN.frmImport
{
    /// <summary>
    /// With no access modifier this interface is internal, so it cannot be used outside this
    /// assembly.
    /// </summary>
    interface IFileImportToDataTable
    {
        /// <summary>
        /// The supported file extensions.
        /// </summary>
        string[] supportedFileExtensions { get; }
        /// <summary>
        /// Get the datatable result of the specified file.
        /// </summary>
        /// <param name="filename">The file name.</param>
        /// <returns>The datatable filled with the content of file.</returns>
        DataTable GetDataTableFromFile(string filename);
    }
}
