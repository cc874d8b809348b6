// Stand-in for DevExpress XPO: sort properties of collections.
using System.Collections.Generic;
using DevExpress.Xpo.DB;

namespace DevExpress.Xpo
{
    public class SortProperty
    {
        public SortProperty(string propertyName, SortingDirection direction)
        {
            PropertyName = propertyName;
            Direction = direction;
        }

        /// <summary>
        /// Settable in XPO; this stub fixes both values at construction.
        /// </summary>
        public string PropertyName { get; private set; }

        public SortingDirection Direction { get; private set; }
    }

    public class SortingCollection : List<SortProperty>
    {
        public SortingCollection()
        {
        }

        public SortingCollection(params SortProperty[] sortProperties)
            : base(sortProperties)
        {
        }
    }
}
