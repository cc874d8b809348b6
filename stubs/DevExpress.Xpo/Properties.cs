// Stand-in for DevExpress XPO: lets the project's tests reach the criteria-to-SQL translation.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("NORNEREN.Tests")]
