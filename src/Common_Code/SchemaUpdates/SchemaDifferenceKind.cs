/*
 * An enum of four kinds of schema difference, numbered from zero.
 */
using Database_Objects;

namespace NORNEREN.Common_Code.SchemaUpdates
{
    public enum SchemaDifferenceKind
    {
        Missing,
        Extra,
        Different,
        NotInUse
    }
}
