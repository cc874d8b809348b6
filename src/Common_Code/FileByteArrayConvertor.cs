/*
 * Reads a whole file into a byte array, or writes one out to a file; a missing input file gives
 * null, and any failure while writing gives false.
 */
namespace NORNEREN.Common_Code
{
    internal class FileByteArrayConvertor
    {
        public static byte[] ConvertFileToByteArray(string filename)
        {
            if (System.IO.File.Exists(filename)) return System.IO.File.ReadAllBytes(filename);

            return null;
        }

        public static bool ConvertByteArrayToFile(byte[] fileArray, string outputFilename)
        {
            try
            {
                // FileMode.Create truncates an existing file, so a shorter array leaves none of
                // the old bytes behind.
                using (var stream = new System.IO.FileStream(outputFilename, System.IO.FileMode.Create))
                {
                    stream.Write(fileArray, 0, fileArray.Length);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
