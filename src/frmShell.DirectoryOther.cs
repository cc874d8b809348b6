using System.Windows.Forms;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    public partial class frmShell
    {
        partial void addDirectoryOtherMenuItems()
        {
            // Personal data stays behind the personnel gate: the item shows only to those who may
            // see personnel, and the screen is not opened for anybody else.
            ToolStripMenuItem personnelToolStripMenuItem = new ToolStripMenuItem("Personnel") { Name = "personnelToolStripMenuItem" };
            personnelToolStripMenuItem.Click += (sender, e) =>
            {
                if (!PersonnelRoles.CurrentUserCanSeePersonnel())
                {
                    MessageBox.Show("You do not have permission to see personnel records.", "Directory - Personnel");
                    return;
                }
                openScreen(new frmDirectoryPersonnel());
            };
            directoryToolStripMenuItem.DropDownOpening += (sender, e) => personnelToolStripMenuItem.Visible = PersonnelRoles.CurrentUserCanSeePersonnel();
            directoryToolStripMenuItem.DropDownItems.Add(personnelToolStripMenuItem);
        }
    }
}
