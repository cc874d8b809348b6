/*
 * Lets the user edit a contact's six alternative email slots and pick one of them as the chosen
 * address. The contact is either passed in or loaded by its key when the form loads. Save writes
 * all six text boxes back to the contact, persists it and closes the form. Each select button
 * stores its slot's text in selectedEmail, puts the contact's current private or work address into
 * that slot, then runs the same save. The form itself never assigns the contact's main private or
 * work address.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;

using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using Database_Objects;

namespace NORNEREN.frmDirectory
{
    public partial class frmSelectAlternativeEmail : Form
    {
        /// <summary>
        /// Only used in Load, and only when no contact object was given to the constructor.
        /// </summary>
        private int contactID;
        private tblContacts contact;
        /// <summary>
        /// Chooses which of the contact's current addresses, work or private, is moved into a slot
        /// when that slot is selected.
        /// </summary>
        private bool workEmail = false;
        /// <summary>
        /// Stays empty unless a select button is clicked, so it is still empty after Cancel or a
        /// plain Save.
        /// </summary>
        public string selectedEmail = "";

        public frmSelectAlternativeEmail(int Contact_ID, Boolean Work_Email, tblContacts Contact = null)
        {
            InitializeComponent();
            contactID = Contact_ID;
            contact = Contact;
            workEmail = Work_Email;
        }

        /// <summary>
        /// Private 1-3 fill the slots labelled Alt. 1-3, and Work 1-3 fill Alt. 4-6.
        /// </summary>
        private void frmSelectAlternativeEmail_Load(object sender, EventArgs e)
        {
            if (contact == null)
            {
                contact = Session.DefaultSession.GetObjectByKey<tblContacts>(contactID);      
            }

            txtContactEmailPrivate1.Text = contact.Email_Address_Private_1;
            txtContactEmailPrivate2.Text = contact.Email_Address_Private_2;
            txtContactEmailPrivate3.Text = contact.Email_Address_Private_3;
            txtContactEmailWork1.Text = contact.Email_Address_Work_1;
            txtContactEmailWork2.Text = contact.Email_Address_Work_2;
            txtContactEmailWork3.Text = contact.Email_Address_Work_3;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            saveChanges();
        }

        /// <summary>
        /// Writes back whatever the boxes hold, including hand edits. When contact is null, nothing
        /// is written and the form stays open.
        /// </summary>
        private void saveChanges()
        {
            if (contact != null)
            {
                contact.Email_Address_Private_1 = txtContactEmailPrivate1.Text;
                contact.Email_Address_Private_2 = txtContactEmailPrivate2.Text;
                contact.Email_Address_Private_3 = txtContactEmailPrivate3.Text;

                contact.Email_Address_Work_1 = txtContactEmailWork1.Text;
                contact.Email_Address_Work_2 = txtContactEmailWork2.Text;
                contact.Email_Address_Work_3 = txtContactEmailWork3.Text;

                contact.Save();

                this.Close();
            }
        }
        
        /// <summary>
        /// The slot is read before it is overwritten, or the swapped-in address would be captured
        /// instead. For example, with slot 1 "b", private "a" and workEmail false: selectedEmail
        /// becomes "b", slot 1 becomes "a", then all six slots are saved.
        /// </summary>
        private void btnSelectEmail1_Click(object sender, EventArgs e)
        {
            selectedEmail = txtContactEmailPrivate1.Text;

            if (!workEmail)
            {
                txtContactEmailPrivate1.Text = contact.Email_Address_Private;
            }
            else
            {
                txtContactEmailPrivate1.Text = contact.Email_Address_Work;
            }

            saveChanges();
        }

        private void btnSelectEmail2_Click(object sender, EventArgs e)
        {
            selectedEmail = txtContactEmailPrivate2.Text;

            if (!workEmail)
            {
                txtContactEmailPrivate2.Text = contact.Email_Address_Private;
            }
            else
            {
                txtContactEmailPrivate2.Text = contact.Email_Address_Work;
            }

            saveChanges();
        }

        private void btnSelectEmail3_Click(object sender, EventArgs e)
        {
            selectedEmail = txtContactEmailPrivate3.Text;

            if (!workEmail)
            {
                txtContactEmailPrivate3.Text = contact.Email_Address_Private;
            }
            else
            {
                txtContactEmailPrivate3.Text = contact.Email_Address_Work;
            }

            saveChanges();
        }

        /// <summary>
        /// Slots 4 to 6 read and write the Work text boxes, not the Private ones.
        /// </summary>
        private void btnSelectEmail4_Click(object sender, EventArgs e)
        {
            selectedEmail = txtContactEmailWork1.Text;

            if (!workEmail)
            {
                txtContactEmailWork1.Text = contact.Email_Address_Private;
            }
            else
            {
                txtContactEmailWork1.Text = contact.Email_Address_Work;
            }

            saveChanges();
        }

        private void btnSelectEmail5_Click(object sender, EventArgs e)
        {
            selectedEmail = txtContactEmailWork2.Text;

            if (!workEmail)
            {
                txtContactEmailWork2.Text = contact.Email_Address_Private;
            }
            else
            {
                txtContactEmailWork2.Text = contact.Email_Address_Work;
            }

            saveChanges();
        }

        /// <summary>
        /// Same swap as the other handlers, applied to the last work slot.
        /// </summary>
        private void btnSelectEmail6_Click(object sender, EventArgs e)
        {
            selectedEmail = txtContactEmailWork3.Text;

            if (!workEmail)
            {
                txtContactEmailWork3.Text = contact.Email_Address_Private;
            }
            else
            {
                txtContactEmailWork3.Text = contact.Email_Address_Work;
            }

            saveChanges();
        }
    }
}
