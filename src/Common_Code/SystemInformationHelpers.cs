/*
 * Collects identifiers for the host machine: its public IP from a web lookup, a processor ID, a
 * disk serial number and a MAC address. The WMI readers ReadStrings and ReadAdapters gather raw
 * values into lists and leave the choice to MachineIdentity. For processor and disk that choice is
 * the first usable value, and for the MAC it is the lowest connection metric. Each public method
 * returns an empty string when nothing usable is found.
 */
using System;
using System.Collections.Generic;
using System.Net; 
using System.Management; 
using System.Windows.Forms; 

namespace NORNEREN.Common_Code
{
    public class SystemInformationHelpers
    {
        public static string getExternalIP()
        {
            try
            {
                // Keeps the response text after its first colon, drops the one character following
                // that colon, and cuts at the next '<'. Any failure in the request or the split
                // lands in the catch and returns "".
                string externalIP = (new WebClient()).DownloadString("http://checkip.dyndns.org"); return externalIP.Split(':')[1].Substring(1).Split('<')[0];
            }
            catch { return ""; }
        }

        public static string GetProcessorID()
        {
            // With several processors, the first non-blank ID in WMI enumeration order is the one
            // returned.
            return MachineIdentity.FirstWithAValue(ReadStrings(
                "SELECT ProcessorID FROM Win32_Processor", "ProcessorID"));
        }

        public static string GetHDDID()
        {
            // Serials that are blank or made only of zeros and separators are skipped by
            // FirstWithAValue, so a later disk's serial can be returned instead.
            return MachineIdentity.FirstWithAValue(ReadStrings(
                "SELECT SerialNumber FROM Win32_PhysicalMedia", "SerialNumber"));
        }

        // Returns the MAC of whichever enabled adapter reports the lowest
        // IPConnectionMetric, using MachineIdentity.PreferredMac.
        public static string GetMACAddress()
        {
            return MachineIdentity.PreferredMac(ReadAdapters());
        }

        private static List<string> ReadStrings(string query, string property)
        {
            List<string> values = new List<string>();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                using (ManagementObjectCollection queryCollection = searcher.Get())
                {
                    foreach (ManagementObject mo in queryCollection)
                    {
                        try
                        {
                            // Convert.ToString turns a null property into "", and FirstWithAValue
                            // then skips that value.
                            values.Add(Convert.ToString(mo[property]));
                        }
                        catch { /* WMI property went missing - skip it */ }
                        finally { try { mo.Dispose(); } catch { } }
                    }
                }
            }
            catch { /* WMI unavailable - caller gets whatever was read so far */ }
            return values;
        }

        private static List<MachineIdentity.Adapter> ReadAdapters()
        {
            List<MachineIdentity.Adapter> adapters = new List<MachineIdentity.Adapter>();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                    "SELECT MACAddress, IPConnectionMetric " +
                    "FROM Win32_NetworkAdapterConfiguration " +
                    "WHERE IPEnabled = true"))
                using (ManagementObjectCollection queryCollection = searcher.Get())
                {
                    foreach (ManagementObject mo in queryCollection)
                    {
                        try
                        {
                            // A missing or non-numeric metric becomes long.MaxValue through
                            // MetricOrLast. That adapter is then chosen only if no other adapter
                            // has a usable MAC. Ties keep the earlier adapter because PreferredMac
                            // compares with a strict <.
                            adapters.Add(new MachineIdentity.Adapter(
                                Convert.ToString(mo["MACAddress"]),
                                MachineIdentity.MetricOrLast(mo["IPConnectionMetric"])));
                        }
                        catch { /* WMI property went missing - skip it */ }
                        finally { try { mo.Dispose(); } catch { } }
                    }
                }
            }
            catch { /* WMI unavailable - caller gets whatever was read so far */ }
            return adapters;
        }
    } 
}
