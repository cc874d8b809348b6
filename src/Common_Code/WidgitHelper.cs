/*
 * Writes typed values into existing global setting rows, found by key through the default XPO
 * session, and saves each row straight away. An update returns false and changes nothing when no
 * row has the key, because rows are never created here. A year combo box fills itself when its
 * window handle is created.
 */
using Database_Objects;
using DevExpress.Xpo;
using System.Windows.Forms;

namespace NORNEREN.Common_Code
{
    public static class GlobalSettingsUpdaters
    {
        /// <summary>
        /// Each overload sets only the field for its own type and leaves the row's other value
        /// fields as they were.
        /// </summary>
        public static bool SaveDefaultSettings(string key, string value)
        {
            tblGlobalSettings setting = Find(key);
            if (setting == null)
            {
                return false;
            }
            setting.StringValue = value;
            setting.Save();
            return true;
        }

        public static bool SaveDefaultSettings(string key, bool value)
        {
            tblGlobalSettings setting = Find(key);
            if (setting == null)
            {
                return false;
            }
            setting.BoolValue = value;
            setting.Save();
            return true;
        }

        public static bool SaveDefaultSettings(string key, int value)
        {
            tblGlobalSettings setting = Find(key);
            if (setting == null)
            {
                return false;
            }
            setting.IntValue = value;
            setting.Save();
            return true;
        }

        public static bool SaveDefaultSettings(string key, double value)
        {
            tblGlobalSettings setting = Find(key);
            if (setting == null)
            {
                return false;
            }
            setting.DoubleValue = value;
            setting.Save();
            return true;
        }

        private static tblGlobalSettings Find(string key)
        {
            return Session.DefaultSession.GetObjectByKey<tblGlobalSettings>(key);
        }
    }

    public class YearComboBox : ComboBox
    {
        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            if (DesignMode)
            {
                return;
            }
            // The list is cleared before it is filled, so creating the handle again does not
            // duplicate the years.
            this.Items.Clear();
            // The list runs from next year down to 2006, newest first. For example, in year Y it
            // lists Y+1, then Y, and so on down to 2006.
            for (var year = System.DateTime.Now.Year + 1; year >= 2006; year--)
            {
                this.Items.Add(year.ToString());
            }

            // This selects the current year, which always appears in the list because the loop
            // starts one year later.
            this.SelectedItem = System.DateTime.Now.Year.ToString();
        }
    }
}
