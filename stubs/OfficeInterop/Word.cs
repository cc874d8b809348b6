// Stand-in for Microsoft.Office.Interop.Word: documents made from a .docx/.dotx template through
// DocumentFormat.OpenXml, their MERGEFIELD-style fields, typing over a selected field, and saving.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    public interface _Application
    {
        Documents Documents { get; }
        Selection Selection { get; }
        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
        void Quit(object SaveChanges, object OriginalFormat, object RouteDocument);
    }

    public enum WdSaveOptions
    {
        /// <summary>
        /// Word also has wdSaveChanges and wdPromptToSaveChanges, but this stub defines only the
        /// do-not-save value.
        /// </summary>
        wdDoNotSaveChanges = 0
    }

    public class Application : _Application
    {
        public Application()
        {
            Documents = new Documents(this);
            Selection = new Selection();
        }

        public Documents Documents { get; private set; }
        public Selection Selection { get; private set; }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            Quit(SaveChanges, OriginalFormat, RouteDocument);
        }

        /// <summary>Closes every document still open, without saving it.</summary>
        public void Quit(object SaveChanges, object OriginalFormat, object RouteDocument)
        {
            foreach (Document open in Documents.Open)
            {
                open.Close(SaveChanges, OriginalFormat, RouteDocument);
            }
            Documents.Open.Clear();
        }
    }

    public class Documents
    {
        private readonly Application application;
        internal readonly List<Document> Open = new List<Document>();

        internal Documents(Application application)
        {
            this.application = application;
        }

        /// <summary>A new document holding a copy of the template's content; the template is not changed.</summary>
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            MemoryStream copy = new MemoryStream();
            // Template is read as a file path, so a missing Template ends in an exception, where
            // Word would open a blank document; NewTemplate, DocumentType and Visible are ignored.
            byte[] bytes = File.ReadAllBytes(Convert.ToString(Template));
            copy.Write(bytes, 0, bytes.Length);
            WordprocessingDocument package = WordprocessingDocument.Open(copy, true);
            if (package.DocumentType == WordprocessingDocumentType.Template)
            {
                package.ChangeDocumentType(WordprocessingDocumentType.Document);
            }
            Document document = new Document(application, package);
            Open.Add(document);
            return document;
        }
    }

    public interface _Document
    {
        Fields Fields { get; }
        void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks);
        void SaveAs(object FileName, object FileFormat, object LockComments, object Password, object AddToRecentFiles, object WritePassword, object ReadOnlyRecommended, object EmbedTrueTypeFonts, object SaveNativePictureFormat, object SaveFormsData, object SaveAsAOCELetter, object Encoding, object InsertLineBreaks, object AllowSubstitutions, object LineEnding, object AddBiDiMarks);
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
        void Close(object SaveChanges, object OriginalFormat, object RouteDocument);
    }

    public class Document : _Document
    {
        private readonly Application application;
        private WordprocessingDocument package;

        /// <summary>An empty document, standing until one is made from a template.</summary>
        public Document()
        {
        }

        internal Document(Application application, WordprocessingDocument package)
        {
            this.application = application;
            this.package = package;
        }

        public Fields Fields
        {
            get { return new Fields(application, package); }
        }

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            SaveAs(FileName, FileFormat, LockComments, Password, AddToRecentFiles, WritePassword, ReadOnlyRecommended, EmbedTrueTypeFonts, SaveNativePictureFormat, SaveFormsData, SaveAsAOCELetter, Encoding, InsertLineBreaks, AllowSubstitutions, LineEnding, AddBiDiMarks);
        }

        public void SaveAs(object FileName, object FileFormat, object LockComments, object Password, object AddToRecentFiles, object WritePassword, object ReadOnlyRecommended, object EmbedTrueTypeFonts, object SaveNativePictureFormat, object SaveFormsData, object SaveAsAOCELetter, object Encoding, object InsertLineBreaks, object AllowSubstitutions, object LineEnding, object AddBiDiMarks)
        {
            // FileFormat, Password and the other options are ignored, so the package is written in
            // its own format where Word would convert to the format asked for.
            if (package == null)
            {
                throw new InvalidOperationException("This document has no content to save.");
            }
            package.MainDocumentPart.Document.Save();
            using (OpenXmlPackage saved = package.SaveAs(Convert.ToString(FileName)))
            {
            }
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            Close(SaveChanges, OriginalFormat, RouteDocument);
        }

        public void Close(object SaveChanges, object OriginalFormat, object RouteDocument)
        {
            // SaveChanges and the other arguments are ignored and nothing is written, even where
            // Word would save before closing.
            if (package != null)
            {
                package.Dispose();
                package = null;
            }
        }
    }

    /// <summary>The document body's fields, simple (w:fldSimple) and complex (w:fldChar), in order.</summary>
    public class Fields : IEnumerable
    {
        private readonly List<Field> items = new List<Field>();

        internal Fields(Application application, WordprocessingDocument package)
        {
            if (package == null)
            {
                return;
            }
            W.Body body = package.MainDocumentPart.Document.Body;
            List<W.Run> open = null;
            string code = null;
            foreach (OpenXmlElement element in body.Descendants())
            {
                W.SimpleField simple = element as W.SimpleField;
                if (simple != null)
                {
                    items.Add(new Field(application, simple.Instruction, new List<OpenXmlElement> { simple }));
                    continue;
                }
                W.Run run = element as W.Run;
                if (run == null)
                {
                    continue;
                }
                W.FieldChar mark = run.GetFirstChild<W.FieldChar>();
                if (mark != null && mark.FieldCharType == W.FieldCharValues.Begin)
                {
                    open = new List<W.Run>();
                    code = "";
                }
                if (open == null)
                {
                    continue;
                }
                open.Add(run);
                foreach (W.FieldCode part in run.Elements<W.FieldCode>())
                {
                    code += part.Text;
                }
                if (mark != null && mark.FieldCharType == W.FieldCharValues.End)
                {
                    items.Add(new Field(application, code, open.Cast<OpenXmlElement>().ToList()));
                    open = null;
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class Field
    {
        private readonly Application application;
        internal readonly List<OpenXmlElement> Parts;

        internal Field(Application application, string code, List<OpenXmlElement> parts)
        {
            this.application = application;
            Parts = parts;
            Code = new Range { Text = code };
        }

        public Range Code { get; private set; }

        public void Select()
        {
            application.Selection.Field = this;
        }
    }

    public class Range
    {
        public string Text { get; set; }
    }

    public class Selection
    {
        internal Field Field { get; set; }

        /// <summary>Replaces the selected field with the text, keeping the field's run formatting.</summary>
        public void TypeText(string Text)
        {
            // When nothing is selected, Word types at the insertion point, but this stub only
            // types over a field chosen with Field.Select and otherwise throws.
            if (Field == null)
            {
                throw new InvalidOperationException("Nothing is selected.");
            }
            OpenXmlElement first = Field.Parts[0];
            W.RunProperties format = first.Descendants<W.RunProperties>().FirstOrDefault();
            W.Run typed = new W.Run();
            if (format != null)
            {
                typed.AppendChild((W.RunProperties)format.CloneNode(true));
            }
            typed.AppendChild(new W.Text(Text ?? "") { Space = SpaceProcessingModeValues.Preserve });
            first.InsertBeforeSelf(typed);
            foreach (OpenXmlElement part in Field.Parts)
            {
                part.Remove();
            }
            Field = null;
        }
    }
}
