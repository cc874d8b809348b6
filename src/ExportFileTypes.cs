namespace NORNEREN
{
    /// <summary>
    /// The kinds of file a list can be exported to.
    /// </summary>
    public static class ExportFileTypes
    {
        public enum FileTypes
        {
            XLSX,
            CSV
        }
    }
}
