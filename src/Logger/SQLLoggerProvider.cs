/*
 * Supplies a new SQLLogger for every category requested and has nothing to release on disposal.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Text.Json;

namespace NORNEREN.Logger
{
    internal class SQLLoggerProvider : ILoggerProvider
    {
        public ILogger CreateLogger(string categoryName) => new SQLLogger();
        public void Dispose() { }
    }
}
