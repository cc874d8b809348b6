/*
 * Holds a cell style's name and background colour, plus a border value.
 */
namespace NORNEREN.frmImport
{
    class TableCellStyleObject
    {
        public string StyleName { get; set; }

        public string Background_Color { get; set; }

        public string Border { get; set; }
    }
}
