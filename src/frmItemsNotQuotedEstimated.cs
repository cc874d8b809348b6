using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    /// <summary>
    /// Lists those of the given quote lines ("-100,12,15": ids joined by commas) that are not yet
    /// estimated: every line whose status is not complete (C), converted (SC), unsuccessful (U) or
    /// declined to quote (DTQ).
    /// </summary>
    public class frmItemsNotQuotedEstimated : frmSearchPicker
    {
        public frmItemsNotQuotedEstimated(string detailIdList)
        {
            this.Text = "Items Not Quoted/Estimated";
            closeOnChoose = false;
            var names = new List<string>();
            var parameters = new List<SqlParameter>();
            foreach (string id in (detailIdList ?? "").Split(','))
            {
                int value;
                if (int.TryParse(id.Trim(), out value))
                {
                    names.Add("@D" + names.Count);
                    parameters.Add(new SqlParameter(names[names.Count - 1], value));
                }
            }
            this.Load += delegate
            {
                LoadRecords("SELECT d.Quote_ID, d.Line_No, d.Product_Code, d.Issue_Level, d.Description, d.Qty, ISNULL(d.Status, '') AS Status, " +
                    "ISNULL(p.Forenames, '') + ' ' + ISNULL(p.Surname, '') AS Estimator " +
                    "FROM tblQuoteDetails d LEFT JOIN tblPersonnel p ON p.Personnel_ID = d.Estimator " +
                    "WHERE d.Detail_ID IN (" + string.Join(",", names) + ") AND ISNULL(d.Status, '') NOT IN ('C', 'SC', 'U', 'DTQ') " +
                    "ORDER BY d.Quote_ID, d.Line_No", parameters.ToArray());
            };
        }
    }
}
