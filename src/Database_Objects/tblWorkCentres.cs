// Persistent class of table tblWorkCentres (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblWorkCentres : XPLiteObject
    {
        public tblWorkCentres() : base()
        {
        }

        public tblWorkCentres(Session session) : base(session)
        {
        }

        [Key]
        public string WC_Code { get; set; }

        public bool Currently_Available { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public bool Direct { get; set; }

        public double Hourly_Rate { get; set; }

        public bool Include_Product_Code_On_Orders { get; set; }

        public double Lead_Time { get; set; }

        public double Mark_Up { get; set; }

        public string Nominal_Sales_ID { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Std_Op_Description { get; set; }

        public bool Automatic_Time_Input { get; set; }

        public double Capacity { get; set; }

        public string Category { get; set; }

        /// <summary>
        /// Free text; the class sets no format for it.
        /// </summary>
        public string Color_RGB { get; set; }

        public string Cost_Centre { get; set; }

        public double Max_Capacity_Hours_Per_Machine_Per_Week { get; set; }

        public bool Non_Productive { get; set; }

        /// <summary>
        /// A plain string, so any tree of centres is built by callers; it can hold any code,
        /// including the centre's own.
        /// </summary>
        public string Parent_WC_Code { get; set; }

        public bool Piece_Work { get; set; }

        public bool Selected { get; set; }

        public string Sort_Code { get; set; }

        /// <summary>
        /// Standard_Start_Time and Standard_End_Time are whole DateTime values, so whatever date
        /// part they carry is stored along with the time.
        /// </summary>
        public DateTime Standard_End_Time { get; set; }

        public DateTime Standard_Start_Time { get; set; }

        public bool Sub_Contract { get; set; }

        public string Type { get; set; }
    }
}
