using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;

namespace NORNEREN.Tests
{
    // Creates the company and global databases from the T-SQL scripts in src/Database.
    public static class SchemaLoader
    {
        public const string CompanyScript = "CompanyDatabase.sql";
        public const string GlobalScript = "GlobalDatabase.sql";

        // The full path of a script in src/Database, found upwards from the test assembly or the current folder.
        public static string ScriptPath(string name)
        {
            foreach (string start in new[] { AppDomain.CurrentDomain.BaseDirectory, Environment.CurrentDirectory })
            {
                for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    string path = Path.Combine(dir.FullName, "src", "Database", name);
                    if (File.Exists(path))
                    {
                        return path;
                    }
                }
            }
            throw new FileNotFoundException("src/Database/" + name + " not found above " + AppDomain.CurrentDomain.BaseDirectory);
        }

        // The batches of a script: the text between lines that hold only GO.
        public static List<string> Batches(string script)
        {
            List<string> batches = new List<string>();
            StringBuilder batch = new StringBuilder();
            foreach (string line in script.Replace("\r\n", "\n").Split('\n'))
            {
                if (string.Equals(line.Trim(), "GO", StringComparison.OrdinalIgnoreCase))
                {
                    Add(batches, batch);
                }
                else
                {
                    batch.AppendLine(line);
                }
            }
            Add(batches, batch);
            return batches;
        }

        // Runs every batch of the named script on the database the connection string names.
        public static int Run(string connectionString, string scriptName)
        {
            List<string> batches = Batches(File.ReadAllText(ScriptPath(scriptName)));
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                foreach (string batch in batches)
                {
                    using (SqlCommand command = new SqlCommand(batch, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            return batches.Count;
        }

        private static void Add(List<string> batches, StringBuilder batch)
        {
            string text = batch.ToString();
            batch.Clear();
            foreach (string line in text.Split('\n'))
            {
                string t = line.Trim();
                if (t.Length > 0 && !t.StartsWith("--", StringComparison.Ordinal))
                {
                    batches.Add(text);
                    return;
                }
            }
        }
    }
}
