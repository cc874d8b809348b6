// Stand-in for Crystal Reports' CrystalDecisions.CrystalReports.Engine. A .rpt file's layout cannot
// be read here, so a report is what the program gives it: its file, its parameter values, its
// record selection formula, and the tables that formula names. Those tables' rows are read from
// the database the program points the tables at, keeping the formula's simple comparisons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        private readonly List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();

        public ReportDocument()
        {
            DataDefinition = new DataDefinition();
            Database = new Database(DataDefinition);
            ReportDefinition = new ReportDefinition();
            Subreports = new Subreports();
        }

        public string FileName { get; private set; }
        public DataDefinition DataDefinition { get; private set; }
        public Database Database { get; private set; }
        public ReportDefinition ReportDefinition { get; private set; }
        public Subreports Subreports { get; private set; }

        /// <summary>The parameter values set so far, in the order they were first set.</summary>
        public IList<KeyValuePair<string, object>> ParameterValues
        {
            get { return parameters.AsReadOnly(); }
        }

        /// <summary>
        /// Only checks that the file exists and keeps its name, whereas Crystal Reports also reads
        /// the report's layout, fields and tables from the file.
        /// </summary>
        public void Load(string filename)
        {
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
            {
                throw new LoadSaveReportException("Load report failed: '" + filename + "' was not found.");
            }
            FileName = filename;
        }

        /// <summary>
        /// Any name is accepted here, since no parameter fields are read from the file.
        /// </summary>
        public void SetParameterValue(string name, object value)
        {
            // Setting a parameter again replaces its value rather than adding a second one.
            for (int i = 0; i < parameters.Count; i++)
            {
                if (string.Equals(parameters[i].Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    parameters[i] = new KeyValuePair<string, object>(name, value);
                    return;
                }
            }
            parameters.Add(new KeyValuePair<string, object>(name, value));
        }

        /// <summary>
        /// formatType is ignored in this stub: the output is always written by ReportPdf from
        /// Describe and Read, whereas Crystal Reports renders the report in the chosen format.
        /// </summary>
        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            if (FileName == null)
            {
                throw new InvalidOperationException("No report has been loaded.");
            }
            ReportPdf.Write(fileName, Describe(), Read());
        }

        /// <summary>The report's heading lines: its file, parameters and selection.</summary>
        public List<string> Describe()
        {
            List<string> lines = new List<string>();
            lines.Add("Report: " + Path.GetFileName((FileName ?? "").Replace('\\', '/')));
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                lines.Add(parameter.Key + ": " + Convert.ToString(parameter.Value, CultureInfo.CurrentCulture));
            }
            if (!string.IsNullOrEmpty(DataDefinition.RecordSelectionFormula))
            {
                lines.Add("Selection: " + DataDefinition.RecordSelectionFormula);
            }
            List<string> notApplied;
            SelectionFormula.Conditions(DataDefinition.RecordSelectionFormula, out notApplied);
            foreach (string part in notApplied)
            {
                lines.Add("Not applied to the rows below: " + part);
            }
            return lines;
        }

        /// <summary>
        /// Reads each table the report names from the database its logon points at. A table that
        /// cannot be read carries the reason instead of rows.
        /// </summary>
        public List<TableRows> Read()
        {
            List<string> notApplied;
            List<Condition> conditions = SelectionFormula.Conditions(DataDefinition.RecordSelectionFormula, out notApplied);
            List<TableRows> result = new List<TableRows>();
            // Rows come only from the tables named in the selection formula and are filtered only
            // by its simple field-to-literal comparisons joined with AND, while Crystal Reports
            // evaluates the whole formula against the report's own tables.
            foreach (Table table in Database.Tables)
            {
                TableRows read = new TableRows { Name = table.Name };
                try
                {
                    if (table.LogOnInfo.ConnectionInfo == null)
                    {
                        throw new InvalidOperationException("No logon information was applied to this table.");
                    }
                    using (SqlConnection connection = new SqlConnection(table.LogOnInfo.ConnectionInfo.ConnectionString()))
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = connection;
                        List<string> where = new List<string>();
                        foreach (Condition condition in conditions)
                        {
                            if (!string.Equals(condition.Table, table.Name, StringComparison.OrdinalIgnoreCase))
                            {
                                continue;
                            }
                            string name = "@p" + command.Parameters.Count;
                            where.Add("[" + condition.Column + "] " + condition.Operator + " " + name);
                            command.Parameters.AddWithValue(name, condition.Value);
                        }
                        command.CommandText = "SELECT * FROM [" + table.Name + "]" + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "");
                        read.Rows = new DataTable(table.Name);
                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            adapter.Fill(read.Rows);
                        }
                    }
                }
                catch (Exception ex)
                {
                    read.Rows = null;
                    // A table that cannot be read, for lack of logon information or because of a
                    // SQL error, is reported with its message instead of stopping the export.
                    read.Error = ex.Message;
                }
                result.Add(read);
            }
            return result;
        }
    }

    public class TableRows
    {
        public string Name;
        public DataTable Rows;
        public string Error;
    }

    public class LoadSaveReportException : Exception
    {
        public LoadSaveReportException(string message) : base(message)
        {
        }
    }

    public class DataDefinition
    {
        public string RecordSelectionFormula { get; set; }
    }

    public class Database
    {
        private readonly DataDefinition definition;
        private readonly Tables tables = new Tables();

        internal Database(DataDefinition definition)
        {
            this.definition = definition;
        }

        /// <summary>The tables the selection formula names, in the order it names them.</summary>
        public Tables Tables
        {
            // Crystal Reports lists every table in the report, but here a table not named in
            // RecordSelectionFormula never appears. Because the list grows from the current
            // formula on each read, the formula has to be set before the tables are looped over to
            // apply logon info.
            get
            {
                foreach (string name in SelectionFormula.TablesNamed(definition.RecordSelectionFormula))
                {
                    tables.Ensure(name);
                }
                return tables;
            }
        }
    }

    public class Tables : IEnumerable
    {
        private readonly List<Table> items = new List<Table>();

        internal void Ensure(string name)
        {
            foreach (Table table in items)
            {
                if (string.Equals(table.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
            }
            items.Add(new Table(name));
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class Table
    {
        private TableLogOnInfo logOnInfo = new TableLogOnInfo();

        internal Table(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public TableLogOnInfo LogOnInfo
        {
            get { return logOnInfo; }
        }

        public void ApplyLogOnInfo(TableLogOnInfo logonInfo)
        {
            logOnInfo = logonInfo ?? new TableLogOnInfo();
        }
    }

    /// <summary>A report's sections. The layout of a .rpt cannot be read, so there are none.</summary>
    public class ReportDefinition
    {
        public ReportDefinition()
        {
            Sections = new Sections();
        }

        public Sections Sections { get; private set; }
    }

    public class Sections : IEnumerable
    {
        private readonly List<Section> items = new List<Section>();

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class Section
    {
        public Section()
        {
            ReportObjects = new ReportObjects();
        }

        public ReportObjects ReportObjects { get; private set; }
    }

    public class ReportObjects : IEnumerable
    {
        private readonly List<ReportObject> items = new List<ReportObject>();

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ReportObject
    {
        public ReportObjectKind Kind { get; protected set; }
    }

    public class SubreportObject : ReportObject
    {
        private readonly ReportDocument subreport = new ReportDocument();

        public SubreportObject()
        {
            Kind = ReportObjectKind.SubreportObject;
        }

        public string SubreportName { get; set; }

        /// <summary>
        /// The name is ignored and every call returns the same empty document, whereas Crystal
        /// Reports opens the named subreport.
        /// </summary>
        public ReportDocument OpenSubreport(string subreportName)
        {
            return subreport;
        }
    }

    /// <summary>A report's subreports. The layout of a .rpt cannot be read, so there are none.</summary>
    public class Subreports : IEnumerable
    {
        private readonly List<ReportDocument> items = new List<ReportDocument>();

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    internal class Condition
    {
        public string Table;
        public string Column;
        public string Operator;
        public object Value;
    }

    /// <summary>
    /// Reads a Crystal record selection formula: the {table.field} names in it, and the parts of a
    /// top-level AND that compare one field with a literal.
    /// </summary>
    internal static class SelectionFormula
    {
        private static readonly Regex Field = new Regex(@"\{\s*(\w+)\s*\.\s*(\w+)\s*\}");
        private static readonly Regex Comparison = new Regex(
            @"^\(?\s*\{\s*(?<t>\w+)\s*\.\s*(?<c>\w+)\s*\}\s*(?<op><>|>=|<=|=|<|>)\s*(?:'(?<s>(?:[^']|'')*)'|""(?<d>[^""]*)""|(?<n>-?\d+(?:\.\d+)?))\s*\)?$");

        public static List<string> TablesNamed(string formula)
        {
            List<string> names = new List<string>();
            foreach (Match match in Field.Matches(formula ?? ""))
            {
                if (!names.Exists(n => string.Equals(n, match.Groups[1].Value, StringComparison.OrdinalIgnoreCase)))
                {
                    names.Add(match.Groups[1].Value);
                }
            }
            return names;
        }

        public static List<Condition> Conditions(string formula, out List<string> notApplied)
        {
            List<Condition> conditions = new List<Condition>();
            notApplied = new List<string>();
            foreach (string part in SplitOnAnd(formula ?? ""))
            {
                Match match = Comparison.Match(part.Trim());
                if (!match.Success)
                {
                    notApplied.Add(part.Trim());
                    continue;
                }
                object value;
                if (match.Groups["s"].Success)
                {
                    value = match.Groups["s"].Value.Replace("''", "'");
                }
                else if (match.Groups["d"].Success)
                {
                    value = match.Groups["d"].Value;
                }
                else
                {
                    value = decimal.Parse(match.Groups["n"].Value, CultureInfo.InvariantCulture);
                }
                conditions.Add(new Condition { Table = match.Groups["t"].Value, Column = match.Groups["c"].Value, Operator = match.Groups["op"].Value, Value = value });
            }
            // With an OR among the parts left over, applying the others on their own could drop
            // rows the formula keeps, so then none is applied.
            if (notApplied.Exists(p => Regex.IsMatch(p, @"\bor\b", RegexOptions.IgnoreCase)) && conditions.Count > 0)
            {
                notApplied.Clear();
                notApplied.Add(formula.Trim());
                conditions.Clear();
            }
            return conditions;
        }

        /// <summary>Splits on AND outside quotes and brackets.</summary>
        private static List<string> SplitOnAnd(string formula)
        {
            List<string> parts = new List<string>();
            int depth = 0;
            char quote = '\0';
            int start = 0;
            for (int i = 0; i < formula.Length; i++)
            {
                char c = formula[i];
                if (quote != '\0')
                {
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '(' || c == '[')
                {
                    depth++;
                }
                else if (c == ')' || c == ']')
                {
                    depth--;
                }
                else if (depth == 0 && i + 5 <= formula.Length && char.IsWhiteSpace(c)
                    && string.Compare(formula, i + 1, "and", 0, 3, StringComparison.OrdinalIgnoreCase) == 0
                    && (i + 4 == formula.Length || char.IsWhiteSpace(formula[i + 4]) || formula[i + 4] == '('))
                {
                    parts.Add(formula.Substring(start, i - start));
                    start = i + 4;
                    i += 3;
                }
            }
            parts.Add(formula.Substring(start));
            return parts.FindAll(p => p.Trim().Length > 0);
        }
    }
}
