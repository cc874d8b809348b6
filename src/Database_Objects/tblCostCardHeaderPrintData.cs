// Persistent class of table tblCostCardHeaderPrintData (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblCostCardHeaderPrintData : XPLiteObject
    {
        public tblCostCardHeaderPrintData() : base()
        {
        }

        public tblCostCardHeaderPrintData(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        /// <summary>
        /// Act_Return and Est_Return are stored doubles, not derived from the paired _Act and _Est
        /// figures, so they change only when written.
        /// </summary>
        public double Act_Return { get; set; }

        public double BOM_Act { get; set; }

        public double BOM_Est { get; set; }

        public string Buyer { get; set; }

        public string C_of_C { get; set; }

        public bool CAM { get; set; }

        public bool CC { get; set; }

        public bool CCM { get; set; }

        public bool CCMP { get; set; }

        public string Customer { get; set; }

        /// <summary>
        /// Delivery_Date, Order_Date and Works_Date are strings, so this class does no date
        /// parsing, and their format is whatever the writer used.
        /// </summary>
        public string Delivery_Date { get; set; }

        /// <summary>
        /// Description and the three notes fields use unlimited size, while the other strings keep
        /// XPO's default length.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public string Entered_By { get; set; }

        public double Est_Return { get; set; }

        public string Estimator { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string External_Notes { get; set; }

        public string External_Reference { get; set; }

        public bool FAIR { get; set; }

        public string FIM { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Internal_Notes { get; set; }

        public double Lab_Act { get; set; }

        public double Lab_Est { get; set; }

        /// <summary>
        /// Man_Qty and PO_Qty are doubles, so fractional quantities are allowed.
        /// </summary>
        public double Man_Qty { get; set; }

        public string Order_Date { get; set; }

        public string PO_No { get; set; }

        public double PO_Qty { get; set; }

        public string Print_ID { get; set; }

        /// <summary>
        /// PRO_ID is an int, while PO_No, SO_IN and Quote_IN are strings.
        /// </summary>
        public int PRO_ID { get; set; }

        public string Product_Code { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string QA_Notes { get; set; }

        public string Quote_IN { get; set; }

        public double Recovery { get; set; }

        public double SCM_Act { get; set; }

        public double SCM_Est { get; set; }

        public double SCP_Act { get; set; }

        public double SCP_Est { get; set; }

        public string SO_IN { get; set; }

        public double SO_MU_Act { get; set; }

        public double SO_MU_Est { get; set; }

        public bool Testing { get; set; }

        public double Unit_Price { get; set; }

        public string VAT_Code { get; set; }

        public string Works_Date { get; set; }

        public double XS_Act { get; set; }

        public double XS_Est { get; set; }
    }
}
