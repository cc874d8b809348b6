/*
 * Main MDI window of the program: it builds the module menus and navigation buttons, keeps the
 * logged-in user and company in static fields that screens read, and opens each screen as a child
 * window. The constructor leaves the module menus disabled. logIn runs the login dialog, and
 * openAfterLogin then sets the user fields, opens the menus, applies per-item permissions, raises
 * any schema notice and starts the update timer. After that the timer's ticks install updates and
 * refresh the notification menu, which notificationsRaised also refreshes, moving onto the UI
 * thread when needed.
 */
using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using NORNEREN.Common_Code.SchemaUpdates;
using NORNEREN.Components;
using NORNEREN.frmHelp;
using NORNEREN.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmShell : Form
    {
        // Set by the login and read by every screen.
        public static string User_ID = "";
        public static string Login_ID = "";
        public static string Username = "";
        /// <summary>
        /// Read once from the saved settings when the class is first used, not on each login.
        /// </summary>
        public static string SQL_Mode = Settings.Default.SQL_Mode;
        public static string SQL_Server_Address = Settings.Default.SQL_Server_Address;
        public static string companyName = "";
        public static string companyDBName = "";
        public static string companyDisplayName = "";
        public static DataTable companyLists = new DataTable();

        /// <summary>
        /// Each scheme colour is converted from its stored string once, when the class is first
        /// used, and as a static field one copy serves the whole program.
        /// </summary>
        public static Color color1 = StockColorScheme.convertStringRGBtoRGB(StockColorScheme.color1);
        public static Color color2 = StockColorScheme.convertStringRGBtoRGB(StockColorScheme.color2);
        public static Color color3 = StockColorScheme.convertStringRGBtoRGB(StockColorScheme.color3);
        public static Color color4 = StockColorScheme.convertStringRGBtoRGB(StockColorScheme.color4);
        public static Color color5 = StockColorScheme.convertStringRGBtoRGB(StockColorScheme.color5);
        public static Color color6 = StockColorScheme.convertStringRGBtoRGB(StockColorScheme.color6);
        public static Color color7 = StockColorScheme.convertStringRGBtoRGB(StockColorScheme.color7);
        public static Color color8 = StockColorScheme.convertStringRGBtoRGB(StockColorScheme.color8);
        public static Color color9 = StockColorScheme.convertStringRGBtoRGB(StockColorScheme.color9);
        public static Color color10 = StockColorScheme.convertStringRGBtoRGB(StockColorScheme.color10);

        // Whole-number percent over which shop-floor time counts as an overrun.
        public static object SFDCOverunTriggerPercent = 0;

        // The one schedule that the one-second timer drives.
        private UpdateSchedule updateSchedule = new UpdateSchedule();
        /// <summary>
        /// Passed by reference to every update install call, so its value carries over from one
        /// tick to the next.
        /// </summary>
        private bool updateFlag = false;

        // The menus that only open once somebody has logged in.
        private ToolStripMenuItem[] moduleMenus;
        /// <summary>
        /// Filled by buildNavButtons with one button per module menu; setMenusOpen locks each
        /// button when its menu is disabled or empty.
        /// </summary>
        private Dictionary<ToolStripMenuItem, ModernNavButton> navButtons = new Dictionary<ToolStripMenuItem, ModernNavButton>();

        public frmShell()
        {
            // The area methods must add their items before setMenusOpen runs, because it locks any
            // navigation button whose menu has no items; addRecordCommands needs the MDI client
            // area and banner that InitializeComponent creates.
            InitializeComponent();
            // The menu items of each area's screens (frmShell.<Area>.cs) and the record commands (frmShell.Records.cs).
            addQuotingMenuItems();
            addSellingMenuItems();
            addStockMenuItems();
            addPurchasingMenuItems();
            addPlanningMenuItems();
            addCostingReportsMenuItems();
            addInvoicingAccountingMenuItems();
            addDirectoryOtherMenuItems();
            addRecordCommands();
            // The order of this array sets the order of the navigation buttons and which button is
            // first and which is last in the chain.
            moduleMenus = new[] { directoryToolStripMenuItem, mailToolStripMenuItem, quotingToolStripMenuItem, sellingToolStripMenuItem,
                purchasingToolStripMenuItem, planningToolStripMenuItem, stockToolStripMenuItem, costingToolStripMenuItem, invoicingToolStripMenuItem,
                qualityToolStripMenuItem, accountingToolStripMenuItem, reportsToolStripMenuItem, bespokeToolStripMenuItem };
            buildNavButtons();
            foreach (ScreenTheme theme in CogPalette.Themes)
            {
                // The theme name goes in Tag as well as the text; themeToolStripMenuItem_Click and
                // the Options drop-down read it from there.
                ToolStripMenuItem item = new ToolStripMenuItem(theme.Name) { Tag = theme.Name };
                item.Click += themeToolStripMenuItem_Click;
                earlyAccessThemeToolStripMenuItem.DropDownItems.Add(item);
            }
            // Until openAfterLogin runs, every module menu and Options are disabled and the
            // notifications menu is hidden.
            setMenusOpen(false);
        }

        partial void addQuotingMenuItems();
        partial void addSellingMenuItems();
        partial void addStockMenuItems();
        partial void addPurchasingMenuItems();
        partial void addPlanningMenuItems();
        partial void addCostingReportsMenuItems();
        partial void addInvoicingAccountingMenuItems();
        partial void addDirectoryOtherMenuItems();
        partial void addRecordCommands();

        private void frmShell_Load(object sender, EventArgs e)
        {
            MdiSnapZones.AttachToAll(this);
            // notificationsRaised checks InvokeRequired, so this event may come from any thread.
            Notifications.Raised += notificationsRaised;
        }

        private void frmShell_Shown(object sender, EventArgs e)
        {
            WhatsNewDialog.ShowOnceFor(this);
        }

        private void frmShell_MdiChildActivate(object sender, EventArgs e)
        {
            Form child = ActiveMdiChild;
            // Returns when no window is in front, for example after the last one has closed.
            if (child == null)
                return;
            ListContextMenu.Apply(child);
            if (TabbedHost.IsEnabledFor(child))
                TabbedHost.Adopt(child, this);
        }

        private void frmShell_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close reason goes over as text, such as UserClosing, before the settings are
            // saved.
            UpdateOnClose.InstallBeforeClosing(e.CloseReason.ToString());
            Settings.Default.Save();
        }

        /// <summary>
        /// Shows the login; the menus open only when the user check and the licence check pass.
        /// </summary>
        public void logIn()
        {
            using (frmLogin login = new frmLogin())
            {
                // The dialog is disposed when this block ends; the menus open only when it returns
                // OK and also names a user.
                if (login.ShowDialog(this) == DialogResult.OK && login.loggedInUser != null)
                    openAfterLogin(login.loggedInUser);
            }
        }

        /// <summary>
        /// Everything that runs once the licence check has passed for the user who logged in.
        /// </summary>
        public void openAfterLogin(tblPersonnel user)
        {
            // Windows from any earlier login close first, so no screen stays open under the
            // previous user's rights.
            foreach (Form child in MdiChildren)
                child.Close();

            User_ID = user.Personnel_ID.ToString();
            Login_ID = user.Logon_ID;
            // A blank or whitespace logon name falls back to the operating system's user name.
            Username = String.IsNullOrWhiteSpace(user.Logon_Name) ? Environment.UserName : user.Logon_Name;
            SFDCOverunTriggerPercent = Common.getGlobalSetting("SFDC Overrun Trigger Percent").IntValue;

            Text = "NORNEREN - " + companyDisplayName + " - " + BuildChannel.DisplayName;
            lblTestBanner.Text = TestCompany.BannerText;
            lblTestBanner.BackColor = TestCompany.BannerColour;
            lblTestBanner.ForeColor = TestCompany.BannerTextColour;
            // The banner shows only when the current company is a test company; its text and
            // colours are set either way.
            lblTestBanner.Visible = TestCompany.CurrentIsTest;

            PayFigureVisibility.Register();
            MissingEmployeeDataVisibility.Register();
            // Menus open before permissions apply, so applyMenuPermissions can then disable the
            // single items the user has not been granted.
            setMenusOpen(true);
            applyMenuPermissions();
            // Only top menus that have items are captured, each keyed by its text with the
            // mnemonic ampersand removed, so &Selling would become Selling.
            ScreenCatalogue.Capture(menuStrip1.Items.OfType<ToolStripMenuItem>().Where(m => m.HasDropDownItems)
                .Select(m => new KeyValuePair<string, ToolStrip>(m.Text.Replace("&", ""), m.DropDown)), null, this);

            // The question is asked only when no administrator exists, and rights are granted only
            // on Yes.
            if (PersonnelRoles.DatabaseHasNoAdministrator()
                && MessageBox.Show("No account on this database is an administrator. Take administrator rights for this session?", "Administrator", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                PersonnelRoles.GrantTemporaryAdministrator();
            // The keep-for-a-day item shows only while the current user holds administrator rights
            // temporarily.
            keepAdministratorForADayToolStripMenuItem.Visible = PersonnelRoles.CurrentUserIsTemporaryAdministrator();

            StuckEmails.CheckAndNotify(user.Personnel_ID);
            if (PersonnelRoles.CurrentUserHasAdministratorFlag())
            {
                SchemaComparison schema = SchemaBaseline.Compare();
                // A drift notice is raised only when a baseline is published, the structure
                // differs, and no notice of that category was raised in the last day, so logins
                // within one day raise at most one.
                if (schema.BaselinePublished && !schema.SchemaMatches && !Notifications.RaisedSince(Notifications.CategorySchemaDrift, DateTime.Now.AddDays(-1)))
                    Notifications.Raise(Notifications.CategorySchemaDrift, "Administrators", "The database structure differs from this build's",
                        schema.MissingCount + " part(s) of the published structure are missing or different in " + companyDBName + ".", companyDBName, user.Personnel_ID);
            }
            refreshNotifications();
            // The timer starts only after User_ID is set, which the full check's Convert.ToInt32
            // relies on.
            timerUpdates.Start();
        }

        private void setMenusOpen(bool open)
        {
            foreach (ToolStripMenuItem menu in moduleMenus)
                menu.Enabled = open;
            optionsToolStripMenuItem.Enabled = open;
            notificationsToolStripMenuItem.Visible = open;
            foreach (KeyValuePair<ToolStripMenuItem, ModernNavButton> pair in navButtons)
                pair.Value.Locked = !pair.Key.Enabled || !pair.Key.HasDropDownItems;
        }

        /// <summary>
        /// Registers every item below the menus as a subMenuItemMap permission and enables it by
        /// the user's value; the screens' own gates for personnel data come on top.
        /// </summary>
        private void applyMenuPermissions()
        {
            foreach (ToolStripMenuItem menu in moduleMenus)
            {
                // OfType skips separators and any other entries that are not menu items.
                foreach (ToolStripMenuItem item in menu.DropDownItems.OfType<ToolStripMenuItem>())
                {
                    // Each item's Name is its permission key, and the description reads menu then
                    // item without ampersands, for example Selling - Sales Orders.
                    Common.checkPermissionsExists(item.Name, "subMenuItemMap", "E", menu.Text.Replace("&", "") + " - " + item.Text.Replace("&", ""));
                    item.Enabled = Common.permissionIsGranted("subMenuItemMap", item.Name, true);
                }
            }
            // Re-applies the open state and recomputes the navigation button locks after the
            // permission pass.
            setMenusOpen(true);
        }

        private void buildNavButtons()
        {
            for (int i = 0; i < moduleMenus.Length; i++)
            {
                ToolStripMenuItem menu = moduleMenus[i];
                string key = menu.Text.Replace("&", "");
                // The menu text without its ampersand serves as both glyph and caption; with
                // thirteen menus, index 0 chains First, index 12 Last and the eleven between
                // Middle.
                ModernNavButton button = new ModernNavButton
                {
                    Glyph = key,
                    Caption = key,
                    Chain = i == 0 ? ModernNavButton.ChainSegment.First : i == moduleMenus.Length - 1 ? ModernNavButton.ChainSegment.Last : ModernNavButton.ChainSegment.Middle,
                    Size = new Size(96, 40)
                };
                // Enabled and the items are checked at click time, so a locked or empty menu does
                // not drop down.
                button.Click += (sender, e) => { if (menu.Enabled && menu.HasDropDownItems) menu.ShowDropDown(); };
                navButtons[menu] = button;
                pnlNavigation.Controls.Add(button);
            }
        }

        private void timerUpdates_Tick(object sender, EventArgs e)
        {
            // No update check runs while an install is under way.
            if (UpdateRelaunch.Installing)
                return;
            // The schedule decides on each tick between a quick check, a full check or something
            // else, and any other result does nothing.
            switch (updateSchedule.Tick())
            {
                case UpdateCheck.Quick:
                    // The quick check installs only when the update manifest has moved.
                    if (UpdateWatch.ManifestMoved())
                        ClickOnceUpdateInstaller.InstallUpdateSyncWithInfo(ref updateFlag);
                    break;
                case UpdateCheck.Full:
                    ClickOnceUpdateInstaller.InstallUpdateSyncWithInfo(ref updateFlag);
                    // The full check also looks again for stuck e-mails and refreshes the
                    // notification menu.
                    StuckEmails.CheckAndNotify(Convert.ToInt32(User_ID));
                    refreshNotifications();
                    break;
            }
        }

        private void notificationsRaised()
        {
            // BeginInvoke queues the refresh on the UI thread without waiting for it.
            if (InvokeRequired)
                BeginInvoke(new Action(refreshNotifications));
            else
                refreshNotifications();
        }

        private string[] notificationAudiences()
        {
            // The audiences depend on the user's role and administrator flag, and they are worked
            // out again on each call.
            return Notifications.AudiencesFor(PersonnelRoles.CurrentUserRole(), PersonnelRoles.CurrentUserHasAdministratorFlag());
        }

        /// <summary>
        /// The notification centre: the unread count on the menu bar and the recent notifications
        /// below it.
        /// </summary>
        private void refreshNotifications()
        {
            int userId;
            // Before login User_ID is empty, so the parse fails and the menu is left alone.
            if (!int.TryParse(User_ID, out userId))
                return;
            int unread = Notifications.UnreadCount(notificationAudiences(), userId);
            notificationsToolStripMenuItem.Text = "Notifications (" + unread + ")";

            // The drop-down is rebuilt from scratch on every refresh, so items never pile up.
            notificationsToolStripMenuItem.DropDownItems.Clear();
            foreach (Notifications.Notification notification in Notifications.Recent(notificationAudiences(), userId, false))
            {
                // Each item reads day/month/year and 24-hour time, then two spaces, then the
                // summary; the detail shows as its tooltip.
                ToolStripMenuItem item = new ToolStripMenuItem(notification.RaisedOn.ToString("dd/MM/yyyy HH:mm") + "  " + notification.Summary)
                {
                    ToolTipText = notification.Detail,
                    Tag = notification.Id
                };
                item.Click += (sender, e) =>
                {
                    // Marking read and refreshing first rebuilds the menu with the new unread
                    // count before the target opens.
                    Notifications.MarkRead(notification.Id, userId);
                    refreshNotifications();
                    // What the notification is about opens, or its action runs.
                    NotificationTargets.Target target = NotificationTargets.For(notification);
                    // A target with a screen to open wins over one with an action; with a null
                    // target, or one with neither, the click only marks the item read.
                    if (target != null && target.Open != null)
                        openScreen(target.Open());
                    else if (target != null && target.Do != null)
                        target.Do();
                };
                notificationsToolStripMenuItem.DropDownItems.Add(item);
            }
            // When Recent returns nothing, a disabled placeholder stands in so the drop-down is
            // not empty.
            if (notificationsToolStripMenuItem.DropDownItems.Count == 0)
                notificationsToolStripMenuItem.DropDownItems.Add(new ToolStripMenuItem("Nothing unread") { Enabled = false });
            // Mark all read stays disabled when the unread count is zero.
            ToolStripMenuItem markAll = new ToolStripMenuItem("Mark all read") { Enabled = unread > 0 };
            markAll.Click += (sender, e) => { Notifications.MarkAllRead(notificationAudiences(), userId); refreshNotifications(); };
            notificationsToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
            notificationsToolStripMenuItem.DropDownItems.Add(markAll);
        }

        /// <summary>
        /// Opens a screen of the menus as a window of the shell.
        /// </summary>
        private void openScreen(Form screen)
        {
            // MdiParent is set before Show, so the screen opens inside the shell, where
            // MdiChildActivate and the record toolbar see it.
            screen.MdiParent = this;
            screen.Show();
        }

        private void customersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The three company items open the same screen and differ only in the string they
            // pass: Customers, Suppliers or All.
            openScreen(new frmDirectoryCompanies("Customers"));
        }

        private void suppliersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmDirectoryCompanies("Suppliers"));
        }

        private void allCompaniesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmDirectoryCompanies("All"));
        }

        private void contactsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // loadedFromShell is set on the new screen before openScreen shows it.
            openScreen(new frmDirectoryContacts(null, false) { loadedFromShell = true });
        }

        private void speedDialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmDirectory.frmSpeedDial());
        }

        private void importContactsFromCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmDirectory.frmImportContactsFromCSV());
        }

        private void copyContactsToOtherCompanyDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmDirectory.frmCopyContactsToOtherCompanyDB());
        }

        private void purchaseEnquiriesListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmPurchasing.frmPurchasingPurchaseEnquiriesList());
        }

        private void pendingSalesOrdersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new RalvimexCustomForms.frmPendingSalesOrders());
        }

        private void averagePayCalculationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmReporting.frmAveragePayReport());
        }

        private void payrollWeekSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmCosting.frmPayrollWeekSettings());
        }

        private void priceAdjustmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new RalvimexCustomForms.frmAdjustedItems(true));
        }

        private void returnedItemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new RalvimexCustomForms.frmReturnedItems(true));
        }

        private void costCentresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmCostCentres());
        }

        private void vatCodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmVATCodes());
        }

        private void analysisCodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmAnalysisCodes());
        }

        private void copyContactsFromWeddingDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmDirectory.frmCopyContactsFromWeddingDB());
        }

        private void comDocumentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmComDocuments(0, CCPTypes.None));
        }

        private void workCentresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new RalvimexCustomForms.frmWorkCentres());
        }

        private void nonProductiveAnalysisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmCosting.frmNonProductiveAnalysis());
        }

        private void createDeliveryNoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new frmInvoicing.frmCreateDeliveryNote());
        }

        private void multiWeekPayrollToolsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openScreen(new Bespoke_Forms.frmCombineCSVFiles());
        }

        private void raiseAnIssueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The issue dialog is modal and gets the title of the window in front; the request
            // variant below also passes true.
            new frmUtilities.frmRaiseIssue(screenInFront()).ShowDialog(this);
        }

        private void requestSomethingNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new frmUtilities.frmRaiseIssue(screenInFront(), true).ShowDialog(this);
        }

        /// <summary>
        /// The title of the screen in front, which an issue is raised about.
        /// </summary>
        private string screenInFront()
        {
            // With no window in front, the shell's own title is used.
            return ActiveMdiChild == null ? Text : ActiveMdiChild.Text;
        }

        private void logInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            logIn();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void darkModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Takes the item's checked state at click time;
            // optionsToolStripMenuItem_DropDownOpening sets that state from the current setting
            // each time Options opens.
            ModernTheme.ShellDarkMode = darkModeToolStripMenuItem.Checked;
        }

        private void tabbedScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
                TabbedHost.Toggle(TabbedHost.ScreenIn(ActiveMdiChild) ?? ActiveMdiChild, this);
        }

        private void turnOffTabbedScreensToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabbedHost.TurnOffEverywhere();
        }

        private void themeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The theme name comes from the clicked item's Tag, set when the constructor built the
            // theme items.
            CogPalette.UseTheme(Convert.ToString(((ToolStripMenuItem)sender).Tag));
        }

        private void listChangeFlashToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListChangeFlash.Enabled = listChangeFlashToolStripMenuItem.Checked;
        }

        private void keepAdministratorForADayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The expiry is shown only when keeping the rights succeeded.
            if (PersonnelRoles.KeepAdministratorForADay())
                MessageBox.Show("Administrator rights are kept until " + PersonnelRoles.DayGrantUntil.ToString("dd/MM/yyyy HH:mm") + ".", "Administrator");
        }

        private void updateHarnessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new UpdateHarness().Show(this);
        }

        private void optionsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            darkModeToolStripMenuItem.Checked = ModernTheme.ShellDarkMode;
            listChangeFlashToolStripMenuItem.Checked = ListChangeFlash.Enabled;
            // The update harness item shows only on the local build channel.
            updateHarnessToolStripMenuItem.Visible = BuildChannel.IsLocal;
            foreach (ToolStripMenuItem theme in earlyAccessThemeToolStripMenuItem.DropDownItems)
                theme.Checked = Convert.ToString(theme.Tag) == CogPalette.ThemeName;
        }

        private void userGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The guide is given the window in front, or the shell when no window is in front.
            new frmUserGuide(ActiveMdiChild ?? this).Show(this);
        }

        private void walkthroughsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new frmWalkthroughs { Owner = this }.Show();
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClickOnceUpdateInstaller.InstallOnDemand(null);
            // Tells the schedule that a check has just been made, after the on-demand install.
            updateSchedule.Checked();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Deployed line is added only when a deployed version is known.
            MessageBox.Show("NORNEREN " + BuildChannel.DisplayName + "\r\nVersion " + BuildVersion.Current
                + (String.IsNullOrEmpty(BuildVersion.Deployed) ? "" : "\r\nDeployed " + BuildVersion.Deployed), "About");
        }
    }
}
