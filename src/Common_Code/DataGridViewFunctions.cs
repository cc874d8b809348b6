using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;
using System.Configuration;
using System.Reflection;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Xpo;
using Database_Objects;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;

namespace NORNEREN.Common_Code
{
    public class DataGridViewFunctions
    {
        /// <summary>
        /// Shrinks columns which have no data.
        /// </summary>
        /// <returns></returns>
        public static DataGridView RemoveEmptyColumns(DataGridView grdView)
        {
            //For each column shown, check whether all rows are empty for that column
            foreach (DataGridViewColumn column in grdView.Columns)
            {
                grdView.Columns[column.Index].Visible = true;
                bool lblIsBlank = true;
                foreach (DataGridViewRow row in grdView.Rows)
                {
                    //.. if ANY data is present, don't blank out remaining cells and exit the loop!
                    if (String.IsNullOrEmpty(Convert.ToString(row.Cells[column.Index].Value)) == false)
                    {
                        lblIsBlank = false;
                        break;
                    }
                }
                //If column really is blank, then get rid of it!
                if (lblIsBlank == true)
                {
                    grdView.Columns[column.Index].Visible = false;
                }
            }
            return grdView;
        }

        /// <summary>
        /// Saves a Datagridview layout to the DB.
        /// </summary>
        /// <param name="parentName">Usually pass the form's name.</param>
        /// <param name="dgv">Datagrid view to save the layout for</param>
        public static void saveDataGridViewLayoutToDB(string parentName, DataGridView dgv)
        {
            // make a list of all the columns
            string[] arrColumns = new string[dgv.Columns.Count];
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                arrColumns[column.Index] = column.DisplayIndex.ToString() + "," + column.Width.ToString() + "," + column.Visible.ToString() + "," + column.Name;
            }

            try
            {
                // delete the layout if present before saving the new one
                try
                {
                    // The delete matches both the combined Grid_UserID key and the Grid plus
                    // User_ID pair, so a row stored under either scheme is removed before the new
                    // one is written. A failure here is ignored and the save is still attempted.
                    Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblUserGridSettings WHERE Grid_UserID = " + sqlText(parentName + "GRID" + dgv.Name + "_" + frmShell.User_ID) + " OR (Grid = " + sqlText(parentName + "GRID" + dgv.Name) + " AND User_ID=" + Convert.ToInt32(frmShell.User_ID) + ")");
                }
                catch
                {
                }

                Database_Objects.tblUserGridSettings ugs = new Database_Objects.tblUserGridSettings();
                ugs.Grid_UserID = parentName + "GRID" + dgv.Name + "_" + frmShell.User_ID;
                ugs.Grid = parentName + "GRID" + dgv.Name;
                ugs.User_ID = Convert.ToInt32(frmShell.User_ID);
                ugs.Value = objectToByteArray(arrColumns);
                try
                {
                    ugs.Save();
                }
                catch
                {
                    //If save failed, then try a second time as sometimes it still writes entered data to cache and another attempt may succeed
                    Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblUserGridSettings WHERE Grid_UserID = " + sqlText(parentName + "GRID" + dgv.Name + "_" + frmShell.User_ID) + " OR (Grid = " + sqlText(parentName + "GRID" + dgv.Name) + " AND User_ID=" + Convert.ToInt32(frmShell.User_ID) + ")");
                    try
                    {
                        ugs.Save();
                    }
                    catch
                    {
                    }
                } 
            }
            catch (SettingsPropertyNotFoundException)
            {
            }
        }

        /// <summary>
        /// Loads a datagridview layout from the DB.
        /// </summary>
        /// <param name="parentName">Usually pass the form's name</param>
        /// <param name="dgv">Datagrid view to load the layout for</param>
        public static void loadDataGridViewLayoutFromDB(string parentName, DataGridView dgv)
        {
            try
            {
                Session session = new Session();
                session.ConnectionString = XpoDefault.ConnectionString;

                using (XPCollection<tblUserGridSettings> ugs = new XPCollection<tblUserGridSettings>(session))
                {
                    ugs.CriteriaString = "Grid = " + sqlText(parentName + "GRID" + dgv.Name) + " AND User_ID=" + Convert.ToInt32(frmShell.User_ID);
                    ugs.Load();
                    if (ugs.Count > 0)
                    {
                        string[] columns = byteArrayToObject(ugs[0].Value);

                        // The saved array has one entry per column, indexed by Column.Index. If
                        // the count differs, the entries cannot be matched to columns, so the row
                        // is dropped and the grid keeps its design-time layout.
                        if (columns.Length != dgv.Columns.Count)
                        {
                            // The saved layout no longer matches the grid, so delete it
                            Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblUserGridSettings WHERE Grid = " + sqlText(parentName + "GRID" + dgv.Name) + " AND User_ID=" + Convert.ToInt32(frmShell.User_ID));
                            
                            return;
                        }

                        for (int i = 0; i < columns.Length; i++)
                        {
                            string[] column = columns[i].Split(',');
                            
                            // Each entry is "DisplayIndex,Width,Visible,Name", as written by
                            // saveDataGridViewLayoutToDB; for example "2,80,True,colQty". Only the
                            // first three fields are read. The name is never checked, so a column
                            // renamed in the same position takes the old settings.
                            dgv.Columns[i].DisplayIndex = Convert.ToInt32(column[0]);
                            dgv.Columns[i].Width = Convert.ToInt32(column[1]);
                            dgv.Columns[i].Visible = Convert.ToBoolean(column[2]);
                        }
                    }
                }

            }
            catch (Exception)
            {
                // Any failure, including a bad entry or a type refused by StringArrayBinder,
                // deletes the stored layout, so the next load starts from the design-time look
                // instead of failing again.
                resetDataGridViewLayout(parentName, dgv);
            }
        }

