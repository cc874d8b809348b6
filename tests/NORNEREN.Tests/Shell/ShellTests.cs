using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NORNEREN.Tests
{
    public class ShellTests
    {
        [Fact]
        public void ShellOpensAsMdiContainerWithItsMenus()
        {
            using (var shell = new frmShell())
            {
                shell.Show();
                Application.DoEvents();
                Assert.True(shell.IsMdiContainer);
                MenuStrip menu = shell.Controls.OfType<MenuStrip>().Single();
                Assert.Same(menu, shell.MainMenuStrip);
                string[] menus = menu.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text.Replace("&", "")).ToArray();
                Assert.Equal(new[] { "File", "Directory", "Mail", "Quoting", "Selling", "Purchasing", "Planning", "Stock", "Costing",
                    "Invoicing", "Quality", "Accounting", "Reports", "Bespoke", "Options", "Help" }, menus);
                shell.Close();
            }
        }
    }
}
