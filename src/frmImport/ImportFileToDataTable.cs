/*
 * Chooses an importer by the file name's extension and returns the DataTable it builds; it also
 * lists the extensions that importers declare. For that list, importers are found by reflection
 * over every type in the loaded assemblies that implements IFileImportToDataTable.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;


namespace NORNEREN.frmImport
{
    class ImportFileToDataTable
    {
        public static string[] GetSupportedFileExtentions()
        {
            var implementingTypes = typeof(IFileImportToDataTable).GetInterfaces(); // this returns an empty array, not what I want
            // Each type is paired with its assembly and kept when its interface list, direct or
            // inherited, includes IFileImportToDataTable.
            var objects = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => a.GetTypes(), (Assembly a, Type t) => new { a, t })
                .Where(a => a.t.GetInterfaces().Contains(typeof(IFileImportToDataTable)))
                .Select(a => a.t);


            string _supportedFileExtensions = "";

            foreach (var moduleType in objects)
            {
                // Each found type is created through its parameterless constructor only so its
                // extensions can be read.
                IFileImportToDataTable serializer = (IFileImportToDataTable)moduleType.InvokeMember(null, System.Reflection.BindingFlags.CreateInstance, null, null, null);

                foreach (var item in serializer.supportedFileExtensions)
                {
                    _supportedFileExtensions += item + ",";
                }
            }                       
            // Each extension is followed by a comma, so the split leaves a trailing empty string;
            // e.g. "csv,CSV,txt," splits into four items, the last one empty.
            return _supportedFileExtensions.Split(',');
        }

        public DataTable ImportToDataTable(string filename)
        {
            // The text after the last dot is taken as the extension, e.g. report.v2.xlsx gives
            // xlsx; a name with no dot gives one part and goes to the exception.
            string[] sSplit = filename.Split('.');
            if (sSplit.Length > 1)
            {
                IFileImportToDataTable fileImporter = null;
                // Matching is done in lower case, and any unknown extension falls back to the CSV
                // importer, so only a name without a dot raises the exception.
                switch (sSplit[sSplit.Length - 1].ToLower())
                {
                    case "ods":
                        fileImporter = new ODSFileImporter();
                        break;
                    case "xls":
                    case "xlsx":
                        fileImporter = new XLSFileImporter();
                        break;
                    case "csv":
                        fileImporter = new CSVFileImporter();
                        break;
                    case "txt":
                        fileImporter = new CSVFileImporter();
                        break;
                    default:
                        fileImporter = new CSVFileImporter();
                        break;
                }

                return fileImporter.GetDataTableFromFile(filename);
            }
            throw new FileFormatException("File format of file '" + filename + "' is not supported."); ;
        }



    }
}
