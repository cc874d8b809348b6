using NORNEREN.Common_Code;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmShell : Form
    {
        // Set by the login and read by every screen.
        public static string User_ID = "";
        public static string Login_ID = "";
        public static string Username = "";
        public static string SQL_Mode = Properties.Settings.Default.SQL_Mode;
        public static string SQL_Server_Address = Properties.Settings.Default.SQL_Server_Address;
        public static string companyName = "";
        public static string companyDBName = "";
        public static string companyDisplayName = "";
        public static DataTable companyLists = new DataTable();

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

        public frmShell()
        {
            InitializeComponent();
        }
    }
}
