/*
 * Lists, adds, opens and edits file attachments for one reference. The list is filled from the
 * attachments table by that reference, either as an exact or a prefix match, and is filtered by
 * type unless ignoreType is set. Adding reads each chosen file and saves a record. The file's
 * bytes are kept in the database, or, when the global "External_Attachments" setting is on, a copy
 * named "(ID) filename" is written to a store folder. The source file is then deleted. The
 * constructor reads that setting into the two public fields, which the add, open and path lookup
 * code consult. Row Tags carry record IDs, which the menu and double-click handlers use to fetch,
 * change or delete records before reloading the list.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN.Common_Code;
using NORNEREN.CommonCode;

namespace NORNEREN
{
	public class frmAttachments : Form
	{
		private IContainer components;

		private Panel panel4;

		private Panel panel1;

		private Button btnAddAttachment;

		private ColumnHeader chAttachmentDate;

		private ColumnHeader chAttachmentSize;

		private OpenFileDialog ofdAttachment;

		private ColumnHeader chAttachmentReference;

		private ContextMenuStrip contextMenuStrip1;

		private ToolStripMenuItem deleteToolStripMenuItem;

		private Button btnDeleteSelected;

		private ColumnHeader chAttachmentDescription;

		private Label label1;

		private ColumnHeader chFileType;

		private ColumnHeader chAttachedBy;

		private ToolStripMenuItem amendDescriptionToolStripMenuItem;

		private ToolStripMenuItem changeReferenceToolStripMenuItem;

		private ToolStripMenuItem reclaToolStripMenuItem;

		private ToolStripMenuItem openSourceFileToolStripMenuItem;

		private ToolStripMenuItem openWithToolStripMenuItem;

		public ListView lvAttachments;

		private Label label2;

		private ComboBox cmbAttachmentDescription;

		private ColumnHeader chAttachmentType;

		/// <summary>
		/// Filter for the list. In wildcard mode loadAttachmentList appends "%" to this field
		/// itself, so the add methods later see that "%" and strip or replace it.
		/// </summary>
		private string reference;

		/// <summary>
		/// True matches the reference with LIKE as a prefix; false requires an exact match.
		/// </summary>
		private bool wildCardSearch;

		/// <summary>
		/// When false, only rows whose Attachment_Type equals type are listed.
		/// </summary>
		private bool ignoreType;

		/// <summary>
		/// Written to each new attachment as Attachment_Type. The values "Product" and "RouteCard"
		/// also open the definitions dialog while adding.
		/// </summary>
		private string type;

		/// <summary>
		/// Default description. The definitions dialog paths overwrite this field, so later adds
		/// and reclassifies in the same form start from the last value chosen.
		/// </summary>
		private string description;

		/// <summary>
		/// Filled from the global setting in the constructor. When true, file bytes are not stored
		/// in the record but copied to externalAttachmentLocation.
		/// </summary>
		public bool externalAttachmentStorage = false;

		public string externalAttachmentLocation = "";

		/// <summary>
		/// Number of rows after the last list load. Deleting rows does not update it.
		/// </summary>
		public int attachmentCount;

		private ListViewTextColumnSorter lvwColumnSorter;

		private ToolStripMenuItem changeSystemTypeToolStripMenuItem;

		/// <summary>
		/// The current Product Code.
		/// </summary>
		public string ForProductCode { get; set; } = "";


		public frmAttachments(string Reference = "", bool Wild_Card_Search = false, string Type = "", string Description = "", bool Ignore_Type = false)
		{
			InitializeComponent();
			loadAttachmentsDescriptions();
			lvwColumnSorter = new ListViewTextColumnSorter();
			lvAttachments.ListViewItemSorter = lvwColumnSorter;
			reference = Reference;
			wildCardSearch = Wild_Card_Search;
			description = Description;
			cmbAttachmentDescription.Text = description;
			type = Type;
			ignoreType = Ignore_Type;
			StartPosition = FormStartPosition.CenterParent;
			// If the setting row is missing, one is created with storage off and an empty path.
			// The two public fields then keep their defaults.
			tblGlobalSettings externalStorageSetting = Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("External_Attachments");
			if (externalStorageSetting != null)
			{
                externalAttachmentStorage = externalStorageSetting.BoolValue;
                externalAttachmentLocation = externalStorageSetting.StringValue;
            }
            else
            {
                externalStorageSetting = new tblGlobalSettings();
                externalStorageSetting.Setting = "External_Attachments";
                externalStorageSetting.StringValue = "";
                externalStorageSetting.BoolValue = false;
				Session.DefaultSession.Save(externalStorageSetting);
            }
			
		}

		/// <summary>
		/// Binds the combo to every description row, with Description as both the shown text and
		/// the value. The combo still accepts typed text, which becomes the description on add.
		/// </summary>
		private void loadAttachmentsDescriptions()
		{
			XPCollection<tblAttachmentDescriptions> collection = new XPCollection<tblAttachmentDescriptions>();
			collection.Load();
			cmbAttachmentDescription.DataSource = collection;
			cmbAttachmentDescription.DisplayMember = "Description";
			cmbAttachmentDescription.ValueMember = "Description";
		}

		private void btnAddAttachment_Click(object sender, EventArgs e)
		{
			if (ofdAttachment.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			foreach (string filePath in ofdAttachment.FileNames)
			{
				bool keepOriginal = false;
				try
				{
					FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
					BinaryReader binaryReader = new BinaryReader(fileStream);
					// The length from FileInfo is used both for the read and for Attachment_Size.
					long fileLength = new FileInfo(filePath).Length;
					byte[] fileBytes = binaryReader.ReadBytes((int)fileLength);
					fileStream.Close();
					fileStream.Dispose();
					binaryReader.Close();
					tblAttachments attachment = new tblAttachments();
					// With external storage the bytes are read but not kept. The file is copied
					// from disk after the record is saved.
					if (!externalAttachmentStorage)
					{
						attachment.Attachment_File = fileBytes;
					}
					// Splits on both separators and keeps the last part, so "C:\docs\report.pdf"
					// gives "report.pdf".
					string[] pathParts = filePath.Split('\\', '/');
					attachment.Attachment_Filename = pathParts[pathParts.Length - 1];
					attachment.Attachment_Size = Convert.ToInt32(fileLength);
					attachment.Date_Added = DateTime.Now;
					// In wildcard mode the reference ends in "%". For "(SO123%" the "%" becomes
					// the closing bracket, giving "(SO123)". Otherwise the "%" is simply removed,
					// so "SO123%" becomes "SO123".
					if (reference.StartsWith("("))
					{
						attachment.Attachment_Reference = reference.Replace("%", ")");
					}
					else
					{
						attachment.Attachment_Reference = reference.Replace("%", "");
					}
					attachment.Attached_By = Convert.ToInt32(frmShell.User_ID);
					attachment.Attachment_Description = cmbAttachmentDescription.Text;
					try
					{
						// Looks up an optional suffix for the chosen description and appends it
						// unless the reference already ends with it, keeping any closing bracket
						// last. For example, "(SO123)" with suffix "-A" becomes "(SO123-A)". A
						// failed lookup leaves the reference as it was.
						object referenceSuffix = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Reference_Suffix FROM tblAttachmentDescriptions WHERE Description = '" + cmbAttachmentDescription.Text.Replace("'", "''") + "'");
						if (referenceSuffix != null && referenceSuffix.ToString().Length > 0)
						{
							string suffixedReference = attachment.Attachment_Reference;
							if (attachment.Attachment_Reference.EndsWith(")"))
							{
								suffixedReference = attachment.Attachment_Reference.Remove(attachment.Attachment_Reference.Length - 1, 1);
							}
							if (!suffixedReference.EndsWith(referenceSuffix.ToString()))
							{
								suffixedReference += referenceSuffix.ToString();
							}
							if (attachment.Attachment_Reference.EndsWith(")"))
							{
								suffixedReference += ")";
							}
							attachment.Attachment_Reference = suffixedReference;
						}
					}
					catch
					{
					}
					// If the dialog is confirmed, the description becomes the document type, plus
					// " - " and the extra info when given, plus the paper size in brackets for
					// drawing types, e.g. "Drawing - Rev B (A3)". If it is cancelled, the combo
					// text stays.
					if (type == "Product")
					{
						frmProductAttachmentDefinitions definitionsDialog = new frmProductAttachmentDefinitions();
						definitionsDialog.ShowDialog();
						if (definitionsDialog.oked)
						{
							description = definitionsDialog.docType;
							if (definitionsDialog.txtAddInfo.Text != "")
							{
								description = description + " - " + definitionsDialog.txtAddInfo.Text;
							}
							if (definitionsDialog.docType.Contains("Drawing"))
							{
								description = description + " (" + definitionsDialog.cmbPaperSize.Text + ")";
							}
							attachment.Attachment_Description = description;
						}
					}
					// Same dialog, preset for route cards: one option is preselected, the FAIR
					// option is labelled with ForProductCode, and the combo text is placed in the
					// other-text box. No paper size is added here.
					if (type == "RouteCard")
					{
						frmProductAttachmentDefinitions definitionsDialog = new frmProductAttachmentDefinitions();
						definitionsDialog.rbO.Checked = true;
						definitionsDialog.rbFairMarkUp.Text = "FAIR (" + ForProductCode + " Marked Up Drawing)";
						definitionsDialog.txtOther.Text = cmbAttachmentDescription.Text;
						definitionsDialog.ShowDialog();
						if (definitionsDialog.oked)
						{
							description = definitionsDialog.docType;
							if (definitionsDialog.txtAddInfo.Text != "")
							{
								description = description + " - " + definitionsDialog.txtAddInfo.Text;
							}
							attachment.Attachment_Description = description;
						}
					}
					attachment.Attachment_Type = type;
					
					// The record is saved before the external copy because the copy's file name
					// uses the Attachment_ID assigned on save.
					Session.DefaultSession.Save(attachment);
					if (externalAttachmentStorage)
					{
						if (Directory.Exists(externalAttachmentLocation))
						{
							// External name is "(ID) filename" in the store folder. For ID 42 and
							// "report.pdf" that is "(42) report.pdf". Path.Combine adds no second
							// backslash when the folder path already ends in one.
							File.Copy(filePath, Path.Combine(externalAttachmentLocation, "(" + attachment.Attachment_ID + ") " + attachment.Attachment_Filename), overwrite: true);
						}
						else
						{
							MessageBox.Show("External file storage is in use, but the given directory path is not available. Attachment cannot be saved!");
							// The record is already saved. This flag only keeps the source file
							// from being deleted below.
							keepOriginal = true;
						}
					}
					if (!keepOriginal)
					{
						File.Delete(filePath);
					}
					// Reloads after each file, so the list shows each record as soon as it is
					// saved.
					loadAttachmentList();
				}
				catch (Exception ex)
				{
					Console.WriteLine("Attachment Not Added!", ex.ToString());
				}
			}
		}

		/// <summary>
		/// Adds one given file without the file dialog. Unlike the Add button, it always turns "%"
		/// into ")" in the reference, adds no description suffix, and uses the description field
		/// rather than the combo. stopDelete keeps the source file, and it is also set when the
		/// external store folder is missing.
		/// </summary>
		public void blindAttachFile(string file, bool stopDelete = false)
		{
			try
			{
				FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read);
				BinaryReader binaryReader = new BinaryReader(fileStream);
				long fileLength = new FileInfo(file).Length;
				byte[] fileBytes = binaryReader.ReadBytes((int)fileLength);
				fileStream.Close();
				fileStream.Dispose();
				binaryReader.Close();
				tblAttachments attachment = new tblAttachments();
				if (!externalAttachmentStorage)
				{
					attachment.Attachment_File = fileBytes;
				}
				string[] pathParts = file.Split('\\', '/');
				attachment.Attachment_Filename = pathParts[pathParts.Length - 1];
				attachment.Attachment_Size = Convert.ToInt32(fileLength);
				attachment.Date_Added = DateTime.Now;
				attachment.Attachment_Reference = reference.Replace("%", ")");
				attachment.Attached_By = Convert.ToInt32(frmShell.User_ID);
				if (type == "Product")
				{
					frmProductAttachmentDefinitions definitionsDialog = new frmProductAttachmentDefinitions();
					definitionsDialog.ShowDialog();
					if (definitionsDialog.oked)
					{
						description = definitionsDialog.docType;
						if (definitionsDialog.txtAddInfo.Text != "")
						{
							description = description + " - " + definitionsDialog.txtAddInfo.Text;
						}
					}
				}
				// The description field is applied whether or not the Product dialog was
				// confirmed.
				attachment.Attachment_Description = description;
				attachment.Attachment_Type = type;
				Session.DefaultSession.Save(attachment);
				if (externalAttachmentStorage)
				{
					if (Directory.Exists(externalAttachmentLocation))
					{
						File.Copy(file, Path.Combine(externalAttachmentLocation, "(" + attachment.Attachment_ID + ") " + attachment.Attachment_Filename), overwrite: true);
					}
					else
					{
						MessageBox.Show("External file storage is in use, but the given directory path is not available. Attachment cannot be saved!");
						stopDelete = true;
					}
				}
				if (!stopDelete)
				{
					File.Delete(file);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Attachment Not Added!", ex.ToString());
			}
		}

		/// <summary>
		/// Picks one of four criteria from wildCardSearch and ignoreType. In wildcard mode a single
		/// "%" is appended to the reference field, so "SO123" becomes "SO123%" and matches "SO123",
		/// "SO123-A" and so on.
		/// </summary>
		private void loadAttachmentList()
		{
			lvAttachments.Items.Clear();
			using (XPCollection<tblAttachments> attachments = new XPCollection<tblAttachments>())
			{
				if (!wildCardSearch)
				{
					if (!ignoreType)
					{
						attachments.Criteria = CriteriaOperator.Parse("Attachment_Type = ? AND Attachment_Reference = ?", type, reference);
					}
					else
					{
						attachments.Criteria = CriteriaOperator.Parse("Attachment_Reference = ?", reference);
					}
				}
				else
				{
					if (!reference.EndsWith("%"))
					{
						reference += "%";
					}
					if (!ignoreType)
					{
						attachments.Criteria = CriteriaOperator.Parse("Attachment_Type = ? AND Attachment_Reference LIKE ?", type, reference);
					}
					else
					{
						attachments.Criteria = CriteriaOperator.Parse("Attachment_Reference LIKE ?", reference);
					}
				}
				attachments.Load();
				foreach (tblAttachments item in attachments)
				{
					// The file type column is "." plus the text after the last dot, so
					// "report.final.pdf" shows ".pdf".
					string[] nameParts = item.Attachment_Filename.Split('.');
					ListViewItem listViewItem;
					if (nameParts.Length != 0)
					{
						listViewItem = new ListViewItem(new string[7]
						{
						item.Attachment_Reference,
						item.Date_Added.ToShortDateString(),
						item.Attachment_Size + "bytes",
						item.Attachment_Description,
						"." + nameParts[nameParts.Length - 1],
						Common.getFormattedPersonnelName(item.Attached_By, false),
						item.Attachment_Type
						});
					}
					else
					{
						listViewItem = new ListViewItem(new string[7]
						{
						item.Attachment_Reference,
						item.Date_Added.ToShortDateString(),
						item.Attachment_Size + "bytes",
						item.Attachment_Description,
						"NA",
						Common.getFormattedPersonnelName(item.Attached_By, false),
						item.Attachment_Type
						});
					}
					// The record ID is stored as text. Handlers turn it back into a key with
					// Convert.ToInt32.
					listViewItem.Tag = item.Attachment_ID.ToString();
					lvAttachments.Items.Add(listViewItem);
				}
			}
			attachmentCount = lvAttachments.Items.Count;
		}

		/// <summary>
		/// Opens the first selected attachment by writing its bytes, or copying its stored file,
		/// into a "datahub_temp" folder. That folder sits under the user's TEMP variable, or the
		/// system temp path when the variable is unset. The copy is then opened with the shell's
		/// default program. The temp name starts with the current date and time, with "/" and ":"
		/// changed to "-", so opens at different times do not overwrite one another.
		/// </summary>
		private void lvAttachments_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (lvAttachments.SelectedItems.Count <= 0)
			{
				return;
			}
			try
			{
				tblAttachments attachment = Session.DefaultSession.GetObjectByKey<tblAttachments>(Convert.ToInt32(lvAttachments.SelectedItems[0].Tag));
				if (attachment == null)
				{
					return;
				}
				if (!Directory.Exists((Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\"))
				{
					Directory.CreateDirectory((Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\");
				}
				if (!externalAttachmentStorage)
				{
					string tempCopyPath = (Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\" + DateTime.Now.ToString().Replace("/", "-").Replace(":", "-") + " " + attachment.Attachment_Filename;
					FileStream fileStream = File.Open(tempCopyPath, FileMode.Create);
					fileStream.Write(attachment.Attachment_File, 0, attachment.Attachment_File.Length);
					fileStream.Close();
					Process.Start(tempCopyPath);
				}
				else if (Directory.Exists(externalAttachmentLocation))
				{
					string tempCopyPath = (Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\" + DateTime.Now.ToString().Replace("/", "-").Replace(":", "-") + " " + attachment.Attachment_Filename;
					File.Copy(Path.Combine(externalAttachmentLocation, "(" + attachment.Attachment_ID + ") " + attachment.Attachment_Filename), tempCopyPath, overwrite: true);
					Process.Start(tempCopyPath);
				}
				else
				{
					MessageBox.Show("External file storage is in use, but the given directory path is not available. Attachment cannot be loaded!");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Form Load event - loadAttachmentList
		/// </summary>
		public void frmSalesOrderAttachments_Load(object sender, EventArgs e)
		{
			loadAttachmentList();
			// Sets the combo text back to the description passed to the constructor once the form
			// loads.
			cmbAttachmentDescription.Text = description;
		}

		private void frmProductAttachments_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing disposes the form, so the same instance cannot be shown again.
			Dispose();
		}

		/// <summary>
		/// Asks once, then deletes the records of the selected rows through the session and removes
		/// those rows. The list is not reloaded.
		/// </summary>
		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Delete Selected Attachments?", "Confirm Delete", MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			foreach (ListViewItem selectedItem in lvAttachments.SelectedItems)
			{
				tblAttachments attachment = Session.DefaultSession.GetObjectByKey<tblAttachments>(Convert.ToInt32(lvAttachments.SelectedItems[0].Tag));
				if (attachment != null)
				{
					attachment.Delete();
				}
				lvAttachments.Items.Remove(selectedItem);
			}
		}

		private void btnDeleteSelected_Click(object sender, EventArgs e)
		{
			// Null arguments are passed because the delete handler does not read its sender or
			// event args.
			deleteToolStripMenuItem_Click(null, null);
		}

		/// <summary>
		/// For each selected record, opens an editable popup prefilled with the description and
		/// saves whatever text the popup holds when it closes.
		/// </summary>
		private void amendDescriptionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem selectedItem in lvAttachments.SelectedItems)
			{
				tblAttachments attachment = Session.DefaultSession.GetObjectByKey<tblAttachments>(Convert.ToInt32(selectedItem.Tag));
				if (attachment != null)
				{
					frmMultiLineTextPopup popup = new frmMultiLineTextPopup(readOnly: false);
					popup.textBox1.Text = attachment.Attachment_Description;
					popup.ShowDialog();
					attachment.Attachment_Description = popup.textBox1.Text;
					attachment.Save();
				}
			}
			loadAttachmentList();
		}

		/// <summary>
		/// Same per-record popup pattern as the description edit, applied to Attachment_Reference.
		/// </summary>
		private void changeReferenceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem selectedItem in lvAttachments.SelectedItems)
			{
				tblAttachments attachment = Session.DefaultSession.GetObjectByKey<tblAttachments>(Convert.ToInt32(selectedItem.Tag));
				if (attachment != null)
				{
					frmMultiLineTextPopup popup = new frmMultiLineTextPopup(readOnly: false);
					popup.textBox1.Text = attachment.Attachment_Reference;
					popup.ShowDialog();
					attachment.Attachment_Reference = popup.textBox1.Text;
					attachment.Save();
				}
			}
			loadAttachmentList();
		}

		/// <summary>
		/// Builds one description from the definitions dialog, using the same rules as adding a
		/// Product attachment, and writes it to every selected record.
		/// </summary>
		private void reclaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmProductAttachmentDefinitions definitionsDialog = new frmProductAttachmentDefinitions();
			definitionsDialog.ShowDialog();
			if (definitionsDialog.oked)
			{
				description = definitionsDialog.docType;
				if (definitionsDialog.txtAddInfo.Text != "")
				{
					description = description + " - " + definitionsDialog.txtAddInfo.Text;
				}
				if (definitionsDialog.docType.Contains("Drawing"))
				{
					description = description + " (" + definitionsDialog.cmbPaperSize.Text + ")";
				}
			}
			foreach (ListViewItem selectedItem in lvAttachments.SelectedItems)
			{
				tblAttachments attachment = Session.DefaultSession.GetObjectByKey<tblAttachments>(Convert.ToInt32(selectedItem.Tag));
				if (attachment != null)
				{
					attachment.Attachment_Description = description;
					attachment.Save();
				}
			}
			loadAttachmentList();
		}

		/// <summary>
		/// Works only with external storage. It refreshes Attachment_Size from the stored file's
		/// current length and saves it. It then opens the stored file itself rather than a temp
		/// copy, so edits made there change the stored attachment.
		/// </summary>
		private void openSourceFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (lvAttachments.SelectedItems.Count <= 0)
			{
				return;
			}
			try
			{
				tblAttachments attachment = Session.DefaultSession.GetObjectByKey<tblAttachments>(Convert.ToInt32(lvAttachments.SelectedItems[0].Tag));
				if (attachment == null)
				{
					return;
				}
				if (!externalAttachmentStorage)
				{
					MessageBox.Show("Sorry this feature is only available when using external attachments.");
				}
				else if (Directory.Exists(externalAttachmentLocation))
				{
					FileInfo fileInfo = new FileInfo(Path.Combine(externalAttachmentLocation, "(" + attachment.Attachment_ID + ") " + attachment.Attachment_Filename));
					attachment.Attachment_Size = Convert.ToInt32(fileInfo.Length);
					attachment.Save();
					Process.Start(Path.Combine(externalAttachmentLocation, "(" + attachment.Attachment_ID + ") " + attachment.Attachment_Filename));
				}
				else
				{
					MessageBox.Show("External file storage is in use, but the given directory path is not available. Attachment cannot be loaded!");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void openWithToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A null path means nothing can be opened. Any message for it was already shown by
			// SelectedAttachmentPath.
			string filePath = SelectedAttachmentPath();
			if (filePath == null)
			{
				return;
			}
			try
			{
				// Hands the stored path to the shell's "Open With" chooser through rundll32.
				Process.Start(new ProcessStartInfo
				{
					FileName = "rundll32.exe",
					Arguments = "shell32.dll,OpenAs_RunDLL " + filePath,
					UseShellExecute = false
				});
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Returns the store path of the first selected attachment. It returns null when nothing is
		/// selected, the record is missing, storage is internal, the folder is missing or the file
		/// is absent. The last three cases, and any exception, show a message first.
		/// </summary>
		private string SelectedAttachmentPath()
		{
			if (lvAttachments.SelectedItems.Count == 0)
			{
				return null;
			}
			try
			{
				tblAttachments attachment = Session.DefaultSession.GetObjectByKey<tblAttachments>(Convert.ToInt32(lvAttachments.SelectedItems[0].Tag));
				if (attachment == null)
				{
					return null;
				}
				if (!externalAttachmentStorage)
				{
					MessageBox.Show("Sorry this feature is only available when using external attachments.");
					return null;
				}
				if (!Directory.Exists(externalAttachmentLocation))
				{
					MessageBox.Show("External file storage is in use, but the given directory path is not available. Attachment cannot be loaded!");
					return null;
				}
				string filePath = Path.Combine(externalAttachmentLocation, "(" + attachment.Attachment_ID + ") " + attachment.Attachment_Filename);
				if (!File.Exists(filePath))
				{
					MessageBox.Show("That attachment is recorded here but the file is not in the store.");
					return null;
				}
				return filePath;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Clicking the sorted column again flips its order; clicking a different column sorts it
		/// ascending.
		/// </summary>
		private void lvAttachments_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column == lvwColumnSorter.SortColumn)
			{
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}
			lvAttachments.Sort();
		}

		/// <summary>
		/// Same popup pattern applied to Attachment_Type. When ignoreType is false, a record given
		/// a different type drops out of this list on reload.
		/// </summary>
		private void changeSystemTypeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem selectedItem in lvAttachments.SelectedItems)
			{
				tblAttachments attachment = Session.DefaultSession.GetObjectByKey<tblAttachments>(Convert.ToInt32(selectedItem.Tag));
				if (attachment != null)
				{
					frmMultiLineTextPopup popup = new frmMultiLineTextPopup(readOnly: false);
					popup.textBox1.Text = attachment.Attachment_Type;
					popup.ShowDialog();
					attachment.Attachment_Type = popup.textBox1.Text;
					attachment.Save();
				}
			}
			loadAttachmentList();
		}

		/// <inheritdoc />
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: the list fills the form above a bottom panel that holds the
		/// description combo and the Add and Delete buttons. The column headers, context menu items
		/// and event handlers are also wired here.
		/// </summary>
		private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.panel4 = new System.Windows.Forms.Panel();
			this.lvAttachments = new System.Windows.Forms.ListView();
			this.chAttachmentReference = new System.Windows.Forms.ColumnHeader();
			this.chAttachmentDate = new System.Windows.Forms.ColumnHeader();
			this.chAttachmentSize = new System.Windows.Forms.ColumnHeader();
			this.chAttachmentDescription = new System.Windows.Forms.ColumnHeader();
			this.chFileType = new System.Windows.Forms.ColumnHeader();
			this.chAttachedBy = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openSourceFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openWithToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.amendDescriptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.changeReferenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reclaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbAttachmentDescription = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnDeleteSelected = new System.Windows.Forms.Button();
			this.btnAddAttachment = new System.Windows.Forms.Button();
			this.ofdAttachment = new System.Windows.Forms.OpenFileDialog();
			this.chAttachmentType = new System.Windows.Forms.ColumnHeader();
			this.changeSystemTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panel4.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.lvAttachments);
			this.panel4.Controls.Add(this.panel1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(819, 479);
			this.panel4.TabIndex = 50;
			// 
			// lvAttachments
			// 
			this.lvAttachments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chAttachmentReference,
            this.chAttachmentDate,
            this.chAttachmentSize,
            this.chAttachmentDescription,
            this.chFileType,
            this.chAttachedBy,
            this.chAttachmentType});
			this.lvAttachments.ContextMenuStrip = this.contextMenuStrip1;
			this.lvAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvAttachments.FullRowSelect = true;
			this.lvAttachments.GridLines = true;
			this.lvAttachments.HideSelection = false;
			this.lvAttachments.Location = new System.Drawing.Point(0, 0);
			this.lvAttachments.Name = "lvAttachments";
			this.lvAttachments.Size = new System.Drawing.Size(819, 425);
			this.lvAttachments.TabIndex = 46;
			this.lvAttachments.UseCompatibleStateImageBehavior = false;
			this.lvAttachments.View = System.Windows.Forms.View.Details;
			this.lvAttachments.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvAttachments_ColumnClick);
			this.lvAttachments.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvAttachments_MouseDoubleClick);
			// 
			// chAttachmentReference
			// 
			this.chAttachmentReference.Text = "Reference";
			this.chAttachmentReference.Width = 180;
			// 
			// chAttachmentDate
			// 
			this.chAttachmentDate.Text = "Date Uploaded";
			this.chAttachmentDate.Width = 90;
			// 
			// chAttachmentSize
			// 
			this.chAttachmentSize.Text = "Size (bytes)";
			this.chAttachmentSize.Width = 100;
			// 
			// chAttachmentDescription
			// 
			this.chAttachmentDescription.Text = "Description";
			this.chAttachmentDescription.Width = 260;
			// 
			// chFileType
			// 
			this.chFileType.Text = "File Type";
			this.chFileType.Width = 80;
			// 
			// chAttachedBy
			// 
			this.chAttachedBy.Text = "Attached By";
			this.chAttachedBy.Width = 100;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openSourceFileToolStripMenuItem,
            this.openWithToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.amendDescriptionToolStripMenuItem,
            this.changeReferenceToolStripMenuItem,
            this.changeSystemTypeToolStripMenuItem,
            this.reclaToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(184, 136);
			// 
			// openSourceFileToolStripMenuItem
			// 
			this.openSourceFileToolStripMenuItem.Name = "openSourceFileToolStripMenuItem";
			this.openSourceFileToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.openSourceFileToolStripMenuItem.Text = "Open Source File";
			this.openSourceFileToolStripMenuItem.Click += new System.EventHandler(this.openSourceFileToolStripMenuItem_Click);
			// 
			// openWithToolStripMenuItem
			// 
			this.openWithToolStripMenuItem.Name = "openWithToolStripMenuItem";
			this.openWithToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.openWithToolStripMenuItem.Text = "Open With...";
			this.openWithToolStripMenuItem.Click += new System.EventHandler(this.openWithToolStripMenuItem_Click);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.deleteToolStripMenuItem.Text = "Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// amendDescriptionToolStripMenuItem
			// 
			this.amendDescriptionToolStripMenuItem.Name = "amendDescriptionToolStripMenuItem";
			this.amendDescriptionToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.amendDescriptionToolStripMenuItem.Text = "Amend Description";
			this.amendDescriptionToolStripMenuItem.Click += new System.EventHandler(this.amendDescriptionToolStripMenuItem_Click);
			// 
			// changeReferenceToolStripMenuItem
			// 
			this.changeReferenceToolStripMenuItem.Name = "changeReferenceToolStripMenuItem";
			this.changeReferenceToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.changeReferenceToolStripMenuItem.Text = "Change Reference";
			this.changeReferenceToolStripMenuItem.Click += new System.EventHandler(this.changeReferenceToolStripMenuItem_Click);
			// 
			// reclaToolStripMenuItem
			// 
			this.reclaToolStripMenuItem.Name = "reclaToolStripMenuItem";
			this.reclaToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.reclaToolStripMenuItem.Text = "Reclassify";
			this.reclaToolStripMenuItem.Click += new System.EventHandler(this.reclaToolStripMenuItem_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.cmbAttachmentDescription);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.btnDeleteSelected);
			this.panel1.Controls.Add(this.btnAddAttachment);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 425);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(819, 54);
			this.panel1.TabIndex = 49;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.label2.Location = new System.Drawing.Point(3, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(167, 13);
			this.label2.TabIndex = 52;
			this.label2.Text = "Add Attachment With Description:";
			// 
			// cmbAttachmentDescription
			// 
			this.cmbAttachmentDescription.FormattingEnabled = true;
			this.cmbAttachmentDescription.Location = new System.Drawing.Point(169, 6);
			this.cmbAttachmentDescription.Name = "cmbAttachmentDescription";
			this.cmbAttachmentDescription.Size = new System.Drawing.Size(380, 21);
			this.cmbAttachmentDescription.TabIndex = 51;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(3, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(321, 13);
			this.label1.TabIndex = 50;
			this.label1.Text = "Note: When using the \'Add\' button, the original files will be deleted!";
			// 
			// btnDeleteSelected
			// 
			this.btnDeleteSelected.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnDeleteSelected.Location = new System.Drawing.Point(700, 6);
			this.btnDeleteSelected.Margin = new System.Windows.Forms.Padding(0);
			this.btnDeleteSelected.Name = "btnDeleteSelected";
			this.btnDeleteSelected.Size = new System.Drawing.Size(109, 20);
			this.btnDeleteSelected.TabIndex = 49;
			this.btnDeleteSelected.Text = "Delete Selected";
			this.btnDeleteSelected.UseVisualStyleBackColor = true;
			this.btnDeleteSelected.Click += new System.EventHandler(this.btnDeleteSelected_Click);
			// 
			// btnAddAttachment
			// 
			this.btnAddAttachment.Location = new System.Drawing.Point(550, 6);
			this.btnAddAttachment.Margin = new System.Windows.Forms.Padding(0);
			this.btnAddAttachment.Name = "btnAddAttachment";
			this.btnAddAttachment.Size = new System.Drawing.Size(44, 20);
			this.btnAddAttachment.TabIndex = 48;
			this.btnAddAttachment.Text = "Add";
			this.btnAddAttachment.UseVisualStyleBackColor = true;
			this.btnAddAttachment.Click += new System.EventHandler(this.btnAddAttachment_Click);
			// 
			// chAttachmentType
			// 
			this.chAttachmentType.Text = "System Type";
			// 
			// changeSystemTypeToolStripMenuItem
			// 
			this.changeSystemTypeToolStripMenuItem.Name = "changeSystemTypeToolStripMenuItem";
			this.changeSystemTypeToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.changeSystemTypeToolStripMenuItem.Text = "Change System Type";
			this.changeSystemTypeToolStripMenuItem.Click += new System.EventHandler(this.changeSystemTypeToolStripMenuItem_Click);
			// 
			// frmAttachments
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(819, 479);
			this.Controls.Add(this.panel4);
			this.Name = "frmAttachments";
			this.Text = "Attachments";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProductAttachments_FormClosing);
			this.Load += new System.EventHandler(this.frmSalesOrderAttachments_Load);
			this.panel4.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
