/*
 * Shows and edits the DateKeeper events tied to one record through a per-screen link table. The
 * constructor resolves the link table from the calling screen's name and parses the record ID.
 * Load then checks both, and either disables the editing buttons or fills the grid. Each change
 * (add, toggle completed, unlink) writes straight to the database and then calls loadRecords, so
 * the grid is rebuilt from the tables rather than edited in place. selectedEventID supplies the
 * event for the toggle and unlink actions from the grid's current row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.DateKeeper
{
    /// <summary>
    /// The DateKeeper events linked to one record of a sales order, quote, sales invoice or purchase order
    /// screen (tblEvents_SalesOrders, tblEvents_Quotes, tblEvents_SalesInvoices, tblEvents_PurchaseOrders,
    /// each row an object ID and an Event). Lists them, adds a new event linked to the record (and to the
    /// record's company and contact), marks events completed and removes links.
    /// </summary>
    public partial class frmObjectLinkedEvents : Form
    {
        /// <summary>A link table and the column that holds the record's ID.</summary>
        public sealed class EventLink
        {
            /// <summary>
            /// Name of the link table. It is concatenated into the SQL in loadRecords,
            /// btnAddEvent_Click and btnUnlink_Click.
            /// </summary>
            public string Table;
            /// <summary>
            /// Column in Table that holds the record's ID; the link table's other column, Event,
            /// holds the event's ID.
            /// </summary>
            public string IdColumn;
            /// <summary>
            /// Caption used in the window title and, lowercased, in the unlink prompt.
            /// </summary>
            public string ObjectType;
        }

        /// <summary>
        /// Null when the calling screen has no link table, in which case Load disables editing.
        /// </summary>
        private readonly EventLink link;
        private readonly int objectID;
        private readonly int companyID;
        /// <summary>
        /// Zero in companyID or contactID means no company or attendee row is written when an event
        /// is added.
        /// </summary>
        private readonly int contactID;

        public frmObjectLinkedEvents(string formName, string objectId, int companyId, int contactId)
        {
            InitializeComponent();
            link = LinkFor(formName);
            // A non-numeric or empty objectId leaves objectID at 0, which Load treats as a record
            // that cannot take links.
            int.TryParse(objectId, out objectID);
            companyID = companyId;
            contactID = contactId;
            // New events default to today; the time part is dropped again when saving.
            dtpDate.Value = DateTime.Today;
        }

        /// <summary>The link table of the screen that opens the list (by its Name), null for any other.</summary>
        public static EventLink LinkFor(string formName)
        {
            // A null name becomes empty and falls to default; matching is exact and case-sensitive
            // after trimming.
            switch ((formName ?? "").Trim())
            {
                case "frmSalesOrders":
                    return new EventLink { Table = "tblEvents_SalesOrders", IdColumn = "SO_ID", ObjectType = "Sales Order" };
                case "frmQuotes":
                    return new EventLink { Table = "tblEvents_Quotes", IdColumn = "Quote_ID", ObjectType = "Quote" };
                case "frmPreviewReprintInvoices":
                    return new EventLink { Table = "tblEvents_SalesInvoices", IdColumn = "SI_ID", ObjectType = "Sales Invoice" };
                case "frmPurchasingPlaceReceiveCost":
                    return new EventLink { Table = "tblEvents_PurchaseOrders", IdColumn = "PO_ID", ObjectType = "Purchase Order" };
                default:
                    return null;
            }
        }

        private void frmObjectLinkedEvents_Load(object sender, EventArgs e)
        {
            // Close stays enabled so the user can still leave the window.
            if (link == null || objectID == 0)
            {
                MessageBox.Show("Events cannot be linked to this record.", "Linked Events");
                btnAddEvent.Enabled = false;
                btnCompleted.Enabled = false;
                btnUnlink.Enabled = false;
                return;
            }
            // For example "Linked Events - Quote 42".
            this.Text = "Linked Events - " + link.ObjectType + " " + objectID;
            loadRecords();
        }

        private void loadRecords()
        {
            DataTable events = new DataTable();
            // ISNULL turns missing Completed and Cancelled flags into 0 for display. Newest dates
            // come first, and on the same day the higher Event_ID comes first.
            Common.fillDataTable(events, "SELECT e.Event_ID, e.Date, e.Event_Type, e.Event_Subject, e.Event_Details, ISNULL(e.Completed, 0) AS Completed, " +
                "ISNULL(e.Cancelled, 0) AS Cancelled, e.Created_By FROM tblDateKeeperEvents e INNER JOIN " + link.Table + " l ON l.Event = e.Event_ID " +
                "WHERE l." + link.IdColumn + " = @ID ORDER BY e.Date DESC, e.Event_ID DESC", new SqlParameter("@ID", objectID));
            // A new DataTable on each call replaces the previous binding, so the grid shows the
            // current rows in full.
            dgvEvents.DataSource = events;
        }

        private int selectedEventID()
        {
            // Returns 0 when nothing is selected or the row is not bound to a DataRowView; both
            // callers treat 0 as no selection.
            DataRowView row = dgvEvents.CurrentRow == null ? null : dgvEvents.CurrentRow.DataBoundItem as DataRowView;
            return row == null ? 0 : Convert.ToInt32(row["Event_ID"]);
        }

        private void btnAddEvent_Click(object sender, EventArgs e)
        {
            // A subject of only spaces counts as empty.
            if (txtSubject.Text.Trim() == "")
            {
                MessageBox.Show("Give the event a subject.", "Linked Events");
                return;
            }
            int userID = 0;
            // User_ID goes through a string so any value type can be parsed; a value that does not
            // parse stores creator ID 0.
            int.TryParse(Convert.ToString(frmShell.User_ID), out userID);
            DateTime day = dtpDate.Value.Date;
            // The same day fills Date, Start_Time and End_Time, and the creator is also the owner.
            // The trailing SELECT of SCOPE_IDENTITY returns the new Event_ID from the same batch.
            object id = Common.executeScalar("INSERT INTO tblDateKeeperEvents (Date, Start_Time, End_Time, Event_Subject, Event_Details, Event_Type, Created_By, Created_By_ID, Created_On, " +
                "Owner_ID, Cancelled, Completed, Private) VALUES (@Date, @Date, @Date, @Subject, @Details, @Type, @By, @ByID, @On, @ByID, 0, 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int);",
                new SqlParameter("@Date", day),
                new SqlParameter("@Subject", txtSubject.Text.Trim()),
                new SqlParameter("@Details", txtDetails.Text),
                new SqlParameter("@Type", cmbEventType.Text),
                new SqlParameter("@By", Convert.ToString(frmShell.Username) ?? ""),
                new SqlParameter("@ByID", userID),
                new SqlParameter("@On", DateTime.Today));
            int eventID = Convert.ToInt32(id);
            // This link row is what makes the new event appear in loadRecords for this record.
            Common.executeNonQuery("INSERT INTO " + link.Table + " (" + link.IdColumn + ", Event) VALUES (@ID, @Event)",
                new SqlParameter("@ID", objectID), new SqlParameter("@Event", eventID));
            if (companyID != 0)
            {
                // The event ID goes into both Event and Event_ID.
                Common.executeNonQuery("INSERT INTO tblEventsCompanies (Company, Event, Event_ID) VALUES (@Company, @Event, @Event)",
                    new SqlParameter("@Company", companyID), new SqlParameter("@Event", eventID));
            }
            if (contactID != 0)
            {
                Common.executeNonQuery("INSERT INTO tblEventsCompaniesAttendees (Attendee, Event) VALUES (@Contact, @Event)",
                    new SqlParameter("@Contact", contactID), new SqlParameter("@Event", eventID));
            }
            // Subject and details are cleared for the next entry, while the date and type are
            // kept.
            txtSubject.Text = "";
            txtDetails.Text = "";
            loadRecords();
        }

        private void btnCompleted_Click(object sender, EventArgs e)
        {
            int eventID = selectedEventID();
            if (eventID != 0)
            {
                // The toggle happens in SQL: 1 becomes 0, and null, 0 or any other value becomes
                // 1.
                Common.executeNonQuery("UPDATE tblDateKeeperEvents SET Completed = CASE WHEN ISNULL(Completed, 0) = 1 THEN 0 ELSE 1 END WHERE Event_ID = @Event", new SqlParameter("@Event", eventID));
                loadRecords();
            }
        }

        private void btnUnlink_Click(object sender, EventArgs e)
        {
            int eventID = selectedEventID();
            // Load disables this button when link is null, so link is set here. For a sales order,
            // the prompt reads "the sales order".
            if (eventID != 0 && MessageBox.Show("Remove the link between this event and the " + link.ObjectType.ToLower() + "? The event itself stays in the DateKeeper.",
                "Linked Events", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Deletes only the link row for this record and event; the tblDateKeeperEvents row
                // and any company or attendee rows are not touched.
                Common.executeNonQuery("DELETE FROM " + link.Table + " WHERE " + link.IdColumn + " = @ID AND Event = @Event",
                    new SqlParameter("@ID", objectID), new SqlParameter("@Event", eventID));
                loadRecords();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
