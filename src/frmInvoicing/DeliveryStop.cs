namespace NORNEREN.frmInvoicing
{
    /// <summary>
    /// One stop of a delivery run: an address with its deliveries and/or collections, in the
    /// order the driver visits it (SortOrder, from 1).
    /// </summary>
    internal class DeliveryStop
    {
        public int SortOrder { get; set; }
        public string AddressKey { get; set; }
        public string CustomerName { get; set; }
        public bool HasDelivery { get; set; }
        public bool HasCollection { get; set; }
        public string Notes { get; set; }
    }
}
