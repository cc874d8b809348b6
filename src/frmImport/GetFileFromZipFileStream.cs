/*
 * Pulls one named entry out of a zip archive stream and returns its uncompressed bytes, using
 * SharpZipLib's forward-only ZipInputStream. Entries are scanned in order until a file entry's
 * name matches without regard to case, and that entry's data is then read in chunks into a growing
 * array.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace NORNEREN.frmImport
{
    public class GetFileFromZipFileStream : IGetFileFromZipFileStream
    {
        public GetFileFromZipFileStream()
        {

        }

        public byte[] GetFile(Stream zipFileStream, string filename)
        {
            using (ZipInputStream zipStream = new ZipInputStream(zipFileStream))
            {
                ZipEntry entry = null;
                // When the loop ends, entry is either the matching entry after the break or null
                // because the archive ran out.
                while ((entry = zipStream.GetNextEntry()) != null)
                {
                    if (entry.IsFile && entry.Name.ToLower() == filename.ToLower())
                    {
                        break;
                    }
                }

                if (entry != null && (entry.Name.ToLower() == filename.ToLower()))
                {
                    byte[] output = new byte[0];
                    byte[] buffer = new byte[2000];
                    int bytesRead = 0;
                    // Read returns 0 at the end of the current entry; each pass grows output by
                    // exactly the bytes read, e.g. reads of 2000 then 500 give 2500 bytes.
                    while ((bytesRead = zipStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        int currentlen = output.Length;
                        System.Array.Resize<byte>(ref output, currentlen + bytesRead);
                        System.Array.Copy(buffer, 0, output, currentlen, bytesRead);
                    }

                    return output;
                }

                // Reached when no entry matches, including when the archive is empty.
                throw new System.Exception("Cannot find " + filename + " file.");

            }            
        }
    }
}
