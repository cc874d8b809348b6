/*
 * Tests the main shell window. One check is that it opens as an MDI container with the expected
 * top menus. The others run with a company database and an administrator logged in: the
 * tabbed-screen option moves the front screen into a TabbedHost and back, and dragging the window
 * area's scroll bar with a real pointer moves a screen without leaving a snap-zone control
 * visible. ShellWindowTests builds a fresh shell for each test, opens it after login, and in
 * Dispose turns tabbing off and disposes the shell before restoring the connection string. Menu
 * clicks go through Click, which walks menu item names and then pumps messages. Pointer sends X
 * input through XTest and pumps messages after each event.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Xpo;
using NORNEREN.Components;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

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
                // Available drops menus hidden for this user or setup, and removing "&" strips the
                // mnemonic markers, so "&File" compares as "File".
                string[] menus = menu.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text.Replace("&", "")).ToArray();
                Assert.Equal(new[] { "File", "Directory", "Mail", "Quoting", "Selling", "Purchasing", "Planning", "Stock", "Costing",
                    "Invoicing", "Quality", "Accounting", "Reports", "Bespoke", "Options", "Help" }, menus);
                shell.Close();
            }
        }
    }

    // The shell's window handling with a screen open on a company, behind the licence check.
    [Collection("Database")]
    public class ShellWindowTests : IDisposable
    {
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own shell.
        /// </summary>
        private readonly frmShell shell = new frmShell();

        public ShellWindowTests(SqlServerFixture server)
        {
            NewCompany(server);
            int admin = Person("Ann", "Admin", true);
            shell.Show();
            shell.WindowState = FormWindowState.Maximized;
            using (new DialogWatch())
            {
                // A new XPO Session on the current connection string loads the administrator by
                // key, and the shell is opened as if that person had just logged in.
                shell.openAfterLogin(new Session { ConnectionString = XpoDefault.ConnectionString }.GetObjectByKey<Database_Objects.tblPersonnel>(admin));
            }
        }

        public void Dispose()
        {
            // Tabbing is turned off through the type's static method before the shell is disposed.
            TabbedHost.TurnOffEverywhere();
            using (new DialogWatch())
            {
                shell.Dispose();
            }
            XpoDefault.ConnectionString = saved;
        }

        /// <summary>
        /// Each name in the path is looked up in the collection of the item found before it,
        /// starting from the top menu, and only the last item is clicked. An empty path, or a name
        /// not found, leaves item null and throws. After the click, messages are pumped for 300 ms
        /// so the screen can open, and the shell's front child is returned.
        /// </summary>
        private Form Click(params string[] path)
        {
            ToolStripItemCollection items = shell.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (string name in path)
            {
                item = (ToolStripMenuItem)items[name];
                items = item.DropDownItems;
            }
            item.PerformClick();
            Pump(300);
            return shell.ActiveMdiChild;
        }

        /// <summary>
        /// Sleeping in short slices between DoEvents calls keeps window messages flowing, which one
        /// long Thread.Sleep on the UI thread would stop.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Options › Early access › Tabbed screen puts the screen in front into a tab of the host, where it follows
        // the host's size; clicked again, it puts the screen back as a window of the shell.
        [Fact]
        public void TabbedScreenMovesTheScreenIntoATabAndBack()
        {
            Form screen = Click("accountingToolStripMenuItem", "analysisCodesToolStripMenuItem");
            Click("optionsToolStripMenuItem", "earlyAccessToolStripMenuItem", "tabbedScreenToolStripMenuItem");
            // Once tabbed, the host is the shell's only MDI child, and the screen sits inside it
            // still visible.
            Form host = Assert.IsType<TabbedHost>(shell.MdiChildren.Single());
            Assert.True(TabbedHost.IsHosted(screen) && screen.Visible);
            host.WindowState = FormWindowState.Normal;
            host.Size = new Size(600, 400);
            Pump(200);
            // After the host is set to 600 by 400 in normal state, the screen must fill its
            // parent's client area exactly.
            Assert.Equal(screen.Parent.ClientSize, screen.Size);

            Click("optionsToolStripMenuItem", "earlyAccessToolStripMenuItem", "tabbedScreenToolStripMenuItem");
            Assert.Same(shell, screen.MdiParent);
            // The second click gives the screen back to the shell and disposes the now-empty host.
            Assert.True(screen.Visible && host.IsDisposed);
        }

        // Dragging the window area's scroll bar moves the (wider and taller) screen under a held button; that is no
        // title-bar drag, so no snap preview is shown or left over the shell.
        [Fact]
        public void ScrollingTheWindowAreaLeavesNoSnapPreview()
        {
            Form screen = Click("invoicingToolStripMenuItem", "createDeliveryNoteToolStripMenuItem");
            // A window at the area's top left, wider and taller than the area, in front of everything else.
            screen.WindowState = FormWindowState.Normal;
            // A 1900 by 1400 window is larger than the window area, so the area shows scroll bars.
            screen.Bounds = new Rectangle(0, 0, 1900, 1400);
            shell.Activate();
            Pump(200);
            MdiClient area = shell.Controls.OfType<MdiClient>().Single();
            int top = screen.Top;
            // The point is 8 pixels in from the area's right edge and 25 down from its top, where
            // the vertical scroll bar is expected, converted to screen coordinates for XTest.
            Point bar = area.PointToScreen(new Point(area.ClientSize.Width - 8, 25));
            Pointer.Drag(bar, new Point(bar.X, bar.Y + 150));
            // Dragging the bar down 150 pixels scrolls the contents up, so the screen's Top
            // becomes smaller than before.
            Assert.True(screen.Top < top);
            // Controls whose types are nested inside MdiSnapZones are the snap preview; none of
            // them may stay visible.
            Assert.DoesNotContain(shell.Controls.Cast<Control>(), c => c.GetType().DeclaringType == typeof(MdiSnapZones) && c.Visible);
        }
    }

    // Presses, moves and releases the real left mouse button on the X display the tests run on (XTest).
    internal static class Pointer
    {
        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern int XFlush(IntPtr display);

        [DllImport("libXtst.so.6")]
        private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);

        [DllImport("libXtst.so.6")]
        private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, ulong delay);

        /// <summary>
        /// The display is opened once, when the type is first used; a null name makes Xlib use the
        /// DISPLAY environment variable.
        /// </summary>
        private static readonly IntPtr display = XOpenDisplay(IntPtr.Zero);

        public static void Drag(Point from, Point to)
        {
            // Screen -1 tells XTest to use the current screen, and button 1 is the left button.
            Step(() => XTestFakeMotionEvent(display, -1, from.X, from.Y, 0));
            Step(() => XTestFakeButtonEvent(display, 1, true, 0));
            // The move is made in ten equal steps. For a 150-pixel drag, each step is 15 pixels,
            // ending exactly on the target.
            for (int i = 1; i <= 10; i++)
            {
                Step(() => XTestFakeMotionEvent(display, -1, from.X + (to.X - from.X) * i / 10, from.Y + (to.Y - from.Y) * i / 10, 0));
            }
            Step(() => XTestFakeButtonEvent(display, 1, false, 0));
        }

        /// <summary>
        /// Each event is flushed so the X server gets it at once, then messages are pumped for 80
        /// ms so the application handles it before the next event.
        /// </summary>
        private static void Step(Func<int> send)
        {
            send();
            XFlush(display);
            Stopwatch clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < 80)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
