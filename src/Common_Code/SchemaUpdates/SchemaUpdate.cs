namespace NORNEREN.Common_Code.SchemaUpdates
{
    /// <summary>
    /// A numbered schema step that carries its own script.
    /// </summary>
    public class SchemaUpdate
    {
        /// <summary>
        /// The identifier of the numbered step.
        /// </summary>
        public string Id { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The name of the embedded resource holding this step's script.
        /// </summary>
        public string ResourceName { get; set; }
    }

    public class SchemaUpdateResult
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public bool Succeeded { get; set; }
        public string Output { get; set; }
        public string Error { get; set; }

        /// <summary>True when this step also changes data.</summary>
        public bool ChangesData { get; set; }
    }
}
