/*
 * Plain data types for one postal address: the separate address parts, including map coordinates,
 * as strings, plus the same address laid out as envelope lines in a nested value. Every field is a
 * string, so numeric values such as latitude or easting have to be parsed by whoever uses them.
 */
namespace NORNEREN.DALSATOR
{
    public class AddressModel
    {
        public string buildingName { get; set; }
        public string buildingNumber { get; set; }
        public string departmentName { get; set; }
        public string dependentLocality { get; set; }
        public string dependentThoroughfareAndDescriptor { get; set; }
        public string doubleDependentLocality { get; set; }
        public string organisationName { get; set; }
        public string poBox { get; set; }
        public string postCode { get; set; }
        public string postTown { get; set; }
        public string subBuildingName { get; set; }
        public string thoroughfareAndDescriptor { get; set; }
        public string northing { get; set; }
        public string easting { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
        public Envelopeaddress envelopeAddress { get; set; }
    }

    /// <summary>
    /// This is a struct, so reading AddressModel.envelopeAddress returns a copy. Writing
    /// "model.envelopeAddress.town = ..." does not compile; a modified copy must be assigned back
    /// as a whole.
    /// </summary>
    public struct Envelopeaddress
    {
        public string organisation { get; set; }
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        public string town { get; set; }
        public string postCode { get; set; }
        public string summaryLine { get; set; }
    }
}
