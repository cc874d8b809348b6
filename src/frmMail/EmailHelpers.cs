using DevExpress.Xpo;

namespace NORNEREN.frmMail
{
    public static class EmailHelpers
    {
        /// <summary>
        /// This is a shorthand++ function for the email private operation; which return true of the email can/has be set as private; otherwise false
        /// </summary>
        public static bool MarkEmailPrivate(this Database_Objects.tblEmails email, bool value, Session session)
        {
            if (null == email)
            {
                return false;
            }

            email.Private = value;
            try
            {
                session.Save(email);
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
