using System.IO;

namespace NORNEREN.frmImport
{
    /// <summary>
    /// Callers should test for an empty array, not null, to tell that no file matched.
    /// </summary>
    public interface IGetFileFromZipFileStream
    {
        /// <summary>
        /// Get first matching file in zip file from inside zipped file.
        /// </summary>
        /// <param name="zipFileStream">The zip file file stream.</param>
        /// <param name="filename">The searched file name in zip file.</param>
        /// <returns>The wanted file, otherwise empty byte array.</returns>
        byte[] GetFile(Stream zipFileStream, string filename);
    }
}
