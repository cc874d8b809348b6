/*
 * Fills a Word template with one company's data and saves the result as a new document. The
 * template file named by the template record is copied into the temp subfolder of the "Com
 * Documents Path" folder. A new Word document is opened from that copy, each recognised MERGEFIELD
 * is overwritten with company values, and the result is saved into the Rendered subfolder. The
 * rendered file is then recorded through createComDocumentRecord, and its full path is returned.
 * Each render starts its own Word instance, and the finally block quits and releases it.
 */
using Database_Objects;
using DevExpress.Xpo;
using System;
using System.IO;
using Microsoft.Office.Interop.Word;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace NORNEREN.frmMail
{
    class CommonDocumentsForCompany : CommonDocumentsBase, ICommonDocuments
    {
        /// <summary>
        /// Uses the caller's session, so the company lookup and the new document record both go
        /// through it.
        /// </summary>
        public CommonDocumentsForCompany(Session session)
        {
            _session = session;
        }

        /// <summary>
        /// Without a session argument, a fresh one is created from Factory.
        /// </summary>
        public CommonDocumentsForCompany()
        {
            _session = Factory.CreateNewSession();
        }

        /// <summary>
        /// Returns the full path of the saved document, or null when the template file is missing.
        /// Throws when the company has no abbreviation.
        /// </summary>
        public String RenderDocument(tblComDocumentTemplates template, int companyID) 
        {
            tblGlobalSettings templatePath = CommonCode.Common.getGlobalSetting("Com Documents Path");

            Microsoft.Office.Interop.Word._Application oWord;
            Microsoft.Office.Interop.Word._Document oDoc;
            // Word is started before the try, so the finally block only ever runs against a
            // created instance.
            oWord = new Microsoft.Office.Interop.Word.Application();
            oDoc = null;

            try
            {

            //find company
            tblCompanies supplier = _session.GetObjectByKey<tblCompanies>(companyID);
            // The abbreviation is required because it goes into both the rendered file name and
            // the reference string.
            if (supplier.Abbreviation.Length > 0)
            {
                //Check template file exists
                if (File.Exists(templatePath.StringValue.Trim() + "\\" + template.Filename))
                {

                    //write temp template
                    String docFileData = templatePath.StringValue.Trim() + "\\temp\\" + (DateTime.Now.ToString().Replace("/", "").Replace(":", "").Replace(" ", "") + template.Filename);

                    // File.Copy without the overwrite flag throws if a copy with the same name
                    // already exists.
                    File.Copy(templatePath.StringValue.Trim() + "\\" + template.Filename, docFileData);

                    //open doc
                    object oMissing = System.Reflection.Missing.Value;
                    object oTemplate = docFileData;
                    // Documents.Add treats the copy as a template, so edits go into a new unsaved
                    // document and leave the template file untouched.
                    oDoc = oWord.Documents.Add(ref oTemplate, ref oMissing, ref oMissing, ref oMissing);

                    //iterate fields
                    foreach (Microsoft.Office.Interop.Word.Field oField in oDoc.Fields)
                    {
                        //get field code
                        String oFieldText = oField.Code.Text;
                        // Merge field codes start with a space followed by MERGEFIELD, which is 11
                        // characters; fields of any other kind are skipped.
                        if (oFieldText.StartsWith(" MERGEFIELD"))
                        {
                            //get position of postfix if there is one
                            int endMerge = oFieldText.IndexOf("\\");
                            int fieldNameLength = oFieldText.Length;
                            // With no switch in the code, the name runs to the end of the code
                            // text.
                            if (endMerge < 0)
                            {
                                endMerge = fieldNameLength;
                            }

                            // For example, the code ' MERGEFIELD Surname \* MERGEFORMAT ' cuts to
                            // ' Surname ' before the backslash, and trimming gives 'Surname'.
                            String fieldValue = (oFieldText.Substring(11, (endMerge - 11)));
                            fieldValue = fieldValue.Trim();

                            // Matching is exact and case-sensitive; unknown names reach the
                            // default case, so their fields are left in the document.
                            switch (fieldValue)//find matches for word template fields
                            {
                                case "Surname":
                                    {
                                        // Selecting the field and typing replaces it with plain
                                        // text, so the saved document no longer contains that
                                        // merge field.
                                        oField.Select();
                                        oWord.Selection.TypeText(supplier.Company_Name);
                                        break;
                                    }
                                case "Date":
                                    {
                                        oField.Select();
                                        // Produces the day's Ordinal result, then the month name,
                                        // then the four-digit year, separated by spaces; the month
                                        // name follows the current culture.
                                        oWord.Selection.TypeText(new StringBuilder().AppendFormat("{1} {0} {2}", DateTime.Now.ToString("MMMM"), Ordinal(DateTime.Now.Day), DateTime.Now.ToString("yyyy")).ToString());
                                        break;
                                    }
                                case "Country":
                                    {
                                        oField.Select();
                                        oWord.Selection.TypeText(supplier.Country);
                                        break;
                                    }
                                case "Title":
                                    {
                                        oField.Select();
                                        // Any value other than true gives "Customer".
                                        if (supplier.Is_Supplier == true)
                                        {
                                            oWord.Selection.TypeText("Supplier");
                                        } else
                                        {
                                            oWord.Selection.TypeText("Customer");
                                        }
                                        break;
                                    }
                                case "Date2":
                                    {
                                        oField.Select();
                                        // Uses the current culture's short date pattern.
                                        oWord.Selection.TypeText(DateTime.Now.ToShortDateString());
                                        break;
                                    }
                                case "Date3":
                                    {
                                        oField.Select();
                                        // "D" is the current culture's long date pattern.
                                        oWord.Selection.TypeText(DateTime.Now.ToString("D"));
                                        break;
                                    }
                                case "NINo":
                                    {
                                        oField.Select();
                                        // NINo and DOB are always cleared to empty text.
                                        oWord.Selection.TypeText("");
                                        break;
                                    }
                                case "DOB":
                                    {
                                        oField.Select();
                                        oWord.Selection.TypeText("");
                                        break;
                                    }
                                case "ClockNo":
                                    {
                                        oField.Select();
                                        // ClockNo receives the company's numeric ID.
                                        oWord.Selection.TypeText(supplier.Company_ID.ToString());
                                        break;
                                    }
                                case "Initials":
                                    {
                                        oField.Select();
                                        oWord.Selection.TypeText(supplier.Abbreviation);
                                        break;
                                    }
                                case "Address1":
                                    {
                                        oField.Select();
                                        oWord.Selection.TypeText(supplier.Address_1);
                                        break;
                                    }
                                case "Address2":
                                    {
                                        oField.Select();
                                        oWord.Selection.TypeText(supplier.Address_2);
                                        break;
                                    }
                                case "Address3":
                                    {
                                        oField.Select();
                                        oWord.Selection.TypeText(supplier.Address_3);
                                        break;
                                    }
                                case "Salutation":
                                    {
                                        oField.Select();
                                        // Salutation, Forenames and Surname all receive the
                                        // company name.
                                        oWord.Selection.TypeText(supplier.Company_Name);
                                        break;
                                    }
                                case "Forenames":
                                    {
                                        oField.Select();
                                        oWord.Selection.TypeText(supplier.Company_Name);
                                        break;
                                    }
                                case "Reference":
                                    {
                                        oField.Select();
                                        // For example, login 'u1', abbreviation 'ABC', type 'T'
                                        // and identifier '7' give 'u1-ABC-T-7-001'; the '-001'
                                        // suffix is fixed.
                                        String refString = frmShell.Login_ID + "-" + supplier.Abbreviation + "-" + template.Template_Type + "-" + template.Identifier + "-001";
                                        oWord.Selection.TypeText(refString);
                                        break;
                                    }
                                case "TownCity":
                                    {
                                        oField.Select();
                                        oWord.Selection.TypeText(supplier.Town);
                                        break;
                                    }
                                case "County":
                                    {
                                        oField.Select();
                                        oWord.Selection.TypeText(supplier.County);
                                        break;
                                    }
                                case "PostCode":
                                    {
                                        oField.Select();
                                        oWord.Selection.TypeText(supplier.Postcode);
                                        break;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }
                        }
                    }

                    //create final doc path
                    String renderedName = DateTime.Now.ToShortDateString().Replace("/", "-") + "_" + supplier.Abbreviation + "_" + template.Filename;

                    object oMissingSave = System.Reflection.Missing.Value;
                    // Saved under Rendered, the folder OpenComDocument uses for shared documents.
                    object fileLoca = templatePath.StringValue.Trim() + "\\Rendered\\" + renderedName;

                    //save rendered document
                    oDoc.SaveAs(ref fileLoca, ref oMissingSave, ref oMissingSave, ref oMissingSave, ref oMissingSave, ref oMissingSave, ref oMissingSave, ref oMissingSave, ref oMissingSave, ref oMissingSave, ref oMissingSave, ref oMissingSave, ref oMissingSave, ref oMissingSave, ref oMissingSave, ref oMissingSave);
                    // The document is closed here on success; the Word application itself is quit
                    // in the finally block.
                    oDoc.Close(ref oMissingSave, ref oMissingSave, ref oMissingSave);

                    // Stores only the file name, not the full path, with the Company type and the
                    // same reference string that was typed into the Reference field.
                    createComDocumentRecord(companyID, CCPTypes.Company.ToString(), renderedName, (frmShell.Login_ID + "-" + supplier.Abbreviation + "-" + template.Template_Type + "-" + template.Identifier + "-001"), template);

                    return templatePath.StringValue.Trim() + "\\Rendered\\" + renderedName;

                }
            }
            else
            {
                // Thrown before any document is opened; the finally block still quits Word.
                throw new Exception("Company Abbreviation not set in record.");
            }

            // Reached only when the template file is not found.
            return null;
            }
            finally
            {
                // wdDoNotSaveChanges lets Quit close any document still open after an exception
                // without saving or prompting.
                object doNotSave = WdSaveOptions.wdDoNotSaveChanges;
                object quitMissing = System.Reflection.Missing.Value;
                oWord.Quit(ref doNotSave, ref quitMissing, ref quitMissing);
                // Releasing the COM reference drops this code's hold on the Word process it
                // started.
                if (Marshal.IsComObject(oWord))
                    Marshal.ReleaseComObject(oWord);
            }
        }
    }
}
