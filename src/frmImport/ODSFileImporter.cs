/*
 * Reads an OpenDocument spreadsheet into a DataTable by unpacking content.xml from the zip and
 * walking every table-row element in it, across all sheets. The first row sets up the columns,
 * each later row is copied cell by cell, and rows whose values are all empty are dropped. Cell
 * background colours from the style definitions are recorded per row in an extra Styles column as
 * position:colour pairs. Column-repeat attributes are expanded in both header and data rows, with
 * a cap near 30 columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace NORNEREN.frmImport
{
    class ODSFileImporter : IFileImportToDataTable
    {
        public string[] supportedFileExtensions
        {
            get
            {
                return new string[] { "ods", "ODS" };
            }
        }

        public DataTable GetDataTableFromFile(string filename)
        {
            // The whole content.xml is decoded as UTF-8 and parsed before any row is read.
            XDocument document = XDocument.Parse(GetContentXml(new FileStream(filename, FileMode.Open)));
            // First throws when the document holds no table-row; that first row only supplies
            // column names.
            DataTable dataTable = CreateDataTable(document.Descendants("{urn:oasis:names:tc:opendocument:xmlns:table:1.0}table-row").First());
            // Skip(1) leaves out the header row so it is not imported again as data.
            IEnumerable<XElement> xRows = document.Descendants("{urn:oasis:names:tc:opendocument:xmlns:table:1.0}table-row").Skip(1);

            List<TableCellStyleObject> lsStyle = GetStyleList(document.Descendants("{urn:oasis:names:tc:opendocument:xmlns:style:1.0}style"));


            foreach (XElement xRow in xRows)
            {
                DataRow row = dataTable.NewRow(); ;

                ImportRow(xRow, ref row, lsStyle);

                // A row is kept when any item, the Styles text included, is non-empty; e.g. a row
                // of blank cells with one coloured cell still has Styles text and is kept.
                bool hasData = false;
                foreach (var item in row.ItemArray)
                {
                    if (item.ToString() != "")
                    {
                        hasData = true;
                        break;
                    }
                }
                if (hasData)
                    dataTable.Rows.Add(row);
            }

            return dataTable;
        }

        /// <summary>
        /// Returns the named archive entry as UTF-8 text; the extractor comes from Factory.
        /// </summary>
        static string GetContentXml(Stream fileStream)
        {
            IGetFileFromZipFileStream extract = Factory.CreateGetFileFromZipFileStream();
            return Encoding.UTF8.GetString(extract.GetFile(fileStream, "content.xml"));
        }

        static string GetStyleXml(Stream fileStream)
        {
            IGetFileFromZipFileStream extract = Factory.CreateGetFileFromZipFileStream();
            return Encoding.UTF8.GetString(extract.GetFile(fileStream, "styles.xml"));
        }

        /// <summary>
        /// Builds the style list with one entry for each table-cell-properties descendant that
        /// carries fo:background-color, so styles without a background are left out and one style
        /// can appear more than once.
        /// </summary>
        List<TableCellStyleObject> GetStyleList(IEnumerable<XElement> xStyles)
        {
            List<TableCellStyleObject> lsStyle = new List<TableCellStyleObject>();
            foreach (XElement xStyle in xStyles)
            {
                var tableCellProps = xStyle.Descendants().Where(c => c.Name == "{urn:oasis:names:tc:opendocument:xmlns:style:1.0}table-cell-properties").ToList();

                foreach (var prop in tableCellProps)
                {
                    if (prop.Attribute("{urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0}background-color") != null)
                    {
                        // The style's name attribute is read through Value, so a matching style
                        // without style:name throws here.
                        lsStyle.Add(
                                new TableCellStyleObject
                                {
                                    StyleName = xStyle.Attribute("{urn:oasis:names:tc:opendocument:xmlns:style:1.0}name").Value,
                                    Background_Color = prop.Attribute("{urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0}background-color").Value
                                }
                            );
                    }
                }                
                
            }

            return lsStyle;
        }

        /// <summary>
        /// Column names come from the header row's cell text; a blank cell becomes CellN, where N
        /// is its 1-based position.
        /// </summary>
        DataTable CreateDataTable(XElement xRow)
        {
            DataTable dt = new DataTable();
            // Descendants also finds cells nested below the row's direct children.
            List<XElement> lsCell = xRow.Descendants().Where(c => c.Name == "{urn:oasis:names:tc:opendocument:xmlns:table:1.0}table-cell").ToList();

            int repeatedcolumn = 0;
            int columncount = 0;
            for (int i = 0; i < lsCell.Count(); i++)
            {
                // Reset for each cell: a missing or non-numeric repeat attribute means the cell
                // counts once.
                repeatedcolumn = 0;
                var tableCell = lsCell[i];

                var iscr = tableCell.Attribute("{urn:oasis:names:tc:opendocument:xmlns:table:1.0}number-columns-repeated");
                if(iscr != null)
                {
                    int iscr_val = 0;
                    if(int.TryParse(iscr.Value, out iscr_val))
                    {
                        repeatedcolumn = iscr_val;
                    }
                    
                }


                columncount++;
                if (tableCell.Value != "")
                {
                    // Columns.Add throws DuplicateNameException when the name is already used,
                    // e.g. two header cells with the same text, or a cell reading Cell3 before a
                    // blank third column.
                    dt.Columns.Add(tableCell.Value);                    
                }
                else
                {
                    dt.Columns.Add("Cell" + columncount.ToString());
                }

                // A repeat count of n adds n-1 extra columns after the cell itself, so one declared
                // cell stands for n columns; e.g. a blank cell repeated 3 times at position 1
                // gives Cell1 to Cell3.
                while (repeatedcolumn > 1 && columncount <= 30)
                {
                    columncount++;
                    dt.Columns.Add("Cell" + columncount.ToString());
                    repeatedcolumn--;
                }

                // The header stops at 30 columns, or at 31 when a repeat crosses that point,
                // because the repeat loop still runs with columncount at 30.
                if (columncount >= 30)
                {
                    break;
                }
            }

            // Styles is added last, so it is always the final column; ImportRow treats
            // Columns.Count - 1 as the first index that cell data must not reach.
            dt.Columns.Add("Styles", typeof(string));

            return dt;

        }
        /// <summary>
        /// Fills dRow from a data row's cells, writing each cell's text at its expanded 0-based
        /// position and appending position:colour to Styles when the cell's style has a known
        /// background; e.g. a cell at position 2 whose style colour is #ff0000 adds "2:#ff0000,".
        /// </summary>
        void ImportRow(XElement xRow, ref DataRow dRow, List<TableCellStyleObject> styles)
        {
            List<XElement> lsCell = xRow.Descendants().Where(c => c.Name == "{urn:oasis:names:tc:opendocument:xmlns:table:1.0}table-cell").ToList();


            int repeatedcolumn = 0;
            int columncount = 0;
            for (int i2 = 0; i2 < lsCell.Count(); i2++)
            {
                repeatedcolumn = 0;
                XElement tableCell = lsCell[i2];

                var iscr = tableCell.Attribute("{urn:oasis:names:tc:opendocument:xmlns:table:1.0}number-columns-repeated");
                if (iscr != null)
                {
                    int iscr_val = 0;
                    if (int.TryParse(iscr.Value, out iscr_val))
                    {
                        repeatedcolumn = iscr_val;
                    }

                }


                // Stops before cell data would land in Styles when a row has more cells than the
                // header has data columns.
                if (columncount >= dRow.Table.Columns.Count - 1)
                {
                    break;
                }
                dRow[columncount] = tableCell.Value;

                XAttribute styleAttr = tableCell.Attribute("{urn:oasis:names:tc:opendocument:xmlns:table:1.0}style-name");
                if(styleAttr != null)
                {
                    if(styles.Count > 0)
                    {
                        // The search is linear and takes the first style with a matching name.
                        var FoundStyleObject = styles.Where(style => style.StyleName == styleAttr.Value).FirstOrDefault();

                        if (FoundStyleObject != null)
                        {
                            // Only the first column of a repeated cell gets a Styles entry; the
                            // copies written below get none.
                            dRow["Styles"] = dRow["Styles"].ToString() + columncount.ToString() + ":" + FoundStyleObject.Background_Color + ",";
                        }
                    }
                }

                columncount++;

                // The limit of 29 and the header's column count keep the writes inside the data
                // columns so they do not reach Styles.
                while (repeatedcolumn > 1 && columncount <= 29 && columncount < dRow.Table.Columns.Count - 1)
                {
                    dRow[columncount++] = tableCell.Value;
                    repeatedcolumn--;
                }
                // Data rows stop at 29 columns, one fewer than the header's cap, so a 30th or 31st
                // header column is left unset.
                if (columncount >= 29)
                {
                    break;
                }
            }
        }
    }
}
