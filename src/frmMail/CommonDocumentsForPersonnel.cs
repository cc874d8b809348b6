/*
 * Fills a Word template's merge fields from one tblPersonnel record and saves the result as a new
 * document. RenderDocument reads the documents folder from the "Com Documents Path" global setting
 * and copies the template into its temp subfolder. It then opens a new Word document based on that
 * copy and replaces each recognised MERGEFIELD with personnel data or today's date. The finished
 * document is saved in the Rendered subfolder, named with the person's Logon_ID, recorded through
 * createComDocumentRecord from the base class, and its full path is returned. Word is quit and
 * released in a finally block, so this also happens on errors and when the method returns null for
 * a missing template.
 */
using NORNEREN.CommonCode;
using DevExpress.Xpo;
using Microsoft.Office.Interop.Word;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using _Application = Microsoft.Office.Interop.Word._Application;
using _Document = Microsoft.Office.Interop.Word._Document;

namespace NORNEREN.frmMail
{
    /// <summary>
    /// This class handles document merges where the data is extracted from tblPersonnel 
    /// </summary>
    class CommonDocumentsForPersonnel : CommonDocumentsBase, ICommonDocuments
    {
        /// <summary>
        /// Loads the personnel record through the session the caller passes in.
        /// </summary>
        public CommonDocumentsForPersonnel(Session session)
        {
            _session = session;
        }

        /// <summary>
        /// Creates its own session from Factory when the caller has none to share.
        /// </summary>
        public CommonDocumentsForPersonnel()
        {
            _session = Factory.CreateNewSession();
        }

