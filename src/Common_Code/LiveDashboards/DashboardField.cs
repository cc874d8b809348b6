using System.Collections.Generic;

namespace NORNEREN.Common_Code.LiveDashboards
{
    /// <summary>
    /// One field of a DashboardForm. Written from its callers: DashboardForm.Fields and the page script of
    /// DashboardHtmlRenderer, which reads these members from the serialised model (Kind as its name).
    /// </summary>
    public class DashboardField
    {
        public string Key { get; set; }
        public DashboardFieldKind Kind { get; set; }
        public string Label { get; set; }
        public string Hint { get; set; }
        public string Value { get; set; }
        public bool Required { get; set; }
        public int MaxLength { get; set; }

        /// <summary>Choice and Lookup: what can be picked.</summary>
        public List<string> Options { get; set; }

        /// <summary>The Key of the field whose answer decides this one's choices.</summary>
        public string DependsOn { get; set; }

        /// <summary>Choices keyed by the answers of the fields above, joined with '\u001F'.</summary>
        public Dictionary<string, List<string>> OptionsFor { get; set; }

        /// <summary>File: the names of the files attached so far.</summary>
        public List<string> Files { get; set; }

        /// <summary>Check: an image shown beside the box.</summary>
        public string PreviewDataUri { get; set; }

        public string Problem { get; set; }
        public string Heading { get; set; }
        public string HeadingNote { get; set; }
    }
}
