using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text;
using DevExpress.Xpo;

namespace NORNEREN.Common_Code.SchemaUpdates
{
    /// <summary>
    /// Compares this database's shape against the model the current build was published against.
    /// </summary>
    public static class SchemaBaseline
    {
        private const string BaselineResource = "NORNEREN.SchemaUpdates.schema-baseline.txt";
        private const string CaptureResource = "NORNEREN.SchemaUpdates.capture_schema_baseline.sql";

        /// <summary>
        /// Reads this database's schema the same way the published one was read, and compares
        /// the two. Returns a result that says so when the model could not be read.
        /// </summary>
        public static SchemaComparison Compare()
        {
            string modelText;
            // Failing to read the embedded model is reported in the result rather than thrown to
            // the caller.
            try { modelText = ReadResource(BaselineResource); }
            catch (Exception ex)
            {
                return new SchemaComparison
                {
                    Error = "The published schema model could not be read: " + ex.Message
                };
            }

            // A published model of nothing at all is a published model with nothing different
            // in it, so an empty file would pass. It must say so rather than pass.
            if (!SchemaModel.IsPublished(modelText))
            {
                return new SchemaComparison { BaselinePublished = false };
            }

            string hereText;
            try { hereText = CaptureHere(); }
            catch (Exception ex)
            {
                return new SchemaComparison
                {
                    Error = "This database's schema could not be read: " + ex.Message
                };
            }

            // Both texts go through the same parser, so the comparison sees the model and this
            // database alike.
            return SchemaModel.Compare(modelText, hereText);
        }

        /// <summary>
        /// Reads the schema of the database this application is connected to, through the
        /// same script the model file was published from. Each batch of the script, split
        /// on GO, is run on its own and the first column of every row it returns is kept.
        /// </summary>
        private static string CaptureHere()
        {
            string sql = ReadResource(CaptureResource);
            StringBuilder all = new StringBuilder();

            // The connection string is whatever XPO was configured with, so the capture reads the
            // same database the application works on.
            using (SqlConnection connection = new SqlConnection(XpoDefault.ConnectionString))
            {
                connection.Open();
                // Batches run in order on one open connection; a failing batch throws out of the
                // loop and Compare reports it as an error.
                foreach (string batch in SplitOnGo(sql))
                {
                    using (SqlCommand command = new SqlCommand(batch, connection))
                    {
                        // Two minutes per batch, since catalogue queries over a large schema can
                        // outlast the default of thirty seconds.
                        command.CommandTimeout = 120;
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Null first columns are skipped, so a row with nothing in it adds
                                // no line to the capture.
                                if (!reader.IsDBNull(0))
                                {
                                    // Each non-null value becomes one line, matching the
                                    // one-record-per-line form that SchemaModel.Parse reads.
                                    all.AppendLine(reader.GetString(0));
                                }
                            }
                        }
                    }
                }
            }

            return all.ToString();
        }

        private static IEnumerable<string> SplitOnGo(string sql)
        {
            // The same rule the runner uses to ship a script: a GO on a line of its own is
            // a batch boundary, and nothing else is.
            return SchemaUpdateRunner.SplitIntoBatches(sql);
        }

        private static string ReadResource(string resourceName)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                // A resource missing from the build gives a null stream rather than an exception,
                // so it is turned into one here.
                if (stream == null)
                {
                    throw new InvalidOperationException("'" + resourceName + "' is not embedded in this build.");
                }
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
