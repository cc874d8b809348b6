using System;


using System.Data;                     // DataView
using System.Windows.Forms;
using System.Collections;         // For the Hashtable
using System.Xml;
using System.Xml.Schema; // Xml stuff
using System.Text.RegularExpressions;    // For Regular Expression class

using System.Threading;            // For the Thread sleep function
using System.Data.Sql;
using System.Data.SqlClient;

using System.Security;                 // To enable the object "SecureString"
using Microsoft.Win32;                 // For Registry (read)
using System.Net.Mail;
using DocumentFormat.OpenXml;
using System.Management;


namespace NORNEREN.DALSATOR
{
    class Tools
    {




        /// <summary>
        /// Returns the grid's column names, one per line, each followed by a newline. An empty grid
        /// gives "".
        /// </summary>
        public static string generateDGVColumnsList(DataGridView dgv)
        {
            string retVal = "";
            foreach (DataGridViewColumn dgvc in dgv.Columns)
            {
                retVal += dgvc.Name + Environment.NewLine;
            }
            return retVal;
            
        }
    }
}
