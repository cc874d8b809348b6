/*
 * Appends a Products item to the Stock menu; each click opens a new products screen, which the
 * record toolbar serves when it is tagged ralvimexProducts.
 */
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmShell
    {
        partial void addStockMenuItems()
        {
            ToolStripMenuItem productsToolStripMenuItem = new ToolStripMenuItem("Products") { Name = "productsToolStripMenuItem" };
            productsToolStripMenuItem.Click += (sender, e) => openScreen(new RalvimexCustomForms.frmProducts());
            stockToolStripMenuItem.DropDownItems.Add(productsToolStripMenuItem);
        }
    }
}
