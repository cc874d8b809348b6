using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Xpo;

namespace NORNEREN.Components
{
    /// <summary>
    /// "Did you mean" for a search that found nothing: the words of one column within the screen's scope
    /// are read from the database, and each word of the term that is not among them is replaced by the
    /// nearest one (by edit distance). The corrected term is offered when it differs from what was typed.
    /// </summary>
    public static class SearchCorrectionQuery
    {
        /// <summary>How many distinct values of the column are read to collect words from.</summary>
        private const int ValuesRead = 2000;

        public static Task<List<string>> Fetch(string from, string column, string where, SqlParameter[] parameters, string term)
        {
            // Copies: a SqlParameter cannot belong to two commands, and the caller's own are still in use.
            SqlParameter[] copies = (parameters ?? new SqlParameter[0])
                .Select(p => new SqlParameter(p.ParameterName, p.SqlDbType, p.Size) { Value = p.Value }).ToArray();
            string connectionString = XpoDefault.ConnectionString;

            return Task.Run(() =>
            {
                List<string> suggestions = new List<string>();
                if (string.IsNullOrWhiteSpace(term))
                {
                    return suggestions;
                }

                HashSet<string> words = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                string sql = "SELECT DISTINCT TOP " + ValuesRead + " " + column + " FROM " + from
                    + " WHERE " + (string.IsNullOrWhiteSpace(where) ? "1 = 1" : where) + " AND " + column + " IS NOT NULL";
                try
                {
                    using (SqlConnection conn = new SqlConnection(connectionString))
                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {
                        cmd.Parameters.AddRange(copies);
                        conn.Open();
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                foreach (string word in Words(Convert.ToString(reader[0])))
                                {
                                    words.Add(word);
                                }
                            }
                        }
                    }
                }
                catch (SqlException)
                {
                    return suggestions;
                }

                bool changed = false;
                List<string> corrected = new List<string>();
                foreach (string typed in term.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string nearest = words.Contains(typed) ? typed : Nearest(typed, words);
                    changed |= nearest != typed;
                    corrected.Add(nearest);
                }
                if (changed)
                {
                    suggestions.Add(string.Join(" ", corrected));
                }
                return suggestions;
            });
        }

        private static IEnumerable<string> Words(string text)
        {
            return text.Split(new[] { ' ', ',', '.', '/', '-', '(', ')', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The closest word within a third of the word's length (at least one edit); the typed word when none is.</summary>
        private static string Nearest(string typed, IEnumerable<string> words)
        {
            int allowed = Math.Max(1, typed.Length / 3);
            string best = typed;
            int bestDistance = allowed + 1;
            foreach (string word in words)
            {
                if (Math.Abs(word.Length - typed.Length) > allowed)
                {
                    continue;
                }
                int distance = Distance(typed.ToLowerInvariant(), word.ToLowerInvariant());
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = word;
                }
            }
            return best;
        }

        private static int Distance(string a, string b)
        {
            int[] previous = Enumerable.Range(0, b.Length + 1).ToArray();
            for (int i = 1; i <= a.Length; i++)
            {
                int[] current = new int[b.Length + 1];
                current[0] = i;
                for (int j = 1; j <= b.Length; j++)
                {
                    int cost = a[i - 1] == b[j - 1] ? 0 : 1;
                    current[j] = Math.Min(Math.Min(current[j - 1] + 1, previous[j] + 1), previous[j - 1] + cost);
                }
                previous = current;
            }
            return previous[b.Length];
        }
    }
}
