/*
 * Builds a hidden toolbar of record buttons above the shell's windows and, for the window in
 * front, shows only the buttons that window supports. recordCommandsOf maps the front window's Tag
 * to a dictionary from button text to that window's methods. showRecordCommands uses the
 * dictionary to set visibility, and each button click looks it up again, so a button acts on
 * whichever window is in front at the time of the click. addRecordCommands must run after
 * InitializeComponent, because it needs the MDI client area and the test banner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORNEREN.RalvimexCustomForms;

namespace NORNEREN
{
    public partial class frmShell
    {
        // The record commands of the record screens: new, step through, print, e-mail and delete on the window in
        // front, shown while that window takes them (the screens' own Tags name them: ralvimexQuotes …).
        private static readonly string[] recordVerbs = { "New", "First", "Previous", "Next", "Last", "Print", "E-mail", "Delete" };
        private ToolStrip recordToolStrip;

        partial void addRecordCommands()
        {
            recordToolStrip = new ToolStrip { Name = "recordToolStrip", Dock = DockStyle.Top, Visible = false };
            foreach (string verb in recordVerbs)
            {
                // The hyphen is dropped from the control name only, so E-mail becomes
                // recordEmailButton while the text stays E-mail, which showRecordCommands matches
                // against the dictionary keys.
                ToolStripButton button = new ToolStripButton(verb) { Name = "record" + verb.Replace("-", "") + "Button" };
                button.Click += (sender, e) =>
                {
                    Action command;
                    // The command is looked up per click rather than stored, so when the front
                    // window has no command for this verb the click does nothing.
                    if (recordCommandsOf(ActiveMdiChild).TryGetValue(verb, out command))
                        command();
                };
                recordToolStrip.Items.Add(button);
            }
            Controls.Add(recordToolStrip);
            // Moves the strip from the end of the control order, where Controls.Add put it, to the
            // banner's position, which fixes how the two docked controls stack.
            Controls.SetChildIndex(recordToolStrip, Controls.GetChildIndex(lblTestBanner));
            MdiChildActivate += (sender, e) => showRecordCommands();
            // Single throws unless the form has exactly one MDI client area.
            MdiClient area = Controls.OfType<MdiClient>().Single();
            // Mono raises no MdiChildActivate for the window that comes to the front when another closes.
            area.ControlRemoved += (sender, e) => showRecordCommands();
            // Nor for a window brought to the front by a click (MdiClient.ActivateChild), which raises the window's Activated.
            area.ControlAdded += (sender, e) => ((Form)e.Control).Activated += (s, a) => showRecordCommands();
        }

        private void showRecordCommands()
        {
            Dictionary<string, Action> commands = recordCommandsOf(ActiveMdiChild);
            foreach (ToolStripItem button in recordToolStrip.Items)
                button.Visible = commands.ContainsKey(button.Text);
            // With no window in front, or one whose Tag matches no case, the dictionary is empty
            // and the whole strip hides.
            recordToolStrip.Visible = commands.Count > 0;
        }

        private static Dictionary<string, Action> recordCommandsOf(Form screen)
        {
            Dictionary<string, Action> commands = new Dictionary<string, Action>();
            Action[] moves = null;
            // A null screen gives a null object here, which Convert.ToString turns into an empty
            // string, so no case matches and an empty dictionary is returned.
            switch (Convert.ToString(screen == null ? null : screen.Tag))
            {
                case "ralvimexQuotes":
                    // A direct cast: a window carrying this Tag must be a frmQuotes, or this
                    // throws InvalidCastException.
                    frmQuotes quote = (frmQuotes)screen;
                    commands["New"] = quote.startNewRecord;
                    // The order first, previous, next, last matters, because it is read back by
                    // index below.
                    moves = new Action[] { quote.moveFirst, quote.movePrevious, quote.moveNext, quote.moveLast };
                    commands["Print"] = quote.printQuote;
                    commands["E-mail"] = quote.emailQuote;
                    break;
                case "ralvimexSalesOrders":
                    frmSalesOrders order = screen as frmSalesOrders;
                    // Unlike the other cases, a window of another type with this Tag gets no
                    // commands instead of an exception.
                    if (order == null)
                        break;
                    commands["New"] = order.startNewRecord;
                    moves = new Action[] { order.moveFirst, order.movePrevious, order.moveNext, order.moveLast };
                    commands["Print"] = order.printSO;
                    commands["E-mail"] = order.emailSO;
                    break;
                case "ralvimexProFormas":
                    frmProFormas proForma = (frmProFormas)screen;
                    commands["New"] = proForma.startNewRecord;
                    moves = new Action[] { proForma.moveFirst, proForma.movePrevious, proForma.moveNext, proForma.moveLast };
                    commands["Print"] = proForma.printPF;
                    commands["E-mail"] = proForma.emailPF;
                    break;
                case "ralvimexViewAmendInvoices":
                    frmPreviewReprintInvoices invoice = (frmPreviewReprintInvoices)screen;
                    commands["New"] = invoice.startNewRecord;
                    moves = new Action[] { invoice.moveFirst, invoice.movePrevious, invoice.moveNext, invoice.moveLast };
                    commands["Print"] = invoice.printInvoice;
                    commands["E-mail"] = invoice.emailSI;
                    // Only this screen and the products screen get Delete.
                    commands["Delete"] = invoice.deleteCurrentRecord;
                    break;
                case "ralvimexProducts":
                    frmProducts product = (frmProducts)screen;
                    commands["New"] = product.startNewRecord;
                    moves = new Action[] { product.moveFirst, product.movePrevious, product.moveNext, product.moveLast };
                    commands["Delete"] = product.deleteProduct;
                    break;
                case "purchasingPlaceReceiveCost":
                    frmPurchasingPlaceReceiveCost purchaseOrder = (frmPurchasingPlaceReceiveCost)screen;
                    commands["New"] = purchaseOrder.startNewRecord;
                    moves = new Action[] { purchaseOrder.moveFirst, purchaseOrder.movePrevious, purchaseOrder.moveNext, purchaseOrder.moveLast };
                    commands["Print"] = purchaseOrder.printPurchaseOrder;
                    commands["E-mail"] = purchaseOrder.emailPurchaseOrder;
                    break;
                case "directoryAllCompanies":
                    frmDirectoryCompanies company = (frmDirectoryCompanies)screen;
                    // The companies screen gets navigation only, with no New, Print, E-mail or
                    // Delete.
                    moves = new Action[] { company.moveFirst, company.movePrevious, company.moveNext, company.moveLast };
                    break;
                case "directoryPersonnel":
                    frmDirectoryPersonnel person = (frmDirectoryPersonnel)screen;
                    commands["New"] = person.startNewRecord;
                    moves = new Action[] { person.moveFirst, person.movePrevious, person.moveNext, person.moveLast };
                    break;
            }
            // moves stays null when no case matched or the sales order cast failed, which leaves
            // the dictionary without navigation.
            if (moves != null)
            {
                commands["First"] = moves[0];
                commands["Previous"] = moves[1];
                commands["Next"] = moves[2];
                commands["Last"] = moves[3];
            }
            return commands;
        }
    }
}
