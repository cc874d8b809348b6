/*
 * Plain data classes that describe one dashboard page: headline tiles, an optional chart of
 * categories against series, tabs, search settings, a form and a grouped, sortable listing. They
 * carry no logic beyond constructors, which create each List property empty so callers can add to
 * it at once, and set defaults such as a Neutral status, an empty ValueLabel, a fallback
 * EmptyMessage and the Send submit label. Actions travel as plain strings on the page, tabs,
 * sorts, rows and tiles.
 */
using System;
using System.Collections.Generic;

namespace NORNEREN.Common_Code.LiveDashboards
{
    /// <summary>
    /// A page of a native dashboard.
    /// </summary>
    public class DashboardModel
    {
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public DateTime GeneratedAt { get; set; }

        public List<DashboardTile> Tiles { get; set; }

        /// <summary>
        /// Null unless a caller sets it; the constructor leaves it unset, like Form and Listing.
        /// </summary>
        public DashboardTile CornerTile { get; set; }

        public string ChartTitle { get; set; }
        public string ChartNote { get; set; }
        /// <summary>
        /// Going by the DashboardSeries summary, each series holds one value per category, matched
        /// by position: with Categories Mon, Tue, a series' Values[0] is for Mon and Values[1] for
        /// Tue; nothing here checks that the lengths agree.
        /// </summary>
        public List<string> Categories { get; set; }
        public List<DashboardSeries> Series { get; set; }
        public string ValueLabel { get; set; }
        public string EmptyMessage { get; set; }

        public string BackLabel { get; set; }

        public bool TilesOnly { get; set; }

        public bool SingleColumn { get; set; }

        public string BackAction { get; set; }

        public string PageAction { get; set; }
        public string PageActionLabel { get; set; }

        public string ViewAction { get; set; }
        public string ViewActionLabel { get; set; }

        public bool Searchable { get; set; }
        public string SearchPlaceholder { get; set; }
        /// <summary>
        /// Created empty, so even a page that is not searchable has a non-null key list.
        /// </summary>
        public List<string> SearchKeys { get; set; }

        public List<DashboardTab> Tabs { get; set; }

        public DashboardForm Form { get; set; }

        public DashboardListing Listing { get; set; }

        public DashboardModel()
        {
            Tiles = new List<DashboardTile>();
            Tabs = new List<DashboardTab>();
            SearchKeys = new List<string>();
            Categories = new List<string>();
            Series = new List<DashboardSeries>();
            // An empty string rather than null, so it can be used as text without a null check.
            ValueLabel = "";
            EmptyMessage = "No data for this period.";
        }
    }

    /// <summary>
    /// Sortable lists, grouped into sections.
    /// </summary>
    public class DashboardListing
    {
        public List<DashboardListSection> Sections { get; set; }

        public List<DashboardListSort> Sorts { get; set; }

        public DashboardListing()
        {
            Sections = new List<DashboardListSection>();
            Sorts = new List<DashboardListSort>();
        }
    }

    public class DashboardListSort
    {
        public string Label { get; set; }
        public string Action { get; set; }
        public bool Selected { get; set; }
    }

    /// <summary>
    /// A group of rows under a heading of its own.
    /// </summary>
    public class DashboardListSection
    {
        public string Label { get; set; }

        public string Tint { get; set; }

        public string Note { get; set; }

        public DashboardStatus Status { get; set; }

        public List<DashboardListRow> Rows { get; set; }

        public DashboardListSection()
        {
            Rows = new List<DashboardListRow>();
            // Sections and rows both start Neutral, so a status only needs setting when it
            // differs.
            Status = DashboardStatus.Neutral;
        }
    }

    /// <summary>
    /// One row of a listing.
    /// </summary>
    public class DashboardListRow
    {
        public string Lead { get; set; }

        public string Tint { get; set; }

        public string Title { get; set; }

        public List<string> Meta { get; set; }

        /// <summary>
        /// Unlike Meta, not created by the constructor: it stays null until assigned.
        /// </summary>
        public Dictionary<string, string> Search { get; set; }

        public string Trailing { get; set; }

        public DashboardStatus Status { get; set; }

        public string Action { get; set; }

        public DashboardListRow()
        {
            Meta = new List<string>();
            Status = DashboardStatus.Neutral;
        }
    }

    public class DashboardTab
    {
        public string Label { get; set; }
        public string Action { get; set; }
        public bool Selected { get; set; }

        /// <summary>
        /// Nullable, so null means no count was given, as distinct from a count of zero.
        /// </summary>
        public int? Count { get; set; }
    }

    /// <summary>
    /// A headline figure over a short caption.
    /// </summary>
    public class DashboardTile
    {
        public DashboardBand Band { get; set; }

        public string Value { get; set; }

        public string Caption { get; set; }

        public string Label { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Also left null by the constructors, as on list rows.
        /// </summary>
        public Dictionary<string, string> Search { get; set; }

        public DashboardStatus Status { get; set; }

        public string Action { get; set; }

        public string ActionLabel { get; set; }

        public List<DashboardImage> Images { get; set; }

        public DashboardTile()
        {
            Status = DashboardStatus.Neutral;
            Images = new List<DashboardImage>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first so Images exists; the Neutral status set
        /// there is then replaced by the status argument.
        /// </summary>
        public DashboardTile(string label, string value, string caption, DashboardStatus status): this()
        {
            Label = label;
            Value = value;
            Caption = caption;
            Status = status;
        }
    }

    /// <summary>
    /// A picture or video a tile can carry.
    /// </summary>
    public class DashboardImage
    {
        public string Url { get; set; }

        public string Caption { get; set; }

        public bool IsVideo { get; set; }
    }

    /// <summary>One line of a chart - a category has one value per series.</summary>
    public class DashboardSeries
    {
        public string Name { get; set; }
        public List<double> Values { get; set; }

        public DashboardSeries()
        {
            Values = new List<double>();
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so it creates Values itself; a new list
        /// is built on each call.
        /// </summary>
        public DashboardSeries(string name)
        {
            Name = name;
            Values = new List<double>();
        }
    }

    /// <summary>
    /// A dialog gathering input through a list of fields.
    /// </summary>
    public class DashboardForm
    {
        public string Title { get; set; }
        public string Intro { get; set; }
        public List<DashboardField> Fields { get; set; }

        public string SubmitAction { get; set; }
        public string SubmitLabel { get; set; }

        public string RequiredNote { get; set; }

        public string Problem { get; set; }

        public DashboardForm()
        {
            Fields = new List<DashboardField>();
            // Send is the default label; Fields starts empty, and SubmitAction, RequiredNote and
            // Problem stay null until set.
            SubmitLabel = "Send";
        }
    }
}
