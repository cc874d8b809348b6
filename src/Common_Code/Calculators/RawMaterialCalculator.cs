/*
 * Declares an internal class holding no state, with only a parameterless constructor.
 */
namespace NORNEREN.Common_Code.Calculators
{
    internal class RawMaterialCalculator
    {
        public RawMaterialCalculator()
        {
        }
    }
}
