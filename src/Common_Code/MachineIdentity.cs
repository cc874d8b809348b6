using System;
using System.Collections.Generic;

namespace NORNEREN.Common_Code
{
    public static class MachineIdentity
    {
        // Metric given to an adapter whose Win32_NetworkAdapterConfiguration
        // IPConnectionMetric is missing or unreadable, so that it sorts last.
        public const long NoMetric = long.MaxValue;

        // Returns the MAC address with the lowest IP connection metric.
        // Adapters with a blank address are skipped outright, whatever their
        // metric.
        public static string PreferredMac(IEnumerable<Adapter> adapters)
        {
            // An empty result means "no usable address". The same empty string comes back when
            // every adapter is blank or null.
            if (adapters == null) return "";

            string best = "";
            long bestMetric = 0;

            foreach (Adapter adapter in adapters)
            {
                // HasValue treats all-zero addresses such as "00:00:00:00:00:00" as blank, so they
                // are never chosen, even when their metric is lowest.
                if (adapter == null || !HasValue(adapter.Mac)) continue;

                // The first adapter with a usable address is taken whatever its metric, because
                // bestMetric starts at 0. After that only a strictly lower metric replaces it, so
                // on a tie the earlier adapter wins.
                if (best.Length == 0 || adapter.Metric < bestMetric)
                {
                    best = adapter.Mac.Trim();
                    bestMetric = adapter.Metric;
                }
            }
            return best;
        }

        // Returns the first value in the enumeration that is not blank.
        // Synthetic zero-only serial numbers do not count as an ID.
        public static string FirstWithAValue(IEnumerable<string> values)
        {
            if (values == null) return "";

            foreach (string value in values)
            {
                if (HasValue(value)) return value.Trim();
            }
            return "";
        }

        // Converts a raw IPConnectionMetric reading into a sortable number.
        // Null and anything that cannot be converted come back as NoMetric.
        public static long MetricOrLast(object raw)
        {
            // Sorting missing metrics as long.MaxValue puts such adapters behind any adapter that
            // reports a metric.
            if (raw == null) return NoMetric;

            try
            {
                // Convert.ToInt64 throws on text that is not a number and on values outside the
                // long range. Both fall through to NoMetric.
                return Convert.ToInt64(raw);
            }
            catch
            {
                return NoMetric;
            }
        }

        private static bool HasValue(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return false;

            // Values made only of zeros, colons, dashes and spaces
            // ("00000000", "00:00:00:00...") identify nothing.
            foreach (char c in value)
            {
                switch (c)
                {
                    case '0':
                    case ':':
                    case '-':
                    case ' ':
                        continue;
                    default:
                        return true;
                }
            }
            // Only whitespace-free filler characters reach this point, so the value holds no real
            // identifier.
            return false;
        }

        public sealed class Adapter
        {
            public Adapter(string mac, long metric)
            {
                Mac = mac;
                Metric = metric;
            }

            public string Mac { get; private set; }
            public long Metric { get; private set; }
        }
    }
}
