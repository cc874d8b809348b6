/*
 * Opens stored communication documents for the current user. The overload taking an id and a
 * session loads the record and hands it to the overload taking a record, which picks the file
 * location and passes it to Process.Start. Shared documents open from the Rendered folder under
 * the "Com Documents Path" setting. Private ones may only be opened by their creator and are first
 * written from their stored bytes into the user's temp folder. A separate helper reports whether
 * the user holds the menu permission for these documents.
 */
using Database_Objects;
using DevExpress.Xpo;
using System;
using System.IO;

namespace NORNEREN.frmMail
{
    class CommonDocumentOperations
    {
        public static void OpenComDocument(tblComDocuments comDocument)
        {
            // The creator check applies only to private documents; the current user ID is
            // converted to an int so it can be compared with Created_By.
            if (comDocument.Private && comDocument.Created_By != Convert.ToInt32(frmShell.User_ID))
            {
                throw new Exception("File can only be opened by the creator.");
            }
            // Shared documents are read in place from the Rendered folder, the same folder the
            // rendering code saves into.
            String filePath = CommonCode.Common.getGlobalSetting("Com Documents Path").StringValue.Trim() + "\\Rendered\\" + comDocument.Filename;

            try
            {
                // Private documents keep their content in Private_File rather than on disk, so
                // they are written to a per-user temp folder first and that copy is opened. The
                // user TEMP variable is preferred; the fallback has its trailing slash trimmed so
                // the appended backslash is not doubled.
                if (comDocument.Private)
                {
                    //standard documents settings dir
                    if (!Directory.Exists((Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\Rendered\\"))
                    {
                        Directory.CreateDirectory((Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\Rendered\\");
                    }
                    //write the file
                    filePath = (Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\Rendered\\" + comDocument.Filename;
                    Common_Code.FileByteArrayConvertor.ConvertByteArrayToFile(comDocument.Private_File, filePath);
                }

                //open the file
                System.Diagnostics.Process.Start(filePath);
            }
            catch
            {
                // Any failure while writing or launching is replaced by this message, and the
                // inner exception is not kept.
                throw new Exception("Could not open document.");
            }
        }

        public static void OpenComDocument(int documentId, Session session)
        {
            // GetObjectByKey returns null for an unknown id, which the check below turns into an
            // exception.
            tblComDocuments comDocument = session.GetObjectByKey<tblComDocuments>(documentId);
            if (comDocument == null)
            {
                throw new Exception("Document not found in DB.");
            }
            OpenComDocument(comDocument);
        }

        public static bool GetComDocumentPermissionStatus()
        {
            // Permission comes from the user's permission map, keyed on the menu item name and map
            // name.
            return NORNEREN.CommonCode.Common.getUserPermissionValue("comDocumentsToolStripMenuItem", "subMenuItemMap");
        }
    }
}