        /// <summary>
        /// convert an object to byte array.
        /// </summary>
        /// <param name="obj">object to convert</param>
        /// <returns>return an byte array</returns>
        public static byte[] objectToByteArray(object obj)
        {
            if (obj == null)
                return null;
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, obj);
            return ms.ToArray();
        }

        /// <summary>
        /// convert a byte array to an Object
        /// </summary>
        /// <param name="arrBytes">byte array</param>
        /// <returns>return an object created from the byte array</returns>
        public static string[] byteArrayToObject(byte[] arrBytes)
        {
            MemoryStream memStream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder restricts deserialization to string and string[]. Any other type in the
            // stream throws SerializationException before an object is built.
            formatter.Binder = new StringArrayBinder();
            memStream.Write(arrBytes, 0, arrBytes.Length);
            memStream.Seek(0, SeekOrigin.Begin);
            // Null input throws at the Write above. A stream holding a single string passes the
            // binder but fails the cast below, so an empty array is returned, and the caller then
            // sees a column count mismatch.
            var obj = formatter.Deserialize(memStream);
            try
            {
                return (String[])obj;
            }
            catch
            {
                return new string[0];
            }
        }

        // Only lets a saved layout deserialize to strings, refusing any other type.
        private sealed class StringArrayBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The comparison uses the full type name only; the assembly name is ignored.
                if (typeName == typeof(string[]).FullName || typeName == typeof(string).FullName)
                {
                    return Type.GetType(typeName);
                }
                throw new SerializationException("Unexpected type in saved grid layout: " + typeName);
            }
        }

        // Quotes a value as a SQL text literal, doubling any embedded quotes.
        private static string sqlText(string value)
        {
            // Null becomes an empty literal ''. Doubling single quotes keeps the value inside one
            // SQL string literal; for example O'Brien becomes 'O''Brien'.
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Restores a DataGridView's layout to it's design time look and feel. This is done by completly deleting it from the DB. 
        /// </summary>
        /// <param name="parentName">Usually pass the form's name</param>
        /// <param name="dgv">DataGridView which is to be reset</param>
        public static void resetDataGridViewLayout(string parentName, DataGridView dgv)
        {
            try
            {
                // delete the layout from the database
                Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblUserGridSettings WHERE Grid = " + sqlText(parentName + "GRID" + dgv.Name) + " AND User_ID=" + Convert.ToInt32(frmShell.User_ID));
            }
            catch { }
        }//end sub

        /// <summary>
        /// Adds a new line on the DataGridView below the current selected line. 
        /// </summary>
        /// <param name="dgv">DataGridView we want to add a new line</param>
        public static void insertDataGridViewRow(DataGridView dgv)
        {
            if (dgv.DataSource != null)
            {
                dgv.Update();
                DataRow new_row = (dgv.DataSource as DataTable).NewRow();
                if (dgv.CurrentRow != null)
                {
                    (dgv.DataSource as DataTable).Rows.InsertAt(new_row, dgv.CurrentRow.Index + 1);

                    // CurrentRow.Index is read again here, after InsertAt, so this selects
                    // whichever row the grid now reports as current, in the column that was
                    // current.
                    dgv.CurrentCell = dgv.Rows[dgv.CurrentRow.Index].Cells[dgv.CurrentCell.ColumnIndex];
                }
                else
                {
                    (dgv.DataSource as DataTable).Rows.InsertAt(new_row, 0);
                }
            }
            else
            {
                // Unbound path. It needs a current row and at least two columns, because focus
                // moves to cell 1 of the inserted row.
                dgv.Rows.Insert(dgv.CurrentRow.Index + 1, 1);
                dgv.CurrentCell = dgv.Rows[dgv.CurrentRow.Index + 1].Cells[1];
            }
        }

        /// <summary>
        /// Implements a 'filter as you type feature' for the grid. On the grid KeyUp event call this sub routine passing through the grids name and the KeyEventArgs
        /// </summary>
        /// <param name="dgv">The dgv.</param>
        /// <param name="e">The e.</param>
        public static void dgv_KeyUp_TextSearch(DataGridView dgv, KeyEventArgs e)
        {
            //Check for control or shift key depressed
            if (e.Control == false && e.Shift == false)
            {
                //Allow Escape key or Backspace to be used for clearing the current 'text search'
                if (e.KeyData == Keys.Back)
                {
                    try
                    {
                        //Remove last letter of 'Tag'
                        dgv.Tag = dgv.Tag.ToString().Remove(dgv.Tag.ToString().Length - 1);
                    }
                    catch
                    {
                        dgv.Tag = "";
                    }
                }
                else if (e.KeyData == Keys.Escape)
                {
                    //Clear Tag
                    dgv.Tag = "";
                }

                // Typed characters are collected only on read-only grids, so typing into editable
                // cells is not taken as a search.
                if (dgv.ReadOnly)
                {
                    //Check if key is letter or number and has been pressed (so not Delete, Shift, Escape etc)
                    if (char.IsLetter(Convert.ToChar(e.KeyData)) || char.IsNumber(Convert.ToChar(e.KeyData)) || ((int)e.KeyCode > 95 && (int)e.KeyCode < 106))
                    {
                        //Initialise Tag if it's null
                        if (dgv.Tag == null)
                        {
                            dgv.Tag = "";
                        }


                        // A numpad key is left to the numpad range below, so it is appended once.
                        if (char.IsLetter(Convert.ToChar(e.KeyData)) && !((int)e.KeyCode > 95 && (int)e.KeyCode < 106))
                        {
                            dgv.Tag = dgv.Tag.ToString() + Convert.ToChar(e.KeyData).ToString();
                        }
                        // 96-105 are NumPad0-NumPad9. The digit they stand for is added.
                        if ((int)e.KeyCode > 95 && (int)e.KeyCode < 106)
                        {
                            //If numpad key was pressed

                            dgv.Tag = dgv.Tag.ToString() + ((int)e.KeyCode - 96).ToString();
                        }
                        // 48-57 are the top-row keys D0-D9, whose codes equal the characters
                        // '0'-'9'.
                        if ((int)e.KeyCode > 47 && (int)e.KeyCode < 58)
                        {
                            //If number key is pressed
                            dgv.Tag = dgv.Tag.ToString() + Convert.ToChar(e.KeyData).ToString();
                        }


                        // The match is on the start of the text, ignoring case, in the current
                        // column. The first match from the top wins, so a longer search narrows
                        // the match rather than cycling through matches.
                        for (int row = 0; row < dgv.Rows.Count; row++)
                        {
                            //Loop through rows to find match
                            if (dgv.Rows[row].Cells[dgv.CurrentCell.ColumnIndex].Value != null
                            && dgv.Rows[row].Cells[dgv.CurrentCell.ColumnIndex].Value.ToString().StartsWith(dgv.Tag.ToString(), true, System.Globalization.CultureInfo.InvariantCulture))
                            {
                                //Found a match so change focus
                                dgv.CurrentCell = dgv.Rows[row].Cells[dgv.CurrentCell.ColumnIndex];
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hover events to colour cell text, while hyperlink fonts etc. don't really work.
        /// </summary>
        /// <param name="cell">The cell.</param>
        public static void setHyperlinkCellStyle(DataGridViewCell cell, DataGridView dgv = null, string fontColorName = "")
        {
            Color tempColor = Color.Blue;
            // An unknown colour name makes Color.FromName return a colour with zero ARGB, which
            // draws as transparent text.
            if (fontColorName != "")
            {
                tempColor = Color.FromName(fontColorName);
            }
            if (cell.Style.Font != null)
            {
                // If the cell's font has been initialised, then underline it as part of hover event
                cell.Style.Font = new Font(cell.Style.Font, FontStyle.Underline);
                cell.Style.ForeColor = tempColor;
            }
            else
            {
                // Without a grid, a cell with no font of its own is left unchanged.
                if (dgv != null)
                {
                    // If the cell's font has NOT been initialised, then use the default grid's font and add on color and underline attributes.
                    // This occurred when hovering over only the cell upon first use
                    cell.Style.Font = new Font(dgv.DefaultCellStyle.Font, FontStyle.Underline);
                    cell.Style.ForeColor = tempColor;
                }
            }
        }

        /// <summary>
        /// Generates the next line no in a grid. Where over a blank cell, the 'Line No' column cell is given the next line no
        /// in sequence incremented by 'Increment'. Lines preceding the current line may have line no. gaps to allow for inserting
        /// lines later. Typically line nos. follow format: 5, 10, 15, 20, 30 for each line.
        /// </summary>
        /// <param name="dgv">The dgv.</param>
        /// <param name="row">The row.</param>
        /// <param name="columnName">The column name.</param>
        public static void generateNextLineNo(DataGridView dgv, int row, string columnName, int increment = 1)
        {
            // The first row gets the increment itself; for example, an increment of 5 gives line
            // 5.
            if (dgv.Rows[row].Cells[columnName].Value == null || dgv.Rows[row].Cells[columnName].Value.ToString() == "") // Is new cell OR deleted cell
            {
                if (row == 0) // row is first row, then line no is 'Increment'
                {
                    dgv.Rows[row].Cells[columnName].Value = increment;
                    return;
                }
            }
            // Row 0 with a value already set reaches here. The Value test short-circuits, so row -
            // 1 is never read for it.
            if ((dgv.Rows[row].Cells[columnName].Value == null || dgv.Rows[row].Cells[columnName].Value.ToString() == "") &&
                (dgv.Rows[row - 1].Cells[columnName].Value != null)) // If a blank cell...
            {
                int lineno = 0;
                // If the row above is not a number, lineno stays 0 and this row gets just the
                // increment. Otherwise it gets previous + increment; for example, 10 above and 5
                // gives 15.
                int.TryParse(dgv.Rows[row - 1].Cells[columnName].Value.ToString(), out lineno);
                dgv.Rows[row].Cells[columnName].Value = (lineno + increment);
            }
        }

        public static void copyAboveCellValues(DataGridView dgv, DataGridViewCell cell)
        {
            if (cell.RowIndex != 0)
            {
                // EndCurrentEdit pushes the copied value into the bound source at once, instead of
                // waiting for the row to be left.
                cell.Value = dgv.Rows[cell.RowIndex - 1].Cells[cell.ColumnIndex].Value;
                ((CurrencyManager)dgv.BindingContext[dgv.DataSource, dgv.DataMember]).EndCurrentEdit();
            }
        }
        public static void copyAboveCellValuesGridView(GridView grid)
        {
            // Handle 0 is the first data row. Negative handles, such as the new item row or group
            // rows, are not excluded, so handle - 1 may not be the row visually above.
            if (grid.FocusedRowHandle != 0)
            {
                // The open editor is closed first, so the value set below is not overwritten when
                // the editor commits.
                if (grid.IsEditing)
                    grid.HideEditor();
                grid.SetFocusedRowCellValue(grid.FocusedColumn, grid.GetRowCellValue(grid.FocusedRowHandle - 1, grid.FocusedColumn));
            }
        }

        /// <summary>
        /// Displays the DataGridView Layout in the appropriate stream.
        /// </summary>
        /// <param name="dgv">The dgv.</param>
        public static void exportGridToHTML(DataGridView dgv, string header = "", string footer = "", bool displayHiddenColumns = false)
        {
            try
            {
                string path = Application.LocalUserAppDataPath + "\\HTMLOutput1.html";
                // The output is UTF-16 so the £ sign in headers survives. The fixed file name
                // means every export overwrites the previous one.
                TextWriter tw = new StreamWriter(path, false, System.Text.Encoding.Unicode);

                tw.WriteLine("<HEAD>");
                tw.WriteLine("</HEAD>");
                tw.WriteLine("<BODY>");

                tw.WriteLine(header);

                tw.WriteLine("<table cellpadding='6' cellspacing='0' style='border: 2px solid black; border-collapse:collapse;' >");
                tw.WriteLine("<tr>");

                foreach (DataGridViewColumn c in dgv.Columns)
                {
                    if (c.Visible == true)
                    {
                        // Line breaks and " (£)" in a header become HTML line breaks, so narrow
                        // currency headers stack over two lines.
                        tw.WriteLine("<th style='border:1px solid #000'>" + c.HeaderText.Replace(Environment.NewLine, "</br>").Replace(" (£)", "</br>(£)") + "</th>");
                    }
                }
                tw.WriteLine("</tr>");

                foreach (DataGridViewRow row in dgv.Rows)
                {
                    if (row.IsNewRow == false)
                    {
                        // Cells are written in Columns order, not DisplayIndex order, so the HTML
                        // follows the design-time column order even after the user reorders
                        // columns.
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            if (cell.Visible)
                            {
                                double decimalVal;
                                DateTime dateVal = new DateTime();
                                if (cell.Value != null)
                                {
                                    string mystyle = "";
                                    // The column ToolTipText doubles as export metadata:
                                    // "Style=..." adds inline CSS, "Date..." formats as a date,
                                    // and a leading space blocks numeric formatting.
                                    if (cell.OwningColumn.ToolTipText.StartsWith("Style="))
                                    {
                                        mystyle = cell.OwningColumn.ToolTipText.Replace("Style=", "");
                                    }
                                    // A "Style=" tooltip cannot also start with "Date", so a
                                    // styled column never gets date formatting.
                                    if (cell.OwningColumn.ToolTipText.StartsWith("Date") && DateTime.TryParse(cell.Value.ToString(), out dateVal))
                                    {
                                        tw.WriteLine("<td style='border:1px solid #000; " + mystyle + "'>");
                                        tw.WriteLine(dateVal.ToShortDateString());
                                        tw.WriteLine("</td>");
                                        continue;
                                    }
                                    // Any text that parses as a double, such as a code like
                                    // "00123", is reformatted with N2 and loses its leading zeros
                                    // unless the tooltip starts with a space. N2 follows the
                                    // current culture, not a fixed US format.
                                    if (!cell.OwningColumn.ToolTipText.StartsWith(" ") && double.TryParse(cell.Value.ToString(), out decimalVal))
                                    {
                                        // Right align the decimal number...
                                        tw.WriteLine("<td align='right' width='80' style='border:1px solid #000; " + mystyle + "'>");
                                        tw.WriteLine(decimalVal.ToString("N2")); // and format it to US standard 9999.99 format
                                        tw.WriteLine("</td>");
                                    }
                                    else
                                    {
                                        tw.WriteLine("<td style='border:1px solid #000; " + mystyle + "'>");
                                        tw.WriteLine(System.Net.WebUtility.HtmlEncode(cell.Value.ToString()).Replace(@"/", "&#47;")); // Whack out the slash for safety as Mozilla struggles with /
                                        tw.WriteLine("</td>");
                                    }
                                }
                                else
                                {
                                    tw.WriteLine("<td style='border:1px solid #000'></td>");
                                }
                            }
                        }
                        // No opening <tr> is written for data rows, only the closing tag.
                        tw.WriteLine("</tr>");
                    }
                }
                tw.WriteLine("</table>");

                tw.WriteLine(footer);

                tw.WriteLine("</BODY>");
                // The writer is closed only on success. An exception before this point leaves the
                // file open until finalization.
                tw.Close();

                // Display the file (opens it in the associated program)
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
                MessageBox.Show("Error exporting to HTML!");
            }


        }

        public static string exportGridToHTMLString(DataGridView dgv, string header = "", string footer = "", bool displayHiddenColumns = false)
        {
            string output = "";

            output += Environment.NewLine + "<table cellpadding='6' cellspacing='0' style='border: 2px solid black; border-collapse:collapse; font-size:10pt; font-family:Arial;' >";
            output += Environment.NewLine + "<tr>";

            foreach (DataGridViewColumn c in dgv.Columns)
            {
                if (c.Visible == true)
                {
                    output += Environment.NewLine + "<th style='border:1px solid #000; font-size:10pt; font-family:Arial;'>" + c.HeaderText.Replace(Environment.NewLine, "</br>").Replace(" (£)", "</br>(£)") + "</th>";
                }
            }
            output += Environment.NewLine + "</tr>";

            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.IsNewRow == false)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if (cell.Visible)
                        {
                            double decimalVal;
                            DateTime dateVal = new DateTime();
                            if (cell.Value != null)
                            {
                                string mystyle = "";
                                if (dgv.Columns[cell.ColumnIndex].ToolTipText.StartsWith("Style="))
                                {
                                    mystyle = dgv.Columns[cell.ColumnIndex].ToolTipText.Replace("Style=", "");
                                }
                                // Only this string version handles "Bool" tooltips. A true value
                                // becomes a check mark and anything else an empty cell.
                                if (dgv.Columns[cell.ColumnIndex].ToolTipText.StartsWith("Bool"))
                                {
                                    if (cell.Value.ToString().ToLower() == "true")
                                    {
                                        output += Environment.NewLine + "<td style='font-size:10pt; font-family:Arial; border:1px solid #000; " + mystyle + "'>";
                                        output += Environment.NewLine + "&#10004;";
                                        output += Environment.NewLine + "</td>";
                                    }
                                    else
                                    {
                                        output += Environment.NewLine + "<td style='font-size:10pt; font-family:Arial; border:1px solid #000'></td>";
                                    }
                                }
                                else if (cell.OwningColumn.ToolTipText.StartsWith("Date") && DateTime.TryParse(cell.Value.ToString(), out dateVal))
                                {
                                    output += Environment.NewLine + "<td style='font-size:10pt; font-family:Arial; border:1px solid #000; " + mystyle + "'>";
                                    output += Environment.NewLine + dateVal.ToShortDateString();
                                    output += Environment.NewLine + "</td>";
                                    // The continue makes no difference here, because the date
                                    // branch is already exclusive within this if/else chain.
                                    continue;
                                }
                                else if (!cell.OwningColumn.ToolTipText.StartsWith(" ") && double.TryParse(cell.Value.ToString(), out decimalVal))
                                {
                                    // Right align the decimal number...
                                    output += Environment.NewLine + "<td align='right' width='80' style='font-size:10pt; font-family:Arial; border:1px solid #000; " + mystyle + "'>";
                                    output += Environment.NewLine + decimalVal.ToString("N2"); // and format it to US standard 9999.99 format
                                    output += Environment.NewLine + "</td>";
                                }
                                else
                                {
                                    output += Environment.NewLine + "<td style='font-size:10pt; font-family:Arial; border:1px solid #000;" + mystyle + "'>";
                                    // Unlike the file export, slashes are not escaped here.
                                    output += Environment.NewLine + System.Net.WebUtility.HtmlEncode(cell.Value.ToString());
                                    output += Environment.NewLine + "</td>";
                                }
                            }
                            else
                            {
                                output += Environment.NewLine + "<td style='font-size:10pt; font-family:Arial; border:1px solid #000'></td>";
                            }
                        }
                    }
                    output += Environment.NewLine + "</tr>";
                }
            }
            output += Environment.NewLine + "</table>";

            return output;
        }

        public static void exportGridToCSV(DataGridView dgv, string filename, bool printHeaders = true, bool displayHiddenColumns = false)
        {
            string path = filename;
            try
            {
                if (!Path.IsPathRooted(filename))
                {
                    // Relative names go under the user's TEMP\datahub_temp folder. Rooted paths
                    // are used as given.
                    path = (Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\" + filename;
                }

                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
                foreach (DataGridViewColumn column in dgv.Columns)
                {
                    if (column.Visible || displayHiddenColumns)
                    {
                        columns.Add(column);
                    }
                }
                // Sorting by DisplayIndex makes the CSV follow the on-screen column order, unlike
                // the HTML exports.
                columns.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));

                using (TextWriter tw = new StreamWriter(path, false))
                {
                    //Whether or not to add headers
                    if (printHeaders)
                    {
                        List<string> header = new List<string>();
                        foreach (DataGridViewColumn column in columns)
                        {
                            header.Add(CsvField(column.HeaderText));
                        }
                        tw.WriteLine(string.Join(",", header.ToArray()));
                    }

                    foreach (DataGridViewRow row in dgv.Rows)
                    {
                        if (row.IsNewRow == false)
                        {
                            List<string> fields = new List<string>();
                            foreach (DataGridViewColumn column in columns)
                            {
                                object value = row.Cells[column.Index].Value;
                                if (value == null || value == DBNull.Value)
                                {
                                    fields.Add(string.Empty);
                                    continue;
                                }

                                DateTime dt;
                                // Here the date test needs the tooltip to be exactly "Date",
                                // ignoring case, while the HTML exports only need it to start with
                                // "Date". Dates are not passed through CsvField; ToShortDateString
                                // output never contains a comma or quote in common cultures.
                                if (string.Equals(column.ToolTipText, "Date", StringComparison.OrdinalIgnoreCase) &&
                                    DateTime.TryParse(value.ToString(), out dt))
                                {
                                    fields.Add(dt.ToShortDateString());
                                }
                                else
                                {
                                    fields.Add(CsvField(value.ToString()));
                                }
                            }
                            // The fields are joined with a literal comma, not the list separator
                            // of the current culture.
                            tw.WriteLine(string.Join(",", fields.ToArray()));
                        }
                    }
                }

                //Open CSV file
                Process.Start(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not export this list to CSV.\n\n" + ex.Message,
                    "Export failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Quotes a CSV field (doubling any embedded quotes) and flattens embedded
        // line breaks so one DataGridView row produces exactly one CSV line.
        private static string CsvField(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            // Line breaks become spaces so one grid row is one CSV line. This happens before the
            // quoting test, so a value whose only special character was a line break is not
            // quoted.
            string cleaned = value.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
            // Only commas and quotes trigger quoting; for example, a"b becomes "a""b".
            if (cleaned.IndexOf(',') < 0 && cleaned.IndexOf('"') < 0)
            {
                return cleaned;
            }
            return "\"" + cleaned.Replace("\"", "\"\"") + "\"";
        }


        public static void exportGridViewToCSV(GridView dgv, string filename)
        {
            try
            {
                if (!Directory.Exists((Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\"))
                {
                    Directory.CreateDirectory((Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\");
                }

                // The file name is added as given. A rooted name is not handled the way
                // exportGridToCSV handles it.
                dgv.ExportToCsv((Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\" + filename);

                //Open CSV file
                Process.Start((Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\" + filename);
            }
            catch
            {
                MessageBox.Show("Error exporting to CSV!");
            }
        }

        public static void exportGridViewToHTML(GridView dgv, string filename)
        {
            try
            {
                if (!Directory.Exists((Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\"))
                {
                    Directory.CreateDirectory((Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\");
                }

                dgv.ExportToHtml((Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\" + filename);

                //Open HTML file
                Process.Start((Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? System.IO.Path.GetTempPath().TrimEnd('/', '\\')) + "\\datahub_temp\\" + filename);
            }
            catch
            {
                MessageBox.Show("Error exporting to HTML!");
            }
        }


        /// <summary>
        /// Sets all DataGridView columns to read only, except columns whose tooltip text is 'Select'.
        /// </summary>
        /// <param name="dgv">The dgv.</param>
        public static void setGridReadOnly(DataGridView dgv)
        {
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                // A column tagged "Select" keeps its current ReadOnly state, so check-box
                // selection columns stay usable.
                if (column.ToolTipText != "Select")
                {
                    column.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Sets all DataGridView columns to read write, except columns whose tooltip text is 'Select'.
        /// </summary>
        /// <param name="dgv">The dgv.</param>
        public static void setGridReadWrite(DataGridView dgv)
        {
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                if (column.ToolTipText != "Select")
                {
                    column.ReadOnly = false;
                }
            }
        }

        /// <summary>
        /// Shades the line colour by operation code type rules
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="columnName">The column name.</param>
        public static void colorRow(DataGridViewRow row, string columnName)
        {
            // An unknown code resets the row to white. A null cell leaves the previous colour,
            // which may come from a reused row.
            if (row.Cells[columnName].Value != null)
            {
                switch (row.Cells[columnName].Value.ToString())
                {
                    case "REM":
                        row.DefaultCellStyle.BackColor = Color.SandyBrown;
                        break;
                    case "MFR":
                        row.DefaultCellStyle.BackColor = Color.LightSteelBlue;
                        break;
                    case "XS":
                        row.DefaultCellStyle.BackColor = Color.Khaki;
                        break;
                    case "BOM":
                        row.DefaultCellStyle.BackColor = Color.DarkTurquoise;
                        break;
                    case "SCP":
                        row.DefaultCellStyle.BackColor = Color.LightGreen;
                        break;
                    case "SCM":
                        row.DefaultCellStyle.BackColor = Color.Orchid;
                        break;
                    case "FIM":
                        row.DefaultCellStyle.BackColor = Color.Peru;
                        break;
                    case "CAR":
                        row.DefaultCellStyle.BackColor = Color.Plum;
                        break;
                    default:
                        row.DefaultCellStyle.BackColor = Color.White;
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the total textbox visabiliy and width attributes. Column_GotFocus and Grid_Scrolled events need to call this.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="column">The column.</param>
        public static void setTotalTextboxVisabilityAttributesGridControl(GridView grid, GridColumn column, TextBox txtTotalBox)
        {
            try
            {
                //If the total textbox hasn't been initialised then an error will be thrown which is handled
                if (column != null && column.Visible)
                {
                    txtTotalBox.Visible = true;
                    GridViewInfo viewInfo = (GridViewInfo)grid.GetViewInfo();
                    // The cell rectangle is measured on the top visible row. When no cell is laid
                    // out there, cellInfo is null and the box stays visible at its old position.
                    GridCellInfo cellInfo = viewInfo.GetGridCellInfo(grid.TopRowIndex, column);
                    if (cellInfo != null)
                    {
                        Rectangle cellRect = cellInfo.CellValueRect;
                        txtTotalBox.Width = cellRect.Width;
                        txtTotalBox.Location = new Point(cellRect.X, txtTotalBox.Location.Y);
                    }
                }
                else
                {
                    txtTotalBox.Visible = false;
                }
            }
            catch
            {
                txtTotalBox.Visible = false;
            }
        }

        /// <summary>
        /// Applies the double buffered property to a control, helping to reduce flicker. 
        /// </summary>
        /// <param name="control">The control.</param>
        public static void doubleBuffer(Control control)
        {
            if (control == null)
                return;

            try
            {
                PropertyInfo doubleBufferPropertyInfo = typeof(Control).GetProperty("DoubleBuffered",
                    BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);

                if (doubleBufferPropertyInfo != null && doubleBufferPropertyInfo.CanWrite)
                    doubleBufferPropertyInfo.SetValue(control, true, null);
            }
            catch
            {
                // We don't need to handle any exceptions.
                // We wan't the application to keep running even if the operation failed.
                // No message for the user.
            }
        }

        /// <summary>
        /// Sets the total textbox visabiliy and width attributes. Column_SelectionChanged events need to call this.
        /// </summary>
        /// <param name="dgv">The DataGridView.</param>
        /// <param name="column">The column.</param>
        public static void setTotalTextboxVisabilityAttributes(DataGridView dgv, DataGridViewColumn column, TextBox txtTotalBox)
        {
            if (column == null || !column.Visible)
            {
                // Visible is compared before it is assigned, which avoids redundant layout work on
                // every selection change.
                if (txtTotalBox.Visible)
                {
                    txtTotalBox.Visible = false;
                }
                return;
            }
            // A header cell's RowIndex is -1, so this measures the header rectangle, which has the
            // same X and width as the column.
            Rectangle rec = dgv.GetCellDisplayRectangle(column.Index, column.HeaderCell.RowIndex, true);
            if (!txtTotalBox.Visible)
            {
                txtTotalBox.Visible = true;
            }
            if (txtTotalBox.Width != rec.Width)
            {
                txtTotalBox.Width = rec.Width;
            }
            if (txtTotalBox.Location.X != rec.X)
            {
                txtTotalBox.Location = new Point(rec.X, txtTotalBox.Location.Y);
            }
        }

        /// <summary>
        /// Fits the columns proportionally so there is no horizontal scroll bar.
        /// Each visible column is given a MinimumWidth sized to its cell content and
        /// the widest word of its header text, held between 2 and maximumMinimumWidth,
        /// and the columns then share the grid's width in proportion to those minimums.
        /// </summary>
        /// <param name="dgv">The datagridview</param>
        /// <param name="maximumMinimumWidth">The maximum that any column's minimum
        /// width is held back to, so one very long header cannot reserve an
        /// unreasonable slice of the grid.</param>
        public static void fitColumnsToWidth(DataGridView dgv, int maximumMinimumWidth = 120)
        {
            if (dgv == null || dgv.Columns.Count == 0)
            {
                return;
            }

            try
            {
                //Let the grid wrap its own headers so a header wider than its column
                //wraps over several lines instead of widening the whole column.
                dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                dgv.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;

                //Clear the built in minimum width on every column up front, so that
                //empty columns can shrink when the columns are resized to their cells.
                foreach (DataGridViewColumn col in dgv.Columns)
                {
                    // 2 is the smallest MinimumWidth a DataGridView allows. A lower value throws.
                    col.MinimumWidth = 2;
                }

                //Reduce to the smallest to start with
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                // Sizing to cells while excluding headers lets a long header wrap instead of
                // setting the column width.
                dgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader);

                Font headerFont = dgv.ColumnHeadersDefaultCellStyle.Font != null
                                  ? dgv.ColumnHeadersDefaultCellStyle.Font
                                  : dgv.Font;

                //Give every visible column a minimum width that fits its cells and the
                //widest word of its header, and weight it by that width.
                foreach (DataGridViewColumn col in dgv.Columns)
                {
                    if (!col.Visible)
                    {
                        continue;
                    }
                    // Using the widest word, not the whole header, lets the header wrap only
                    // between words. maximumMinimumWidth then caps it; for example, 300 with the
                    // default cap gives 120.
                    int contentWidth = Math.Max(col.Width,
                                       longestWordWidth(col.HeaderText, headerFont));
                    col.MinimumWidth = Math.Max(2,
                                       Math.Min(contentWidth, maximumMinimumWidth));
                    // Setting FillWeight equal to the minimum means that in Fill mode the spare
                    // width is shared in proportion to the minimums. FillWeight must be positive,
                    // hence the floor of 1.
                    col.FillWeight = Math.Max(1, col.MinimumWidth);
                }

                //If the minimums still cannot all fit, scale them down together so the
                //grid fits its width with no horizontal scroll bar.
                squeezeMinimumsToFit(dgv);

                //Now share the remaining room between the columns, in proportion
                //to their minimum width
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// If the columns' minimum widths add up to MORE than the DataGridView can
        /// show, every minimum is scaled down by the same ratio so the whole lot
        /// fits with no horizontal scroll bar. Columns keep a floor of 24px to
        /// stay clickable.
        /// </summary>
        private static void squeezeMinimumsToFit(DataGridView dgv)
        {
            const int minimumColumnWidth = 24;

            Size clientSize = dgv.ClientSize;
            // The vertical scroll bar width is always reserved, whether or not the bar is showing.
            int availableWidth = clientSize.Width - SystemInformation.VerticalScrollBarWidth;
            if (dgv.RowHeadersVisible)
            {
                availableWidth -= dgv.RowHeadersWidth;
            }

            //Before the first layout the width is not known yet, do nothing
            if (availableWidth < 200)
            {
                return;
            }

            int totalMinimum = 0;
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col.Visible)
                {
                    totalMinimum += col.MinimumWidth;
                }
            }

            if (totalMinimum <= availableWidth)
            {
                return;
            }

            // Example: minimums totalling 1000 px in 800 px of room give a ratio of 0.8, so 120
            // becomes 96. Columns floored at 24 px can still leave the total slightly over the
            // available width.
            double ratio = (double)availableWidth / totalMinimum;
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col.Visible)
                {
                    col.MinimumWidth = Math.Max(minimumColumnWidth,
                                       (int)(col.MinimumWidth * ratio));
                    col.FillWeight = Math.Max(1, col.MinimumWidth);
                }
            }
        }

        /// <summary>
        /// Width of the widest word in a header, measured on the grid's own font
        /// with a little padding for the cell margins so nothing clips the letters.
        /// </summary>
        private static int longestWordWidth(string headerText, Font font)
        {
            if (string.IsNullOrEmpty(headerText) || font == null)
            {
                // 2 matches the grid's smallest allowed MinimumWidth, so an empty header adds no
                // width.
                return 2;
            }

            int longest = 0;
            foreach (string word in headerText.Split(' '))
            {
                if (word.Length == 0)
                {
                    continue;
                }
                int width = TextRenderer.MeasureText(word, font).Width;
                if (width > longest)
                {
                    longest = width;
                }
            }
            // 10 px covers the cell padding; for example, a 58 px word gives 68.
            return longest + 10;
        }

        /// <summary>
        /// Adds a total estimated actual time textbox to the gridview control
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="gridView">The grid view.</param>
        /// <param name="column">The column.</param>
        /// <param name="textBoxTop">The text box top.</param>
        /// <param name="parentControl">The parent control.</param>
        public static void AddTotalBoxForGridViewColumn<T>(GridView gridView, GridColumn column, int textBoxTop, T parentControl, double Value) where T : Form
        {
            // Create total textbox for Estimated Actual
            var txtTotalBox = new TextBox();
            txtTotalBox.Name = "txt" + column.Caption;
            // Only the Bottom anchor is set, so the box keeps its vertical distance from the
            // form's bottom edge and is centred horizontally on resize. Its X is set afterwards
            // from the column.
            txtTotalBox.Anchor = AnchorStyles.Bottom;
            txtTotalBox.Top = textBoxTop;
            txtTotalBox.Width = 50;
            txtTotalBox.ReadOnly = true;
            // It starts hidden, and setTotalTextboxVisabilityAttributesGridControl makes it
            // visible only for a visible column.
            txtTotalBox.Visible = false;
            txtTotalBox.TextAlign = HorizontalAlignment.Right;
            if (parentControl != null)
            {
                parentControl.Controls.Add(txtTotalBox);
            }
            setTotalTextboxVisabilityAttributesGridControl(gridView, column, txtTotalBox);
            txtTotalBox.Text = Value.ToString("N2");
        }

        public static double CalculateTotalsForDataTableColumn(DataTable dt, string column)
        {
            // Null values are skipped by Sum. The column must hold doubles, because Field<double?>
            // throws on other stored types.
            return Convert.ToDouble(dt.AsEnumerable().Sum(row => row.Field<double?>(column)));
        }

        /// <summary>
        /// If the current DataGridView cell is not editable, uses sendkeys to tab on to the next cell. 
        /// </summary>
        /// <param name="dgv">The dgv.</param>
        public static void selectNextEditabledCell(DataGridView dgv)
        {
            if (dgv.CurrentCell.ReadOnly == true)
            {
                // SendKeys goes to whatever control has focus when it is processed, so this relies
                // on the grid still having focus.
                SendKeys.Send("{tab}");
            }
        }

        /// <summary>
        /// Saves the grid's layout to the DB
        /// </summary>
        /// <param name="parentName">Usually pass the form's name.</param>
        /// <param name="gridName">Name of the grid to save the layout for</param>
        /// <param name="layout">The saved layout</param>
        private static void saveGridViewLayoutToDB(string parentName, string gridName, byte[] layout)
        {
            try
            {
                // delete the layout if present before saving the new one
                try
                {
                    Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblUserGridSettings WHERE Grid_UserID = " + sqlText(parentName + "GRID" + gridName + "_" + frmShell.User_ID) + " OR (Grid = " + sqlText(parentName + "GRID" + gridName) + " AND User_ID=" + Convert.ToInt32(frmShell.User_ID) + ")");
                }
                catch
                {
                }

                Database_Objects.tblUserGridSettings ugs = new Database_Objects.tblUserGridSettings();
                ugs.Grid_UserID = parentName + "GRID" + gridName + "_" + frmShell.User_ID;
                ugs.Grid = parentName + "GRID" + gridName;
                ugs.User_ID = Convert.ToInt32(frmShell.User_ID);
                // Date_Saved lets loading pick the newest row when more than one exists for the
                // same grid and user.
                ugs.Date_Saved = DateTime.Now;
                ugs.Value = layout;
                try
                {
                    ugs.Save();
                }
                catch
                {
                    //If save failed, then try a second time as sometimes it still writes entered data to cache and another attempt may succeed
                    Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblUserGridSettings WHERE Grid_UserID = " + sqlText(parentName + "GRID" + gridName + "_" + frmShell.User_ID) + " OR (Grid = " + sqlText(parentName + "GRID" + gridName) + " AND User_ID=" + Convert.ToInt32(frmShell.User_ID) + ")");
                    try
                    {
                        ugs.Save();
                    }
                    catch
                    {
                    }
                }
            }
            catch (SettingsPropertyNotFoundException e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Loads a gridview layout from the DB
        /// </summary>
        /// <param name="parentName">Usually pass the form's name</param>
        /// <param name="gridName">Name of the grid to load the layout for</param>
        private static byte[] loadGridViewLayoutFromDB(string parentName, string gridName, bool diagnoticMode = false)
        {
            try
            {
                Session session = new Session();
                session.ConnectionString = XpoDefault.ConnectionString;

                using (XPCollection<tblUserGridSettings> ugs = new XPCollection<tblUserGridSettings>(session))
                {
                    ugs.CriteriaString = "Grid = " + sqlText(parentName + "GRID" + gridName) + " AND User_ID=" + Convert.ToInt32(frmShell.User_ID);
                    // Sorting newest first makes ugs[0] the most recent layout if duplicates
                    // slipped through.
                    ugs.Sorting.Add(new SortProperty("Date_Saved", DevExpress.Xpo.DB.SortingDirection.Descending));
                    if (diagnoticMode == true)
                    {
                        MessageBox.Show(ugs.CriteriaString);
                    }
                    ugs.Load();
                    if (diagnoticMode == true)
                    {
                        // In diagnostic mode with no rows, ugs[0] throws. The catch below then
                        // deletes the layout and null is returned.
                        MessageBox.Show("Found " + ugs.Count.ToString() + " layouts, the latest was saved on: " + ugs[0].Date_Saved.ToString());
                    }
                    if (ugs.Count > 0)
                    {

                        return ugs[0].Value;
                    }
                }

            }
            catch (Exception ex)
            {
                if (diagnoticMode == true)
                {
                    MessageBox.Show(ex.Message);
                }
                try
                {
                    // Any load failure removes the stored layout, so the grid falls back to its
                    // design-time layout next time.
                    Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblUserGridSettings WHERE Grid = " + sqlText(parentName + "GRID" + gridName) + " AND User_ID=" + Convert.ToInt32(frmShell.User_ID));
                }
                catch
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Loads and restores a gridview layout
        /// </summary>
        /// <param name="gridName">Gridview to load the layout for</param>
        /// <param name="formName">Usually pass the form's name</param>
        /// <param name="diagnosticMode">Show diagnostic messages</param>
        public static void loadGridViewLayout(string gridName, string formName, GridView grid, bool diagnosticMode = false, bool halfLayout = false)
        {
            // enable the option
            grid.OptionsLayout.StoreAllOptions = true;

            // read the saved layout from the DB
            byte[] layout = loadGridViewLayoutFromDB(formName, gridName, diagnosticMode);

            if (layout != null && layout.Length > 0)
            {
                try
                {
                    MemoryStream ms = new MemoryStream();
                    ms.Write(layout, 0, layout.Length);
                    ms.Seek(0, SeekOrigin.Begin);
                    if (halfLayout == false)
                    {
                        grid.RestoreLayoutFromStream(ms, OptionsLayoutBase.FullLayout);
                    }
                    else
                    {
                        // Without a layout option argument the default DevExpress option set is
                        // restored, not the full layout.
                        grid.RestoreLayoutFromStream(ms);
                    }
                    if (diagnosticMode == true)
                    {
                        MessageBox.Show("Layout found and restored.");
                    }
                }
                catch (Exception ex)
                {
                    if (diagnosticMode == true)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            // These selection options are applied after the restore, so they override whatever the
            // saved layout held.
            grid.OptionsSelection.MultiSelect = true;
            grid.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
        }

        /// <summary>
        /// Saves a gridview layout
        /// </summary>
        /// <param name="formName">Usually pass the form's name</param>
        /// <param name="grid">Gridview to save the layout for</param>
        public static void saveGridViewLayout(string formName, GridView grid, bool showConfirmation = true)
        {
            // enable the option
            grid.OptionsLayout.StoreAllOptions = true;

            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            grid.SaveLayoutToStream(stream, OptionsLayoutBase.FullLayout);
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            saveGridViewLayoutToDB(formName, grid.Name, stream.ToArray());
            if (showConfirmation == true)
            {
                MessageBox.Show("Layout Saved.");
            }
        }

        /// <summary>
        /// Clears any saved gridview layout
        /// </summary>
        /// <param name="formName">Usually pass the form's name</param>
        /// <param name="grid">Gridview to clear the layout for</param>
        public static void clearGridViewLayout(string formName, GridView grid)
        {
            if (grid == null)
            {
                return;
            }
            string gridNameBase = formName + "GRID" + grid.Name;
            // Unlike the other deletes, a failure here is not caught and propagates to the caller.
            Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblUserGridSettings WHERE Grid_UserID = " + sqlText(gridNameBase + "_" + frmShell.User_ID) + " OR (Grid = " + sqlText(gridNameBase) + " AND User_ID=" + Convert.ToInt32(frmShell.User_ID) + ")");
        }

        /// <summary>
        /// Whether this user has a saved layout for the given gridview
        /// </summary>
        public static bool hasSavedGridViewLayout(string formName, GridView grid)
        {
            if (grid == null)
            {
                return false;
            }
            try
            {
                object value = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblUserGridSettings WHERE Grid = " + sqlText(formName + "GRID" + grid.Name) + " AND User_ID=" + Convert.ToInt32(frmShell.User_ID));
                return value != null && value != DBNull.Value && Convert.ToInt32(value) > 0;
            }
            catch
            {
                // If the settings table cannot be queried, assume a layout exists
                return true;
            }
        }

        public static void calcTotal(DataTable dt, string dtColumn, TextBox txt)
        {
            double total = 0;
            foreach (DataRow row in dt.Rows)
            {
                double temp = 0;
                // DBNull and non-numeric text count as 0, so they add nothing to the total.
                double.TryParse(row[dtColumn].ToString(), out temp);
                total += temp;
            }
            txt.Text = total.ToString("N2");
        }

        public static void makeGirdViewCellYellow(GridColumn col)
        {
            // ARGB 255,120,0 is orange, not yellow, despite the method name.
            col.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(255, 120, 0);
            col.AppearanceCell.ForeColor = Color.Black;
        }


    }//end class
}//end namespace
