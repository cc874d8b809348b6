using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace NORNEREN.Common_Code
{
    /// <summary>
    ///     The walkthrough's own screenshots. They are stored in the database rather than on disk,
    ///     with copies shipped inside the application as a fallback.
    ///
    ///     The `tblAttachments` columns are used like this:
    ///       `Attachment_Filename`    the slot name, for the record
    ///       `Attachment_File`        the image itself
    ///       `Attachment_Type`        the slot key, which is what we actually look up by
    ///       `Attachment_Reference`   the shared walkthrough reference
    /// </summary>
    public static class WalkthroughCaptures
    {
        /// <summary>The shared registration for every walkthrough image.</summary>
        public const string Reference = "DH-WALKTHROUGH";

        /// <summary>
        ///     The width a capture is stored at. A capture wider than this is scaled DOWN when it's
        ///     saved.
        /// </summary>
        private const int DrawnWidth = 760;

        /// <summary>
        /// Returns a data URI for the slot's picture, preferring the database capture over the
        /// shipped copy, or null when neither exists. Callers can embed the result directly, so
        /// null means "show the placeholder".
        /// </summary>
        public static string DataUri(string slot)
        {
            // Load is tried first so an own capture always hides the shipped copy of the same
            // slot.
            byte[] png = Load(slot) ?? Shipped(slot);
            if (png == null || png.Length == 0)
                return null;

            try
            {
                return "data:image/png;base64," + Convert.ToBase64String(png);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        ///     Slots that DataHub can show a picture for, from EITHER store: the database's own rows
        ///     and the copies shipped with the application.
        /// </summary>
        public static HashSet<string> Filled(
            IEnumerable<string> slots)
        {
            // Case-insensitive so a slot differing only in case from a stored Attachment_Type
            // still counts as filled.
            HashSet<string> have = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (slots == null)
                return have;

            // Blank and duplicate slots are dropped; an empty or all-blank list returns an empty
            // set without touching the database.
            List<string> wanted = slots.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();
            if (wanted.Count == 0)
                return have;

            try
            {
                // One query for every walkthrough row rather than one per slot; the slot filter is
                // applied in memory.
                using (XPCollection<tblAttachments> rows = new XPCollection<tblAttachments>())
                {
                    rows.Criteria = CriteriaOperator.Parse("Attachment_Reference = ?", Reference);
                    rows.Load();
                    foreach (tblAttachments a in rows)
                    {
                        if (a.Attachment_Type != null && wanted.Contains(a.Attachment_Type, StringComparer.OrdinalIgnoreCase))
                            have.Add(a.Attachment_Type);
                    }
                }
            }
            catch
            {
                // A broken lookup must leave the guide exactly as it shipped.
            }

            // And whatever shipped in the application.
            foreach (string slot in wanted)
            {
                // The shipped copy is only probed for slots the database didn't fill, since each
                // probe reads a resource.
                if (!have.Contains(slot) && Shipped(slot) != null)
                    have.Add(slot);
            }
            return have;
        }

        /// <summary>
        ///     `True` when `slot` currently resolves to the copy shipped with DataHub rather than to
        ///     an own capture.
        /// </summary>
        public static bool IsShipped(string slot)
        {
            // Both stores are read, so a slot with an own capture reports false even when a
            // shipped copy also exists.
            return Load(slot) == null && Shipped(slot) != null;
        }

        /// <summary>Manifest resource prefix of the copies shipped inside the application's own assembly.</summary>
        private const string ShippedPrefix = "NORNEREN.Walkthroughs.captures.";

        /// <summary>Reads a copy that was shipped inside the application's own assembly, or returns null.</summary>
        private static byte[] Shipped(string slot)
        {
            if (string.IsNullOrWhiteSpace(slot))
                return null;

            // A '/' in the slot becomes '-', matching how Save names the file; for example
            // "orders/new" reads "...captures.orders-new.png".
            string resource = ShippedPrefix
                + slot.Replace('/', '-') + ".png";
            try
            {
                using (Stream s = System.Reflection.Assembly.GetExecutingAssembly()
                    .GetManifestResourceStream(resource))
                {
                    // GetManifestResourceStream returns null for a missing resource, which is the
                    // normal "nothing shipped" case.
                    if (s == null)
                        return null;

                    using (MemoryStream ms = new MemoryStream())
                    {
                        s.CopyTo(ms);
                        return ms.ToArray();
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>The captured picture for a slot, or null if that slot has never been shot.</summary>
        public static byte[] Load(string slot)
        {
            // Blank slots return null without a database query.
            if (string.IsNullOrWhiteSpace(slot))
                return null;

            try
            {
                tblAttachments row = Row(slot);
                return row == null ? null : row.Attachment_File;
            }
            catch
            {
                // A broken lookup must not break the page - the guide simply shows its placeholder.
                return null;
            }
        }

        /// <summary>
        ///     Stores `png` against `slot`, replacing whatever was there. Returns an error message, or
        ///     `null` when the picture is in the database.
        /// </summary>
        public static string Save(string slot, byte[] png, string caption)
        {
            if (string.IsNullOrWhiteSpace(slot))
                return "There is no slot to put that in.";
            if (png == null || png.Length == 0)
                return "The picture could not be taken.";

            try
            {
                // Narrow returns null for undecodable bytes, and then the original bytes are
                // stored as given.
                byte[] stored = Narrow(png) ?? png;
                tblAttachments row = Row(slot);
                // Only a new row gets the reference and slot key; an existing row keeps them and
                // has its other columns overwritten, so one slot keeps a single row.
                if (row == null)
                {
                    row = new tblAttachments(Session.DefaultSession);
                    row.Attachment_Reference = Reference;
                    row.Attachment_Type = slot;
                }

                row.Attachment_Filename = slot.Replace('/', '-') + ".png";
                row.Attachment_Description = string.IsNullOrWhiteSpace(caption) ? "Walkthrough capture" : caption;
                row.Attachment_File = stored;
                row.Date_Added = DateTime.Now;

                // If User_ID is missing or not numeric, Attached_By is left unset instead of
                // failing the save.
                try { row.Attached_By = Convert.ToInt32(frmShell.User_ID); } catch { /* column default */ }

                row.Save();
                return null;
            }
            catch (Exception ex)
            {
                // Any failure is returned as text rather than thrown, so the caller shows it and
                // nothing is saved.
                return ex.Message;
            }
        }

        /// <summary>Removes the capture for `slot`. Returns an error, or `null` when it's gone (or was never there).</summary>
        public static string Remove(string slot)
        {
            try
            {
                tblAttachments row = Row(slot);
                // With no row, success is reported only when there is also no shipped copy;
                // otherwise the user is told the shipped picture cannot be removed.
                if (row == null)
                    // A shipped copy can't be removed, so say so rather than report success.
                    return Shipped(slot) == null
                        ? null
                        : "That picture shipped with DataHub, so there is nothing here to remove. Use Replace to put your own in its place.";

                row.Delete();
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// First row for this slot under the walkthrough reference, or null. Exceptions propagate;
        /// every caller catches them.
        /// </summary>
        private static tblAttachments Row(string slot)
        {
            XPCollection<tblAttachments> rows = new XPCollection<tblAttachments>(Session.DefaultSession);
            rows.Criteria = CriteriaOperator.Parse(
                "Attachment_Reference = ? AND Attachment_Type = ?", Reference, slot);
            rows.TopReturnedObjects = 1;
            rows.Load();

            foreach (tblAttachments row in rows)
                return row;
            return null;
        }

        /// <summary>
        ///     Returns `png` scaled down to at most `DrawnWidth` px wide, as PNG. Returns `png` itself
        ///     when the picture is already that narrow, or `null` when it can't be decoded - the caller
        ///     then stores what it was given.
        /// </summary>
        private static byte[] Narrow(byte[] png)
        {
            try
            {
                using (MemoryStream inStream = new MemoryStream(png))
                using (Image original = Image.FromStream(inStream))
                {
                    if (original.Width <= DrawnWidth)
                        return png;

                    // Height keeps the aspect ratio; for example 1520x900 becomes 760x450.
                    int height = (int)Math.Round(original.Height * (DrawnWidth / (double)original.Width));
                    // Guards against a very wide, very short image rounding to zero height, which
                    // Bitmap would reject.
                    if (height < 1)
                        return png;

                    using (Bitmap scaled = new Bitmap(DrawnWidth, height))
                    {
                        using (Graphics g = Graphics.FromImage(scaled))
                        {
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            g.DrawImage(original, 0, 0, DrawnWidth, height);
                        }

                        using (MemoryStream outStream = new MemoryStream())
                        {
                            scaled.Save(outStream, ImageFormat.Png);
                            return outStream.ToArray();
                        }
                    }
                }
            }
            catch
            {
                // Unreadable or unknown format - the caller saves the original untouched.
                return null;
            }
        }
    }
}