        /// <summary>
        /// Returns the full path of the saved document, or null when the template file is missing;
        /// personnelID is the key used to load the tblPersonnel record.
        /// </summary>
        public string RenderDocument(Database_Objects.tblComDocumentTemplates template, int personnelID)
        {
            Database_Objects.tblGlobalSettings setting = Common.getGlobalSetting("Com Documents Path");

            // A new Word instance is started on each call and is shut down in the finally block,
            // however the method exits.
            _Application wordApplication = new Application();
            _Document wordDocument = null;

            try
            {

            if (File.Exists(setting.StringValue.Trim() + "\\" + template.Filename))
            {
                const string fileAddition = "\\temp\\";
                // The temp copy's name is DateTime.Now.ToString() with slashes, colons and spaces
                // removed, placed in front of the template's file name. File.Copy does not
                // overwrite, so a name that is already taken makes it throw, and the temp folder
                // must already exist.
                string newFileName = setting.StringValue.Trim() + fileAddition + DateTime.Now.ToString().Replace("/", "").Replace(":", "").Replace(" ", "") + template.Filename;
                File.Copy(setting.StringValue.Trim() + "\\" + template.Filename, newFileName);

                object unmatcedFiledMissing = Missing.Value;
                object fileName = newFileName;
                // Documents.Add uses the copy as a template, so Word builds a new unsaved document
                // from it and leaves the copy unchanged.
                wordDocument = wordApplication.Documents.Add(ref fileName, ref unmatcedFiledMissing, ref unmatcedFiledMissing, ref unmatcedFiledMissing);

                // Loads the person by primary key; every case below reads its properties directly.
                Database_Objects.tblPersonnel personnel = _session.GetObjectByKey<Database_Objects.tblPersonnel>(personnelID);

                foreach (Microsoft.Office.Interop.Word.Field field in wordDocument.Fields)
                {
                    string fieldCode = field.Code.Text;
                    // Only fields whose code text starts with a space followed by MERGEFIELD are
                    // merged; all other fields are left as they are.
                    if (fieldCode.StartsWith(" MERGEFIELD"))
                    {
                        // The name lies between the 11-character prefix and the first backslash,
                        // or the end of the code. For " MERGEFIELD NINo \* MERGEFORMAT" the
                        // backslash is at index 17, Substring(11, 6) gives " NINo ", and Trim
                        // leaves "NINo".
                        int endMerge = fieldCode.IndexOf("\\");
                        int fieldNameLength = fieldCode.Length;
                        if (endMerge < 0) endMerge = fieldNameLength;
                        string fieldName = fieldCode.Substring(11, endMerge - 11);
                        fieldName = fieldName.Trim();

                        // Each listed name selects its field and types the value over it, which
                        // replaces the field with plain text; names not listed keep their field.
                        switch (fieldName)
                        {
                            case "ClockNo":
                                field.Select();
                                // Clock_No is converted with ToString before it is typed.
                                wordApplication.Selection.TypeText(personnel.Clock_No.ToString());
                                break;
                            case "Surname":
                                field.Select();
                                wordApplication.Selection.TypeText(personnel.Surname);
                                break;
                            case "Country":
                                field.Select();
                                wordApplication.Selection.TypeText(personnel.Country);
                                break;
                            case "Title":
                                field.Select();
                                wordApplication.Selection.TypeText(personnel.Title);
                                break;
                            case "Date2":
                                field.Select();
                                // Date2 gives today's short date and Date3 today's long date, both
                                // in the current culture's format.
                                wordApplication.Selection.TypeText(System.DateTime.Now.ToShortDateString());
                                break;
                            case "Date3":
                                field.Select();
                                wordApplication.Selection.TypeText(System.DateTime.Now.ToString("D"));
                                break;
                            case "Initials":
                                field.Select();
                                wordApplication.Selection.TypeText(personnel.Initials);
                                break;
                            case "Address1":
                                field.Select();
                                wordApplication.Selection.TypeText(personnel.Address_1);
                                break;
                            case "Address2":
                                field.Select();
                                wordApplication.Selection.TypeText(personnel.Address_2);
                                break;
                            case "Address3":
                                field.Select();
                                wordApplication.Selection.TypeText(personnel.Address_3);
                                break;
                            case "TownCity":
                                field.Select();
                                wordApplication.Selection.TypeText(personnel.Town_City);
                                break;
                            case "PostCode":
                                field.Select();
                                wordApplication.Selection.TypeText(personnel.Postcode);
                                break;
                            case "Forenames":
                                field.Select();
                                wordApplication.Selection.TypeText(personnel.Forenames);
                                break;
                            case "Date":
                                field.Select();
                                // The day comes first, as returned by Ordinal for today's day
                                // number, followed by the full month name (MMMM) and the
                                // four-digit year (yyyy).
                                wordApplication.Selection.TypeText(string.Format("{1} {0} {2}", DateTime.Now.ToString("MMMM"),
                                                                                  Ordinal(DateTime.Now.Day),
                                                                                  DateTime.Now.ToString("yyyy")));
                                break;
                            case "NINo":
                                field.Select();
                                wordApplication.Selection.TypeText(personnel.NI_No);
                                break;
                            case "DOB":
                                field.Select();
                                wordApplication.Selection.TypeText(personnel.DOB.ToShortDateString());
                                break;
                            case "Salutation":
                                field.Select();
                                // The stored Salutation is typed as it is, with no derivation from
                                // the forenames.
                                wordApplication.Selection.TypeText(personnel.Salutation);
                                break;
                            case "County":
                                field.Select();
                                wordApplication.Selection.TypeText(personnel.County);
                                break;
                            case "Reference":
                                field.Select();
                                // The hyphen-joined parts are the shell's Login_ID, the person's
                                // Logon_ID, the template type and the template identifier,
                                // followed by a fixed -001.
                                string refString = frmShell.Login_ID + "-" + personnel.Logon_ID + "-" + template.Template_Type + "-" + template.Identifier + "-001";
                                wordApplication.Selection.TypeText(refString);
                                break;
                        }
                    }
                }

                // The saved name is today's short date with slashes turned into hyphens, then the
                // Logon_ID and the template file name, joined by underscores.
                string newFilename = DateTime.Now.ToShortDateString().Replace("/", "-") + '_' + personnel.Logon_ID + "_" + template.Filename;
                _Document destDoc = wordDocument;

                destDoc.SaveAs(setting.StringValue.Trim() + "\\Rendered\\" + newFilename, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // The document is closed only after SaveAs has written it.
                destDoc.Close(Type.Missing, Type.Missing, Type.Missing);

                // The record gets the bare file name without its folder, is tagged with
                // CCPTypes.Personnel, and carries the same reference that was typed into the
                // document.
                createComDocumentRecord(personnelID, CCPTypes.Personnel.ToString(), newFilename, frmShell.Login_ID + "-" + personnel.Logon_ID + "-" + template.Template_Type + "-" + template.Identifier + "-001", template);
                return setting.StringValue.Trim() + "\\Rendered\\" + newFilename;
            }
            else
                return null;
            }
            finally
            {
                // The by-ref Quit overload needs its arguments boxed as objects, so the save
                // option and Missing.Value are stored in locals first.
                object doNotSave = WdSaveOptions.wdDoNotSaveChanges;
                object quitMissing = Missing.Value;
                // Quitting without saving discards anything still open, including a document left
                // unclosed by an exception. ReleaseComObject then drops this process's reference
                // to Word.
                wordApplication.Quit(ref doNotSave, ref quitMissing, ref quitMissing);
                if (Marshal.IsComObject(wordApplication))
                    Marshal.ReleaseComObject(wordApplication);
            }
        }

    }
}
