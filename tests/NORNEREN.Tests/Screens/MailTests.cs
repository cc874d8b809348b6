// Mail area: the common documents' lists, rendering, deletes, privacy and opening
// and the attachments window's list, add, open, delete and amend, driven through the screens' own handlers.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Database_Objects;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DevExpress.Xpo;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    [Collection("Database")]
    public class MailTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so these two hold the connection
        /// string and user from before NewCompany and the tests change them. Dispose writes them
        /// back so the next test starts from the same values.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        private readonly string savedUser = frmShell.User_ID;
        /// <summary>
        /// This folder is unique to the test (the "N" format is 32 hex digits with no dashes). It
        /// serves as the Com Documents Path and is deleted with everything in it in Dispose.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "mail2-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This holds the form most recently opened by OpenDocuments or Attachments, so Dispose can
        /// dispose it.
        /// </summary>
        private Form screen;

        /// <summary>
        /// xUnit builds a new instance of this class for each test, so this constructor and Dispose
        /// bracket every test. The "Database" collection supplies the shared SqlServerFixture, and
        /// tests in that collection do not run in parallel with one another.
        /// </summary>
        public MailTests(SqlServerFixture server)
        {
            NewCompany(server, 0);
            // The screen reads and writes rendered documents under "<path>\Rendered", so that
            // subfolder must exist before any test writes into it.
            Directory.CreateDirectory(Path.Combine(folder, "Rendered"));
        }

        public void Dispose()
        {
            if (screen != null)
            {
                screen.Dispose();
            }
            // The delete is recursive, so it also removes rendered letters, templates and picked
            // files left inside the folder.
            Directory.Delete(folder, true);
            XpoDefault.ConnectionString = saved;
            frmShell.User_ID = savedUser;
        }

        /// <summary>
        /// This runs the message loop for about 200 ms, roughly ten rounds of DoEvents plus a 20 ms
        /// sleep. Load handlers, queued messages and dialogs opened by a handler get processed
        /// before the test asserts.
        /// </summary>
        private static void Pump()
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < 200)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static T Field<T>(object target, string name)
        {
            // This reads an instance field by name, whether public or non-public. A misspelled
            // name makes GetField return null, so the call fails with a NullReferenceException
            // rather than returning a default.
            return (T)target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static int Id(string sql, params object[] values)
        {
            // SCOPE_IDENTITY runs in the same batch as the INSERT, so it returns that insert's
            // identity. It is cast to int because SCOPE_IDENTITY itself yields numeric.
            return Convert.ToInt32(Sql(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", values));
        }

        // The rendered file as the screen names it: "<Com Documents Path>\Rendered\<Filename>".
        private string Rendered(string file)
        {
            // Backslashes are written out literally, so the path matches the one the screen
            // composes.
            return folder + "\\Rendered\\" + file;
        }

        // Opens Mail › Common Documents for a permitted user and clicks the first category and its first template.
        private DataGridView OpenDocuments(int me, out DataGridView types, CCPTypes ccp = CCPTypes.None, int ccpId = 0)
        {
            // The user ID is set before the screen is built, so the permission check and
            // Created_By values see this person.
            frmShell.User_ID = me.ToString();
            // This creates the menu item's permission row and then a personnel row for this user,
            // so the screen opens for them.
            int permission = Id("INSERT INTO tblPermissions (Object_Map, Object_Name, Global_Value) VALUES ('subMenuItemMap', 'comDocumentsToolStripMenuItem', 'D')");
            Sql("INSERT INTO tblPersonnelPermissions (Permission_ID, Personnel_ID, Permission_Value) VALUES (@p0, @p1, 'E')", permission, me);
            // Any earlier row is deleted first, so exactly one Com Documents Path row points at
            // this test's folder.
            Sql("DELETE FROM tblGlobalSettings WHERE Setting = 'Com Documents Path'; INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Com Documents Path', @p0)", folder);
            screen = new frmComDocuments(ccpId, ccp);
            screen.Show();
            Pump();
            DataGridView categories = Field<DataGridView>(screen, "dgvCategories");
            // Both grids must already hold at least one row, or Rows[0] throws. The current cell
            // is set before the handler is called with row 0, so the grid's current row and the
            // event's row index agree.
            categories.CurrentCell = categories.Rows[0].Cells["Category"];
            // Invoking the click handler directly loads the templates of category row 0 into
            // dgvTypes, which the next lines index.
            CallOn(screen, "dgvCategories_CellClick", categories, new DataGridViewCellEventArgs(0, 0));
            types = Field<DataGridView>(screen, "dgvTypes");
            types.CurrentCell = types.Rows[0].Cells["Identifier"];
            CallOn(screen, "dgvTypes_CellClick", types, new DataGridViewCellEventArgs(0, 0));
            return Field<DataGridView>(screen, "dgvDocuments");
        }

        private int Template(string identifier, string file = null)
        {
            int category = Id("INSERT INTO tblComDocumentCategories (Category) VALUES ('Letters')");
            // Each call inserts its own "Letters" category, so two Template calls give two
            // categories. The cast to object lets a null file become DBNull, which stores NULL in
            // Filename.
            return Id("INSERT INTO tblComDocumentTemplates (Category_ID, Template_Type, Identifier, Filename) VALUES (@p0, 'Welcome', @p1, @p2)", category, identifier, (object)file ?? DBNull.Value);
        }

        // A template's documents are listed oldest first with creator and recipient; Delete removes
        // the chosen row and its rendered file.
        [Fact]
        public void TemplateDocumentsAreListedAndDeleted()
        {
            int me = Person("Ann", "Office");
            int company = Id("INSERT INTO tblCompanies (Company_Name) VALUES ('Acme Ltd')");
            int template = Template("A");
            // The later-dated row is inserted first, so the oldest-first order asserted below
            // comes from Date_Created, not from insertion order. The company row should show the
            // company's name as recipient, and the personnel row (CCP_ID = me) should show Ann.
            Sql("INSERT INTO tblComDocuments (Template_ID, CCP, CCP_ID, Created_By, Filename, Date_Created, Private) VALUES (@p0, 'Company', @p1, @p2, 'new.docx', '2026-02-01', 0), (@p0, 'Personnel', @p2, @p2, 'old.docx', '2026-01-01', 0)", template, company, me);
            // Only old.docx gets a rendered file; deleting its row should remove this file.
            File.WriteAllText(Rendered("old.docx"), "x");

            DataGridView documents = OpenDocuments(me, out _);
            Assert.Equal(new[] { "old.docx", "new.docx" }, documents.Rows.Cast<DataGridViewRow>().Select(r => ((tblComDocuments)r.DataBoundItem).Filename));
            Assert.Equal("Acme Ltd", ((tblComDocuments)documents.Rows[1].DataBoundItem).Recipient);
            Assert.Contains("Ann", ((tblComDocuments)documents.Rows[0].DataBoundItem).Recipient);
            Assert.Contains("Ann", ((tblComDocuments)documents.Rows[1].DataBoundItem).Creator);

            // Clearing first leaves exactly row 0 selected, even if binding had selected another
            // row.
            documents.ClearSelection();
            documents.Rows[0].Selected = true;
            // The watch answers the delete confirmation with Yes.
            using (new DialogWatch(f => "Yes"))
                CallOn(screen, "btnDeleteDocumentTemplate_Click", null, EventArgs.Empty);
            Assert.Equal("new.docx", Sql("SELECT Filename FROM tblComDocuments"));
            Assert.False(File.Exists(Rendered("old.docx")));
            // After the delete the grid is loaded again and holds only new.docx.
            Assert.Single(documents.Rows.Cast<DataGridViewRow>());
        }

        // Delete (after Yes) removes the selected template rows; No keeps them.
        [Fact]
        public void SelectedTemplatesAreDeletedOnlyAfterYes()
        {
            int template = Template("A");
            // Only template A exists when this runs, so the SELECT yields one row and inserts B
            // into A's category. The types grid therefore lists both templates.
            Sql("INSERT INTO tblComDocumentTemplates (Category_ID, Template_Type, Identifier) SELECT Category_ID, 'Welcome', 'B' FROM tblComDocumentTemplates");
            OpenDocuments(Person("Bea", "Office"), out DataGridView types);
            types.ClearSelection();
            // Row 0 is template A; the asserts below depend on A being the one removed.
            types.Rows[0].Selected = true;

            using (new DialogWatch(f => "No"))
                CallOn(screen, "btnDeleteTemplateTypes_Click", null, EventArgs.Empty);
            // After No both templates are still there.
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblComDocumentTemplates")));
            using (new DialogWatch(f => "Yes"))
                CallOn(screen, "btnDeleteTemplateTypes_Click", null, EventArgs.Empty);
            Assert.Equal("B", Sql("SELECT Identifier FROM tblComDocumentTemplates"));
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblComDocumentTemplates WHERE Template_ID = @p0", template)));
            // New rows are filtered out because the grid may show an empty add-row below the data
            // rows.
            Assert.Single(types.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow));
        }

        // A document made private moves from the Rendered folder into the row, only its
        // creator may open it, and removing it from private puts the same bytes back.
        [Fact]
        public void PrivateDocumentsMoveIntoTheRowAndOpenOnlyForTheirCreator()
        {
            int me = Person("Cal", "Office");
            int template = Template("A");
            Sql("INSERT INTO tblComDocuments (Template_ID, CCP, CCP_ID, Created_By, Filename, Date_Created, Private) VALUES (@p0, 'Personnel', @p1, @p1, 'p.docx', GETDATE(), 0)", template, me);
            File.WriteAllText(Rendered("p.docx"), "secret");
            DataGridView documents = OpenDocuments(me, out _);
            // The private-document menu handlers act on the grid's current row, which is set here.
            documents.CurrentCell = documents.Rows[0].Cells["Filename"];

            CallOn(screen, "makeDocumentPrivateToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.False(File.Exists(Rendered("p.docx")));
            Assert.True(Convert.ToBoolean(Sql("SELECT Private FROM tblComDocuments")));
            // File.WriteAllText writes UTF-8 without a byte-order mark, so the stored bytes decode
            // back to exactly "secret".
            Assert.Equal("secret", System.Text.Encoding.UTF8.GetString((byte[])Sql("SELECT Private_File FROM tblComDocuments")));

            // Switching to a different person lets the test check that only the creator may open
            // the file.
            frmShell.User_ID = Person("Dee", "Office").ToString();
            using (DialogWatch watch = new DialogWatch())
            {
                documents.CurrentCell = documents.Rows[0].Cells["Filename"];
                CallOn(screen, "dgvDocuments_CellDoubleClick", documents, new DataGridViewCellEventArgs(0, 0));
                // Pumping lets the refusal message box appear; the watch closes it and records its
                // text in Closed.
                Pump();
                Assert.Contains(watch.Closed, s => s.Words.Contains("File can only be opened by the creator."));
            }

            frmShell.User_ID = me.ToString();
            using (new DialogWatch())
            {
                documents.CurrentCell = documents.Rows[0].Cells["Filename"];
                CallOn(screen, "removeFromPrivateToolStripMenuItem_Click", null, EventArgs.Empty);
            }
            Assert.Equal("secret", File.ReadAllText(Rendered("p.docx")));
            Assert.False(Convert.ToBoolean(Sql("SELECT Private FROM tblComDocuments")));
            // Removing the document from private clears Private_File to NULL once the bytes are
            // written back to Rendered.
            Assert.Equal(DBNull.Value, Sql("SELECT Private_File FROM tblComDocuments"));
        }

        // Double-clicking a template whose file is not in the Com Documents Path says so.
        [Fact]
        public void TemplateWithoutItsFileSaysWhereItLooked()
        {
            // gone.dotx is never created, so the template's file is missing from the folder.
            Template("A", "gone.dotx");
            OpenDocuments(Person("Eve", "Office"), out DataGridView types);
            using (DialogWatch watch = new DialogWatch())
            {
                CallOn(screen, "dgvTypes_CellDoubleClick", types, new DataGridViewCellEventArgs(0, 0));
                Pump();
                // The message should carry the full path the screen looked in, built as folder +
                // "\" + filename.
                Assert.Contains(watch.Closed, s => s.Words.Contains("That template's file is not there") && s.Words.Contains(folder + "\\gone.dotx"));
            }
        }

        /// <summary>
        /// The window is stored in screen so Dispose disposes it, and pumped so its load code fills
        /// the list before the test reads attachmentCount.
        /// </summary>
        private frmAttachments Attachments(string reference, bool wild, string type, bool ignoreType = false)
        {
            frmAttachments window = new frmAttachments(reference, wild, type, "", ignoreType);
            screen = window;
            window.Show();
            Pump();
            return window;
        }

        private int Attachment(string reference, string type, string description = "Drawing")
        {
            // Every row gets the same file name and size, so tests tell rows apart only by
            // reference, type and ID.
            return Id("INSERT INTO tblAttachments (Attachment_Reference, Attachment_Type, Attachment_Description, Attachment_Filename, Attachment_Size, Date_Added, Attached_By) VALUES (@p0, @p1, @p2, 'a.pdf', 3, GETDATE(), 0)", reference, type, description);
        }

        // The list holds the record's attachments of the type, by exact reference or by its start, or of
        // any type; the External_Attachments setting is made on first open (off).
        [Fact]
        public void AttachmentsAreListedByReferenceAndType()
        {
            // The rows are set up so that exact matching on (SO-5-2) with SalesOrder finds 1 row.
            // Ignoring type finds the 2 rows with reference (SO-5-2). Matching the start "(SO-5-"
            // with SalesOrder finds (SO-5-1) and (SO-5-2) but not (SO-50-1), since "(SO-50"
            // differs from "(SO-5-".
            Attachment("(SO-5-1)", "SalesOrder");
            Attachment("(SO-5-2)", "SalesOrder");
            Attachment("(SO-5-2)", "Quote");
            Attachment("(SO-50-1)", "SalesOrder");

            Assert.Equal(1, Attachments("(SO-5-2)", false, "SalesOrder").attachmentCount);
            // The setting row exists once the first window has opened, and its value is false.
            Assert.False(Convert.ToBoolean(Sql("SELECT BoolValue FROM tblGlobalSettings WHERE Setting = 'External_Attachments'")));
            Assert.Equal(2, Attachments("(SO-5-2)", false, "", true).attachmentCount);
            frmAttachments wild = Attachments("(SO-5-", true, "SalesOrder");
            Assert.Equal(2, wild.attachmentCount);
            // Sub-item 4 shows the extension of each file name, which is ".pdf" for both rows.
            Assert.Equal(new[] { ".pdf", ".pdf" }, wild.lvAttachments.Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text));
        }

        // Delete (after Yes) removes every selected attachment, not the first one twice.
        [Fact]
        public void SelectedAttachmentsAreDeleted()
        {
            int keep = Attachment("(Q-7)", "Quote");
            Attachment("(Q-7)", "Quote");
            Attachment("(Q-7)", "Quote");
            frmAttachments window = Attachments("(Q-7)", false, "Quote");
            foreach (ListViewItem item in window.lvAttachments.Items)
            {
                // Each item's Tag holds its Attachment_ID, so every row except keep is selected:
                // two of the three.
                item.Selected = Convert.ToInt32(item.Tag) != keep;
            }
            using (new DialogWatch(f => "Yes"))
                CallOn(window, "btnDeleteSelected_Click", null, EventArgs.Empty);
            Assert.Equal(keep, Convert.ToInt32(Sql("SELECT Attachment_ID FROM tblAttachments")));
            // Only the kept attachment remains, both in the table and in the reloaded list.
            Assert.Single(window.lvAttachments.Items.Cast<ListViewItem>());
        }

        // Change Reference saves the popup's text on each selected attachment and lists again.
        [Fact]
        public void ChangeReferenceSavesThePopupsText()
        {
            int id = Attachment("(Q-8)", "Quote");
            frmAttachments window = Attachments("(Q-8)", false, "Quote");
            window.lvAttachments.Items[0].Selected = true;
            // The watch types the new reference into the popup's text box and then answers OK.
            using (new DialogWatch(f => { ((frmMultiLineTextPopup)f).textBox1.Text = "(Q-9)"; return "OK"; }))
                CallOn(window, "changeReferenceToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("(Q-9)", Sql("SELECT Attachment_Reference FROM tblAttachments WHERE Attachment_ID = @p0", id));
            // The window still lists by the old reference (Q-8), which no longer matches any row
            // after the change, so the reloaded count is 0.
            Assert.Equal(0, window.attachmentCount);
        }

        // Add takes the picked file into the row (bytes, name, size), adds the description's reference suffix
        // inside the bracket and deletes the original; opening it writes the bytes to a temp copy.
        [Fact]
        public void PickedFileIsAttachedAndOpensFromATempCopy()
        {
            Sql("INSERT INTO tblAttachmentDescriptions (Description, Reference_Suffix) VALUES ('Drawing', '-D')");
            // Taking the name from the unique folder keeps it unique, so the temp copy can be
            // found by name below.
            string name = Path.GetFileName(folder) + ".txt";
            string picked = Path.Combine(folder, name);
            File.WriteAllText(picked, "abc");
            // From the window's wild reference "(SO-5%" and the Drawing suffix "-D", the stored
            // reference is expected to be "(SO-5-D)".
            frmAttachments window = Attachments("(SO-5%", true, "SalesOrder");
            Field<ComboBox>(window, "cmbAttachmentDescription").Text = "Drawing";
            // The file dialog is answered as a user would: the file's path typed into its name box, then Open.
            ComboBox typed = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(Field<OpenFileDialog>(window, "ofdAttachment"));
            // The watch types the picked file's full path into the dialog's name box and answers
            // Open.
            using (new DialogWatch(f => { typed.Text = picked; return "Open"; }))
                CallOn(window, "btnAddAttachment_Click", null, EventArgs.Empty);

            // The expected size of 3 is the byte count of "abc".
            Assert.Equal(new object[] { "(SO-5-D)", name, 3, "Drawing", "SalesOrder" },
                new[] { "Attachment_Reference", "Attachment_Filename", "Attachment_Size", "Attachment_Description", "Attachment_Type" }
                    .Select(c => Sql("SELECT " + c + " FROM tblAttachments")).ToArray());
            Assert.Equal("abc", System.Text.Encoding.UTF8.GetString((byte[])Sql("SELECT Attachment_File FROM tblAttachments")));
            Assert.False(File.Exists(picked));
            Assert.Equal(1, window.attachmentCount);

            window.lvAttachments.Items[0].Selected = true;
            using (new DialogWatch())
                CallOn(window, "lvAttachments_MouseDoubleClick", window.lvAttachments, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            // The copy is written under %TEMP%\datahub_temp with a name ending in a space and the
            // file name. Single requires exactly one such file.
            string copy = Directory.GetFiles(Path.Combine(Path.GetTempPath(), "datahub_temp"), "* " + name).Single();
            Assert.Equal("abc", File.ReadAllText(copy));
            // The temp copy lies outside this test's folder, so Dispose would not remove it.
            File.Delete(copy);
        }

        // New on a template opened for a person fills the template's merge fields with the person's data,
        // saves the letter under Rendered and records it for the person.
        [Fact]
        public void NewDocumentIsRenderedFromTheTemplateForThePerson()
        {
            int me = Person("Fay", "Office");
            // The surname fills the merge field, and the Logon_ID appears in the rendered file's
            // name.
            Sql("UPDATE tblPersonnel SET Surname = 'Smith', Logon_ID = 'FSMITH' WHERE Personnel_ID = @p0", me);
            Template("A", "letter.docx");
            // The template is created directly in the Com Documents Path, and a temp subfolder is
            // made beside Rendered before rendering.
            Directory.CreateDirectory(Path.Combine(folder, "temp"));
            // The template's body is "Dear " followed by a MERGEFIELD Surname field whose
            // placeholder text is "<Surname>".
            using (WordprocessingDocument letter = WordprocessingDocument.Create(Path.Combine(folder, "letter.docx"), WordprocessingDocumentType.Document))
            {
                letter.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(new Run(new Text("Dear ")),
                    new SimpleField(new Run(new Text("<Surname>"))) { Instruction = " MERGEFIELD Surname \\* MERGEFORMAT " })));
            }
            // Opening the screen for a Personnel record with this person's ID makes the person the
            // merge source and the recipient of the new document.
            OpenDocuments(me, out _, CCPTypes.Personnel, me);

            // The letter is then opened with the host's program for it, which a test machine need not have.
            Record.Exception(() => CallOn(screen, "btnNewDocumentTemplate_Click", null, EventArgs.Empty));
            // The new document row is found by its Personnel CCP and this person's ID.
            string file = Convert.ToString(Sql("SELECT Filename FROM tblComDocuments WHERE CCP = 'Personnel' AND CCP_ID = @p0", me));
            Assert.EndsWith("_FSMITH_letter.docx", file);
            using (WordprocessingDocument rendered = WordprocessingDocument.Open(Path.Combine(folder, "Rendered", file), false))
                Assert.Equal("Dear Smith", rendered.MainDocumentPart.Document.InnerText);
        }
    }
}
