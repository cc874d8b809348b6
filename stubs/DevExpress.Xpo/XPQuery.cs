// Stand-in for DevExpress XPO: XPQuery<T>, LINQ evaluated in memory over the class's rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public class XPQuery<T> : IOrderedQueryable<T>
    {
        private readonly Lazy<IQueryable<T>> rows;

        public XPQuery(Session session)
        {
            // Loads rows once, at first use, then queries them in memory, unlike XPO, which
            // queries the database.
            rows = new Lazy<IQueryable<T>>(() =>
                session.Select(XPClassInfo.Get(typeof(T)), null, null, 0).Cast<T>().ToList().AsQueryable());
        }

        public Type ElementType
        {
            get { return typeof(T); }
        }

        public Expression Expression
        {
            get { return rows.Value.Expression; }
        }

        public IQueryProvider Provider
        {
            get { return rows.Value.Provider; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return rows.Value.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
