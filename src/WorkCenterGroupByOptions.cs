namespace NORNEREN
{
    /// <summary>
    /// Whether a work-centre filter names work centres or work-centre categories.
    /// </summary>
    public enum WorkCenterGroupByOptions
    {
        WorkCenter,
        Category
    }
}
