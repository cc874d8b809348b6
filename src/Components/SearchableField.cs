namespace NORNEREN.Components
{
    /// <summary>
    /// One field of a list screen's search vocabulary: the SQL expressions it searches and which kinds of
    /// search it takes part in (free text, numeric terms, or only when named as field:term; dates also
    /// range-search on their raw columns).
    /// </summary>
    public sealed class SearchableField
    {
        public string[] Expressions { get; set; }
        public string[] DateColumns { get; set; }
        public bool InFreeText { get; set; }
        public bool InNumericSearch { get; set; }
    }
}
