/*
 * A three-pane form for common documents: categories on the left, the templates of the clicked
 * category in the middle, and the rendered documents of the clicked template on the right. Each
 * click builds a fresh XPO collection filtered by the parent's ID and binds it to the next grid.
 * The constructor ties the form to one recipient through ccpID and ccp; with ccpID 0 the form is
 * only for admin and edits, and documents cannot be created. F2 in any grid makes all three grids
 * editable until the form closes. Template files are read from the "Com Documents Path" global
 * setting, and rendered documents from its Rendered subfolder; private documents move from that
 * folder into their database record as bytes and back.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;
using System.Diagnostics;
using System.IO;
using NORNEREN.frmMail;
using System.Drawing.Drawing2D;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    public partial class frmComDocuments : Form
    {

        /// <summary>
        /// ID of the recipient that new documents are rendered for; 0 means no recipient, which
        /// createComDocument and btnNewDocumentTemplate_Click both refuse.
        /// </summary>
        private int ccpID;
        /// <summary>
        /// Kind of recipient, used to pick the ICommonDocuments renderer; the Personnel default is
        /// always replaced by the constructor argument.
        /// </summary>
        private CCPTypes ccp = CCPTypes.Personnel;

        public frmComDocuments(int CCP_ID, CCPTypes CCP)
        {
            InitializeComponent();
            ccpID = CCP_ID;
            ccp = CCP;
            // With auto-generation off, the grids show only the designer's columns, bound by
            // DataPropertyName, instead of adding a column for every property of the bound XPO
            // objects.
            dgvCategories.AutoGenerateColumns = false;
            dgvTypes.AutoGenerateColumns = false;
            dgvDocuments.AutoGenerateColumns = false;
        }

        private void frmComDocuments_Load(object sender, EventArgs e)
        {

            // The permission check runs before any data is loaded, and Close here ends the form on
            // failure.
            if (!CommonDocumentOperations.GetComDocumentPermissionStatus())
            {
                MessageBox.Show( "Form not allowed.");
                Close();
                return;
            }
            // Only categories load at start; templates and documents wait for a click on their
            // parent grid.
            loadCategories();
        }

        private void loadCategories()
        {

            XPCollection<tblComDocumentCategories> tCategories = new XPCollection<tblComDocumentCategories>();
            // Categories are listed by name, ascending; Load fetches them now rather than on first
            // access.
            tCategories.Sorting.Add(new DevExpress.Xpo.SortProperty("Category", DevExpress.Xpo.DB.SortingDirection.Ascending));
            tCategories.Load();
            dgvCategories.DataSource = tCategories;

        }

        private void loadDocumentTemplates(int cat_ID)
        {

            XPCollection<tblComDocumentTemplates> tDocuments = new XPCollection<tblComDocumentTemplates>();
            // Each call binds a new collection, so the previous category's templates are dropped
            // from the grid.
            tDocuments.CriteriaString = "Category_ID = " + cat_ID.ToString();
            // Templates are ordered by Template_Type, then by Identifier within the same type.
            tDocuments.Sorting.Add(new DevExpress.Xpo.SortProperty("Template_Type", DevExpress.Xpo.DB.SortingDirection.Ascending));
            tDocuments.Sorting.Add(new DevExpress.Xpo.SortProperty("Identifier", DevExpress.Xpo.DB.SortingDirection.Ascending));
            tDocuments.Load();
            dgvTypes.DataSource = tDocuments;
        }

        private void loadComDocuments(int templateID)
        {
            // templateID is 0 when the parameterless overload found no current template row or
            // could not parse its ID.
            XPCollection<tblComDocuments> tCommonDocuments = new XPCollection<tblComDocuments>();
            tCommonDocuments.CriteriaString = "Template_ID=" + templateID.ToString();
            tCommonDocuments.Sorting.Add(new DevExpress.Xpo.SortProperty("Date_Created", DevExpress.Xpo.DB.SortingDirection.Ascending));
            tCommonDocuments.Load();
            // Creator and Recipient are filled in memory for display; Recipient's lookup is chosen
            // by the CCP text, which is compared with the enum names, e.g. "Contact" or "Company".
            foreach(tblComDocuments doc in tCommonDocuments)
            {
                //fill in the names of the creator and recipient for convenience
                doc.Creator = CommonCode.Common.getFormattedPersonnelName(doc.Created_By,false);
                if(doc.CCP == CCPTypes.Contact.ToString())
                {
                    doc.Recipient = CommonCode.Common.getFormattedContactName(doc.CCP_ID, false);
                }
                else if(doc.CCP == CCPTypes.Company.ToString())
                {
                    doc.Recipient = CommonCode.Common.getCompanyName(doc.CCP_ID);
                }
                else
                {
                    // Any other CCP value, including Personnel, is looked up as a personnel ID.
                    doc.Recipient = CommonCode.Common.getFormattedPersonnelName(doc.CCP_ID,false);
                }
            }
            dgvDocuments.DataSource = tCommonDocuments;
        }

        private void createComDocument()
        {
            // The message names personnel, but the check applies to contacts and companies as
            // well.
            if(ccpID == 0)
            {
                MessageBox.Show("Can't create document, no personnel selected!");
                return;
            }
            ICommonDocuments document = null;
            // Only these three kinds have a renderer; any other ccp leaves document null and
            // nothing is created.
            switch (ccp)
            {
                case CCPTypes.Personnel:
                    document = new CommonDocumentsForPersonnel();
                    break;
                case CCPTypes.Contact:
                    document = new CommonDocumentsForContact();
                    break;
                case CCPTypes.Company:
                    document = new CommonDocumentsForCompany();
                    break;
            }
            if(document != null)
            {
                // The current template row and the recipient ID go to RenderDocument, and the
                // string it returns is handed to Process.Start to be opened; callers make sure
                // exactly one template row is selected first.
                Process.Start(document.RenderDocument((dgvTypes.CurrentRow.DataBoundItem as tblComDocumentTemplates) , ccpID));
            }
        }
        
        private void dgvCategories_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click on an empty category list has no current row.
            if(dgvCategories.CurrentRow == null) return;
            // The blank new row starts an edit rather than loading templates; BeginEdit only takes
            // effect once F2 has made the grid editable.
            if(dgvCategories.CurrentRow.IsNewRow)
            {
                dgvCategories.BeginEdit(true);
            }
            else
            {
                //have to get the cat_id from the data source and not the cell, as the dgv column "seemed" to truncate
                //the highest int, meant for creating identifiers
                int catId = 0;

                // If the cell does not parse, catId stays 0 and templates are loaded for category
                // 0.
                Int32.TryParse(dgvCategories.CurrentRow.Cells[Category_ID.Name].Value.ToString(),out catId);

                // CellClick routes here too, so a single click is enough to show a category's
                // templates.
                loadDocumentTemplates(catId);                    
            }
        }

        private void dgvDocuments_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Any exception while opening the document is shown as a message rather than
                // ending the form.
                CommonDocumentOperations.OpenComDocument(dgvDocuments.CurrentRow.DataBoundItem as tblComDocuments);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnNewTemplateDirectory_Click(object sender, EventArgs e)
        {

            // A current row is needed so the new template gets a category.
            if (dgvCategories.CurrentRow != null && dgvCategories.CurrentRow.Index > -1)
            {
                int catId = 0;

                Int32.TryParse(dgvCategories.CurrentRow.Cells[Category_ID.Name].Value.ToString(), out catId);

                // The new template is saved with only its category and an empty type; the other
                // fields are filled in afterwards in edit mode (F2).
                tblComDocumentTemplates docTemplate = new tblComDocumentTemplates()
                {
                    Category_ID = catId,
                    Template_Type = ""
                };

                docTemplate.Save();

                // The reload makes the new row appear in the middle grid.
                loadDocumentTemplates(catId);
            }
            else
                MessageBox.Show("Please select a Category first!");
        }

        private void btnNewDocumentTemplate_Click(object sender, EventArgs e)
        {

            // After F2 the grid is in RowHeaderSelect mode, where clicking a cell selects no row,
            // so a template must then be picked by its row header to pass this check.
            if (dgvTypes.SelectedRows.Count == 1)
            {
                if(ccpID != 0)
                {
                    createComDocument();
                    // The documents grid is reloaded for the current template so the newly
                    // rendered document shows.
                    loadComDocuments();
                }
                else
                {
                    MessageBox.Show("Documents must be opened via relevant forms. If you are using this form from Mail > Com Documents, this is only for making edits and admin.");
                }

            }
            else
                MessageBox.Show("Please select a Template Type first!");
        }

        private void btnDeleteTemplateTypes_Click(object sender, EventArgs e)
        {
            DeleteSelectedTemplates();
        }

        private void btnDeleteDocumentTemplate_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show("Delete Selected Rows?", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {   
                // The path setting is read once and used for every selected row.
                tblGlobalSettings glSetting = CommonCode.Common.getGlobalSetting("Com Documents Path");

                foreach (DataGridViewRow r in dgvDocuments.SelectedRows)
                {
                    int documentID;
                    // The database row is removed only when its ID parses, but the delete of the
                    // file in the Rendered folder is attempted for every selected row.
                    if (Int32.TryParse(r.Cells[Document_ID.Name].Value.ToString(), out documentID))
                    {
                        Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblComDocuments WHERE Document_ID =" + documentID.ToString());
                    }
                    File.Delete(glSetting.StringValue.Trim() + "\\Rendered\\" + r.Cells[Filename.Name].Value.ToString());
                }
                // The grid is reloaded so the deleted rows disappear.
                loadComDocuments();
            }
        }

        // The designer sets the columns read-only while their grid already is, which .NET ignores and Mono keeps;
        // so the columns follow the grid when edit mode turns on.
        private static void columnsFollowGridReadOnly(params DataGridView[] grids)
        {
            // Each column takes its grid's current flag, so this has to run after the grids'
            // ReadOnly has been changed.
            foreach (DataGridView grid in grids)
                foreach (DataGridViewColumn column in grid.Columns)
                    column.ReadOnly = grid.ReadOnly;
        }

        private void dgvCategories_KeyDown(object sender, KeyEventArgs e)
        {
            // The same F2 block is repeated in the three KeyDown handlers; a change to one belongs
            // in all three.
            if (e.KeyCode == Keys.F2)
            {
                //Hooking up the F2 key automatically enables updates to datagridviews
                e.Handled = true;
                dgvCategories.ReadOnly = false;
                dgvDocuments.ReadOnly = false;
                dgvTypes.ReadOnly = false;
                columnsFollowGridReadOnly(dgvCategories, dgvDocuments, dgvTypes);
                // Row-header selection with a wider margin (14 instead of the designer's 5) lets
                // cells be clicked for editing while rows are still picked by their header for
                // deletion.
                dgvTypes.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                dgvTypes.RowHeadersWidth = 14;
                MessageBox.Show( "You have enabled editing on this form, this will stay active until the form is closed.");
            }
        }

        private void dgvCategories_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A single click does exactly what a double click does.
            dgvCategories_CellDoubleClick(sender, e);
        }

        private void dgvTypes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                //Hooking up the F2 key automatically enables updates to datagridviews
                e.Handled = true;
                dgvCategories.ReadOnly = false;
                dgvDocuments.ReadOnly = false;
                dgvTypes.ReadOnly = false;
                columnsFollowGridReadOnly(dgvCategories, dgvDocuments, dgvTypes);
                dgvTypes.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                dgvTypes.RowHeadersWidth = 14;
                MessageBox.Show( "You have enabled editing on this form, this will stay active until the form is closed.");
            }
            else if (e.Control && e.KeyCode == Keys.Delete)
            {
                // Ctrl+Delete removes the selected template row(s).
                e.Handled = true;
                // SuppressKeyPress keeps the Delete key from also reaching the grid's own
                // handling.
                e.SuppressKeyPress = true;
                DeleteSelectedTemplates();
            }
        }

        /// <summary>
        /// The selected template row(s), deleted from the database and
        /// then shown again with what remains. Called from the Delete button
        /// or from Ctrl+Delete.
        /// </summary>
        private void DeleteSelectedTemplates()
        {
            // With no row selected nothing is deleted; the message explains how to select rows.
            if (dgvTypes.SelectedRows.Count == 0)
            {
                MessageBox.Show("Select the rows to remove first - click the row, or the grey margin to its left for more than one - then press Ctrl+Delete.", "Remove templates");
                return;
            }

            int rows = dgvTypes.SelectedRows.Count;

            // For example, rows = 1 asks "Remove 1 template row?" and rows = 3 asks "Remove 3
            // template rows?".
            if (MessageBox.Show("Remove " + rows.ToString() + (rows == 1 ? " template row?" : " template rows?") + Environment.NewLine
                + Environment.NewLine + "Are you sure? This cannot be undone.", "Remove templates",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            int removed = 0;

            foreach (DataGridViewRow row in dgvTypes.SelectedRows)
            {
                // A row without a valid Template_ID has nothing to delete.

                object id = row.Cells[Template_ID.Name].Value;

                // Rows with a null or DBNull ID are skipped, and so are IDs that do not parse or
                // are 0 or below.
                if (id == null || id == DBNull.Value)
                {
                    continue;
                }

                int templateID;
                if (!Int32.TryParse(id.ToString(), out templateID) || templateID <= 0)
                {
                    continue;
                }

                try
                {
                    // Rows are deleted by direct SQL through the default session, not through the
                    // bound XPO objects, which is why the grid is reloaded afterwards.
                    Session.DefaultSession.ExecuteNonQuery(
                        "DELETE FROM tblComDocumentTemplates WHERE Template_ID = " + templateID.ToString());
                    removed++;
                }
                catch (Exception ex)
                {
                    // The first failure stops the loop; rows removed before it stay removed, and
                    // removed tells how many.
                    MessageBox.Show("Stopped after removing " + removed.ToString() + "." + Environment.NewLine
                        + Environment.NewLine + ex.Message, "Remove templates");
                    break;
                }
            }

            // The reload also runs after a failure, so the grid shows what is left in the
            // database.
            ReloadTemplatesForSelectedCategory();
        }

        /// <summary>
        /// Puts the template types of the category that is selected in the
        /// category grid back, after something in this form has changed them.
        /// </summary>
        private void ReloadTemplatesForSelectedCategory()
        {
            // Without a current category there is nothing to reload.
            if (dgvCategories.CurrentRow == null)
            {
                return;
            }

            object cat = dgvCategories.CurrentRow.Cells[Category_ID.Name].Value;

            int categoryID;
            // Templates are reloaded only when the category ID is present and parses.
            if (cat != null && cat != DBNull.Value && Int32.TryParse(cat.ToString(), out categoryID))
            {
                loadDocumentTemplates(categoryID);
            }
        }

        private void dgvDocuments_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                //Hooking up the F2 key automatically enables updates to datagridviews
                e.Handled = true;
                dgvCategories.ReadOnly = false;
                dgvDocuments.ReadOnly = false;
                dgvTypes.ReadOnly = false;
                columnsFollowGridReadOnly(dgvCategories, dgvDocuments, dgvTypes);
                dgvTypes.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                dgvTypes.RowHeadersWidth = 14;
                MessageBox.Show( "You have enabled editing on this form, this will stay active until the form is closed.");
            }
        }

       
        private void dgvTypes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Any click in the template grid reloads the documents of its current row.
            loadComDocuments();
        }                   

        private void dgvTypes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //do nothing
        }

        private void dgvTypes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Opens the template's own file with the program Windows has for it.
            // This is only done while the grid is not being edited.
            if (dgvTypes.CurrentRow == null)
            {
                return;
            }

            // Template files sit directly under the settings path, not in the Rendered subfolder
            // used for documents.
            object fileValue = dgvTypes.CurrentRow.Cells[Template_Filename.Name].Value;

            string fileName = (fileValue == null || fileValue == DBNull.Value) ? "" : fileValue.ToString().Trim();

            if (fileName.Length == 0)
            {
                // A new, unsaved row, or a template that simply has no file recorded.
                return;
            }

            if (!dgvTypes.ReadOnly)
            {
                // Edit mode - F2 has been pressed. Leave the double-click to it.
                return;
            }

            tblGlobalSettings glSetting = CommonCode.Common.getGlobalSetting("Com Documents Path");

            // A missing setting and a blank one get the same message.
            if (glSetting == null || String.IsNullOrWhiteSpace(glSetting.StringValue))
            {
                MessageBox.Show("The Com Documents Path setting is empty, so there is nowhere to look for the template." + Environment.NewLine
                    + Environment.NewLine + "Options - System Settings, \"Com Documents Path\".", "Open template");
                return;
            }

            string path = glSetting.StringValue.Trim() + "\\" + fileName;

            // Existence is checked first so a missing file gets its own message, with the full
            // path, instead of a Process.Start error.
            if (!File.Exists(path))
            {
                MessageBox.Show("That template's file is not there:" + Environment.NewLine + Environment.NewLine
                    + path + Environment.NewLine + Environment.NewLine
                    + "The row still names it, so either the file has been moved or removed, or the name on the row is wrong. Press F2 to edit the row.",
                    "Open template");
                return;
            }

            try
            {
                System.Diagnostics.Process.Start(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show("That template could not be opened." + Environment.NewLine + Environment.NewLine
                    + path + Environment.NewLine + Environment.NewLine + ex.Message, "Open template");
            }
        }

        private void makeDocumentPrivateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the current row is acted on, even when several rows are selected.
            if (dgvDocuments.CurrentRow.Index >= 0)
            {
                // The cell's text is converted to a boolean; a document already marked private
                // stops here.
                if (dgvDocuments.CurrentRow.Cells["Private"].Value != null && Convert.ToBoolean(dgvDocuments.CurrentRow.Cells["Private"].Value.ToString()))
                {
                    MessageBox.Show("Document is already private.");
                    return;
                }
                tblComDocuments commonDoc = dgvDocuments.CurrentRow.DataBoundItem as tblComDocuments;
                tblGlobalSettings glSetting = CommonCode.Common.getGlobalSetting("Com Documents Path");
                // The rendered file is read into the record's Private_File bytes, in memory only
                // until Save.
                commonDoc.Private_File = FileByteArrayConvertor.ConvertFileToByteArray(glSetting.StringValue.Trim() + "\\Rendered\\" + commonDoc.Filename);

                // The file on disk is deleted only after its bytes are in hand, and the deletion
                // is checked before the record is marked private.
                if(commonDoc.Private_File != null && commonDoc.Private_File.Length !=0)
                {
                    //if we've successfully saved it in the db as a byte array then delete it from the directory, then confirm that the file is no longer there. 
                    File.Delete(glSetting.StringValue.Trim() + "\\Rendered\\" + commonDoc.Filename);
                    if(File.Exists(glSetting.StringValue.Trim() + "\\Rendered\\" + commonDoc.Filename))
                    {
                        MessageBox.Show("Could not delete original file! File is not private!");
                        return;
                    }
                    commonDoc.Private = true;
                    // Save writes the Private flag and the file's bytes together.
                    commonDoc.Save();
                    loadComDocuments();
                }
                else
                {
                    MessageBox.Show("Could not copy original file to private storage in db. File is not private!");
                    return;
                }
            }
        }

        private void removeFromPrivateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvDocuments.CurrentRow.Index >= 0)
            {
                if (dgvDocuments.CurrentRow.Cells["Private"].Value == null || !Convert.ToBoolean(dgvDocuments.CurrentRow.Cells["Private"].Value.ToString()))
                {
                    MessageBox.Show("Document is already visible to all.");
                    return;
                }
                tblComDocuments commonDoc = dgvDocuments.CurrentRow.DataBoundItem as tblComDocuments;
                tblGlobalSettings glSetting = CommonCode.Common.getGlobalSetting("Com Documents Path");
               
                // The stored bytes are written back to the file's place in the Rendered folder;
                // the record changes only if that succeeds.
                if(FileByteArrayConvertor.ConvertByteArrayToFile(commonDoc.Private_File, glSetting.StringValue.Trim() + "\\Rendered\\" + commonDoc.Filename))
                {
                    //File successfully converted, update record
                    commonDoc.Private = false;
                    // The bytes are cleared so the record no longer holds a copy of the file once
                    // it is back on disk.
                    commonDoc.Private_File = null;
                    commonDoc.Save();
                    MessageBox.Show("File is now visible to all with access to Com Documents.");
                    loadComDocuments();
                }
                else
                {
                    MessageBox.Show("Unable to copy file back to storage folder. Document is still private.");
                    return;
                }
            }
        }

        private void loadComDocuments()
        {
            int templateID = 0;
            if (dgvTypes.CurrentRow != null)
            {
                // templateID stays 0 when there is no current row or its ID does not parse.
                Int32.TryParse(dgvTypes.CurrentRow.Cells[Template_ID.Name].Value.ToString(), out templateID);
            }
            loadComDocuments(templateID);
        }
    }
}
