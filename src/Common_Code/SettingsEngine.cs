using DevExpress.Xpo;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Handles the loading and saving of user settings persisted in the tblUserSettings table.
    /// </summary>
    class SettingsEngine
    {
        /// <summary>
        /// Gets a user setting of type string.
        /// </summary>
        /// <param name="userID">The ID of the current user.</param>
        /// <param name="Setting">The setting value name.</param>
        /// <returns>string</returns>
        public string getSettingString(int userID, string Setting)
        {
            // SQL Server uses TOP 1 and other engines use LIMIT 1. Every read in this class picks
            // its query text from this same mode check.
            if (frmShell.SQL_Mode == "MSSQL")
            {
                object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 StringValue FROM tblUserSettings WHERE User_ID=" + userID + " AND Setting = @Setting", new string[] { "@Setting" }, new object[] { Setting });
                // Any row found wins, even when its StringValue is empty. Only a missing row falls
                // through to saving a default.
                if (result != null) return result.ToString();
            }
            else
            {
                object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT StringValue FROM tblUserSettings WHERE User_ID=" + userID + " AND Setting = @Setting LIMIT 1", new string[] { "@Setting" }, new object[] { Setting });
                if (result != null) return result.ToString();
            }

            // If nothing found create/save default setting
            this.saveSettingString(userID, Setting, "");
            return "";
        }

        /// <summary>
        /// Saves a user setting of type string.
        /// </summary>
        /// <param name="userID">The ID of the current user.</param>
        /// <param name="Setting">The setting value name.</param>
        public void saveSettingString(int userID, string Setting, string Value)
        {
            // Remove if existing first
            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblUserSettings WHERE User_ID=" + userID + " AND Setting=@Setting", new string[] { "@Setting" }, new object[] { Setting });
            // Delete-then-insert keeps at most one row per user and setting. Reversing the two
            // statements would remove the row just written.
            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("INSERT INTO tblUserSettings (Setting, User_ID, StringValue) VALUES (@Setting," + userID + ",@Value)", new string[] { "@Setting", "@Value" }, new object[] { Setting, Value });
        }

        /// <summary>
        /// Gets a user setting of type int.
        /// </summary>
        /// <param name="userID">The ID of the current user.</param>
        /// <param name="Setting">The setting value name.</param>
        /// <returns>int</returns>
        public int getSettingInt(int userID, string Setting)
        {
            if (frmShell.SQL_Mode == "MSSQL")
            {
                object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 IntValue FROM tblUserSettings WHERE User_ID=" + userID + " AND Setting = @Setting", new string[] { "@Setting" }, new object[] { Setting });
                if (result != null)
                {
                    int resultInt = 0;
                    // Text that does not parse as an int leaves resultInt at 0, so a bad stored
                    // value reads the same as the default.
                    int.TryParse(result.ToString(), out resultInt);
                    return resultInt;
                }
            }
            else
            {
                object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT IntValue FROM tblUserSettings WHERE User_ID=" + userID + " AND Setting = @Setting LIMIT 1", new string[] { "@Setting" }, new object[] { Setting });
                if (result != null)
                {
                    int resultInt = 0;
                    int.TryParse(result.ToString(), out resultInt);
                    return resultInt;
                }
            }
            
            // If nothing found create/save default setting
            this.saveSettingInt(userID, Setting, 0);
            return 0;
        }

        /// <summary>
        /// Saves a user setting of type int.
        /// </summary>
        /// <param name="userID">The ID of the current user.</param>
        /// <param name="Setting">The setting value name.</param>
        public void saveSettingInt(int userID, string Setting, int Value)
        {
            // Remove if existing first
            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblUserSettings WHERE User_ID=" + userID + " AND Setting=@Setting", new string[] { "@Setting" }, new object[] { Setting });
            // The int is written into the SQL as its decimal text, e.g. 42 becomes "...,7,42)".
            // Only the setting name is passed as a parameter.
            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("INSERT INTO tblUserSettings (Setting, User_ID, IntValue) VALUES (@Setting," + userID + "," + Value + ")", new string[] { "@Setting" }, new object[] { Setting });
        }

        /// <summary>
        /// Gets a user setting of type double.
        /// </summary>
        /// <param name="userID">The ID of the current user.</param>
        /// <param name="Setting">The setting value name.</param>
        /// <returns>double</returns>
        public double getSettingDouble(int userID, string Setting)
        {
            if (frmShell.SQL_Mode == "MSSQL")
            {
                object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 DoubleValue FROM tblUserSettings WHERE User_ID=" + userID + " AND Setting = @Setting", new string[] { "@Setting" }, new object[] { Setting });
                if (result != null)
                {
                    double resultDouble = 0;
                    // double.TryParse uses the current culture. Stored text such as "1,5" or "1.5"
                    // may parse differently on machines with other number formats, and a failed
                    // parse returns 0.
                    double.TryParse(result.ToString(), out resultDouble);
                    return resultDouble;
                }
            }
            else
            {
                object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT DoubleValue FROM tblUserSettings WHERE User_ID=" + userID + " AND Setting = @Setting LIMIT 1", new string[] { "@Setting" }, new object[] { Setting });
                if (result != null)
                {
                    double resultDouble = 0;
                    double.TryParse(result.ToString(), out resultDouble);
                    return resultDouble;
                }
            }
            // If nothing found create/save default setting
            this.saveSettingDouble(userID, Setting, 0.0);
            return 0;
        }

        /// <summary>
        /// Saves a user setting of type double.
        /// </summary>
        /// <param name="userID">The ID of the current user.</param>
        /// <param name="Setting">The setting value name.</param>
        public void saveSettingDouble(int userID, string Setting, double Value)
        {
            // Remove if existing first
            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblUserSettings WHERE User_ID=" + userID + " AND Setting=@Setting", new string[] { "@Setting" }, new object[] { Setting });
            // Unlike the int version, the double value goes in as a parameter, so its culture does
            // not affect the SQL text.
            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("INSERT INTO tblUserSettings (Setting, User_ID, DoubleValue) VALUES (@Setting," + userID + ",@Value)", new string[] { "@Setting", "@Value" }, new object[] { Setting, Value });
        }

        /// <summary>
        /// Gets a user setting of type bool.
        /// </summary>
        /// <param name="userID">The ID of the current user.</param>
        /// <param name="Setting">The setting value name.</param>
        /// <returns>bool</returns>
        public bool getSettingBool(int userID, string Setting)
        {
            if (frmShell.SQL_Mode == "MSSQL")
            {
                object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 BoolValue FROM tblUserSettings WHERE User_ID=" + userID + " AND Setting = @Setting", new string[] { "@Setting" }, new object[] { Setting });
                if (result != null)
                {
                    bool resultBool = false;
                    // bool.TryParse accepts only "True" or "False" in any case, with surrounding
                    // spaces allowed. A stored value whose text is "1" or "0" reads as false.
                    bool.TryParse(result.ToString(), out resultBool);
                    return resultBool;
                }
            }
            else
            {
                object result = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT BoolValue FROM tblUserSettings WHERE User_ID=" + userID + " AND Setting = @Setting LIMIT 1", new string[] { "@Setting" }, new object[] { Setting });
                if (result != null)
                {
                    bool resultBool = false;
                    bool.TryParse(result.ToString(), out resultBool);
                    return resultBool;
                }
            }
            // If nothing found create/save default setting
            this.saveSettingBool(userID, Setting, false);
            return false;
        }

        /// <summary>
        /// Saves a user setting of type bool.
        /// </summary>
        /// <param name="userID">The ID of the current user.</param>
        /// <param name="Setting">The setting value name.</param>
        public void saveSettingBool(int userID, string Setting, bool Value)
        {
            // Remove if existing first
            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblUserSettings WHERE User_ID=" + userID + " AND Setting=@Setting", new string[] { "@Setting" }, new object[] { Setting });
            // Saving keeps one row per user and setting. The other value columns in that new row
            // are left unset.
            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("INSERT INTO tblUserSettings (Setting, User_ID, BoolValue) VALUES (@Setting," + userID + ",@Value)", new string[] { "@Setting", "@Value" }, new object[] { Setting, Value });
        }
    }
}
