/*
 * Describes one financial-planning template line. It holds position, text, percent, value,
 * formula, total and formatting such as bold, colours and spacing. Each line also carries its
 * values for named periods.
 */
namespace NORNEREN.frmAccounting.fmFinacialPlanning.Models
{
    public struct TemplateDetails
    {
        public int Line_No { get; set; }
        public double Percent { get; set; }
        public string Description { get; set; }
        public double Value { get; set; }
        public int Column_No { get; set; }
        public string Line_Type { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public string Line_Colour { get; set; }
        public string Font_Colour { get; set; }
        public int Space_Above { get; set; }
        public int Space_Below { get; set; }
        public string Formula { get; set; }
        public double Total { get; set; }

        /// <summary>
        /// Because this is a struct, a copy duplicates its fields, but the copy and the original
        /// share this array by reference.
        /// </summary>
        public PeriodColumnValues[] periodColumnValues { get; set; }
    }

    /// <summary>
    /// Pairs a period name with this line's value in that period.
    /// </summary>
    public struct PeriodColumnValues
    {
        public string PeriodName { get; set; }
        public double Value {get;set;}
    }
}
