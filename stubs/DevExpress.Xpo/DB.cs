// Stand-in for DevExpress XPO: query parameters, results and sort direction (DevExpress.Xpo.DB).
using System.Collections.Generic;
using DevExpress.Data.Filtering;

namespace DevExpress.Xpo.DB
{
    public enum SortingDirection
    {
        Ascending,
        Descending
    }

    // Positional parameters; the SQL text refers to them as @p0, @p1, ...
    public class QueryParameterCollection : List<OperandValue>
    {
        public QueryParameterCollection()
        {
        }

        public QueryParameterCollection(params OperandValue[] parameters)
            : base(parameters)
        {
        }
    }

    public class SelectedData
    {
        public SelectedData(params SelectStatementResult[] resultSet)
        {
            ResultSet = resultSet;
        }

        public SelectStatementResult[] ResultSet { get; private set; }
    }

    public class SelectStatementResult
    {
        public SelectStatementResult(params SelectStatementResultRow[] rows)
        {
            Rows = rows;
        }

        public SelectStatementResultRow[] Rows { get; private set; }
    }

    public class SelectStatementResultRow
    {
        public SelectStatementResultRow(object[] values)
        {
            Values = values;
        }

        public object[] Values { get; private set; }
    }
}
