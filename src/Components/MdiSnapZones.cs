/*
 * Lets MDI documents snap into halves, quarters or the whole window area when their title bar is
 * dragged to an edge of that area. It also draws a draggable seam between two documents snapped
 * side by side. AttachToAll attaches each document as it becomes active, and wires the menu strip
 * so that a maximised document can be dragged loose. During a title-bar drag, OnMove outlines the
 * zone under the pointer; OnResizeEnd applies that zone and records it in snapped, which
 * UpdateDivider reads to place the seam. The preview, the seam, the drag flags and the records are
 * static and shared by every attached document.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.Properties;

namespace NORNEREN.Components
{
    public static class MdiSnapZones
    {
        /// <summary>
        /// Width in pixels of the band along each edge of the window area that starts a snap.
        /// </summary>
        private const int EdgeMargin = 26;
        /// <summary>
        /// Within the top and bottom bands, this many pixels from the left or right end select a
        /// quarter zone instead.
        /// </summary>
        private const int CornerMargin = 90;
        /// <summary>
        /// Width of the preview's visible ring and of the bands the chevrons fill.
        /// </summary>
        private const int OutlineThickness = 10;
        private const int ChevronSpacing = 14;
        private const int ChevronLength = 7;
        private const float ChevronWeight = 2.4f;
        /// <summary>
        /// Narrowest zone left after cutting at a neighbour, and the default narrowest document
        /// width during a seam drag.
        /// </summary>
        private const int MinimumZoneSize = 120;

        /// <summary>
        /// The single preview panel, created on first use and reused for every drag.
        /// </summary>
        private static Panel preview;
        /// <summary>
        /// Whether the preview shows a zone the document's MinimumSize does not fit; the painter
        /// reads it to pick the ink.
        /// </summary>
        private static bool previewBlocked;

        /// <summary>
        /// Preview colours for a zone that is too small for the document.
        /// </summary>
        private static readonly global::System.Drawing.Color BlockedFill = global::System.Drawing.Color.FromArgb(250, 178, 25);
        private static readonly global::System.Drawing.Color BlockedInk = global::System.Drawing.Color.FromArgb(122, 82, 0);

        private const int DividerThickness = 6;

        /// <summary>
        /// The seam panel; dividerLeft and dividerRight are the two documents it sits between, and
        /// draggingDivider runs from a left press on it to the release.
        /// </summary>
        private static Panel divider;
        private static Form dividerLeft;
        private static Form dividerRight;
        private static bool draggingDivider;

        /// <summary>
        /// Both Win32 imports are used only by RestoreAndDrag.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ReleaseCapture();

        [global::System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int message, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Win32 non-client left-button-down message and the caption hit-test code; sent together
        /// they start a title-bar move.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int HTCAPTION = 0x0002;

        /// <summary>
        /// Press point on the menu strip in its client coordinates, and whether that press may
        /// still pull a maximised document loose.
        /// </summary>
        private static Point restoreDragOrigin;
        private static bool restoreDragArmed;

        /// <summary>
        /// The document being dragged by its title bar, from its ResizeBegin to its ResizeEnd. Only
        /// its moves show the preview; scrolling the window area also moves documents under a held
        /// button, and no ResizeEnd follows that to hide the preview again.
        /// </summary>
        private static Form dragging;

        /// <summary>
        /// Documents already hooked, so repeated activation does not subscribe twice.
        /// </summary>
        private static readonly global::System.Collections.Generic.HashSet<Form> attached = new global::System.Collections.Generic.HashSet<Form>();
        /// <summary>
        /// The zone each document last snapped into. Fill is never stored, and a drop outside every
        /// zone removes the entry.
        /// </summary>
        private static readonly global::System.Collections.Generic.Dictionary<Form, SnapZone> snapped = new global::System.Collections.Generic.Dictionary<Form, SnapZone>();
        /// <summary>
        /// The last window area given SizeChanged and LocationChanged handlers.
        /// </summary>
        private static Control watchedArea;

        /// <summary>
        /// A panel that paints double-buffered, so resizing it does not flicker.
        /// </summary>
        private class BufferedPanel : Panel
        {
            public BufferedPanel()
            {
                DoubleBuffered = true;
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }
        }

        /// <summary>
        /// None means no snap and Fill maximises the document; the other zones become halves and
        /// quarters in RectangleFor.
        /// </summary>
        private enum SnapZone
        {
            None,
            Fill,
            LeftHalf,
            RightHalf,
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight
        }

        /// <summary>
        /// A null parent attaches nothing.
        /// </summary>
        public static void AttachToAll(Form mdiParent)
        {
            if (mdiParent == null)
            {
                return;
            }

            // MdiChildActivate fires on every activation, so Attach is reached repeatedly and
            // relies on its own duplicate check.
            mdiParent.MdiChildActivate += delegate
            {
                Form active = mdiParent.ActiveMdiChild;
                if (active != null)
                {
                    Attach(active);
                }
            };

            AttachRestoreDrag(mdiParent);
        }

        /// <summary>
        /// Pulls a maximised document under the cursor as soon as dragging starts on the menu strip.
        /// </summary>
        private static void AttachRestoreDrag(Form mdiParent)
        {
            // Only a direct MenuStrip child of the main form is found; without one no restore drag
            // is wired.
            MenuStrip menu = FindMenuStrip(mdiParent);
            if (menu == null)
            {
                return;
            }

            menu.MouseDown += delegate(object s, MouseEventArgs e)
            {
                restoreDragArmed = e.Button == MouseButtons.Left
                    && mdiParent.ActiveMdiChild != null
                    && mdiParent.ActiveMdiChild.WindowState == FormWindowState.Maximized;
                restoreDragOrigin = e.Location;
            };
            menu.MouseUp += delegate { restoreDragArmed = false; };
            menu.MouseMove += delegate(object s, MouseEventArgs e)
            {
                try
                {
                    if (!restoreDragArmed || e.Button != MouseButtons.Left)
                    {
                        return;
                    }

                    // SystemInformation.DragSize is the system drag threshold: the pointer must
                    // leave that box around the press point on either axis, so a plain click on
                    // the menu strip does not restore the document.
                    Size travel = SystemInformation.DragSize;
                    if (Math.Abs(e.X - restoreDragOrigin.X) < travel.Width
                        && Math.Abs(e.Y - restoreDragOrigin.Y) < travel.Height)
                    {
                        return;
                    }

                    // Disarmed first so a later move during the same press does not restore again.
                    restoreDragArmed = false;
                    RestoreAndDrag(mdiParent.ActiveMdiChild);
                }
                catch
                {
                    // Any failure just disarms until the next press.
                    restoreDragArmed = false;
                }
            };
        }

        /// <summary>
        /// The divider must follow the window area as it is resized or moved.
        /// </summary>
        private static void WatchArea(Control mdiClient)
        {
            // Subscribing once per area avoids stacked handlers; only the most recently watched
            // area is remembered.
            if (mdiClient == null || watchedArea == mdiClient)
            {
                return;
            }

            watchedArea = mdiClient;
            mdiClient.SizeChanged += delegate { UpdateDivider(mdiClient); };
            mdiClient.LocationChanged += delegate { UpdateDivider(mdiClient); };
        }

        private static MenuStrip FindMenuStrip(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                MenuStrip menu = child as MenuStrip;
                if (menu != null)
                {
                    return menu;
                }
            }

            return null;
        }

        private static void RestoreAndDrag(Form child)
        {
            // Only a live, maximised document is pulled loose.
            if (child == null || child.IsDisposed || child.WindowState != FormWindowState.Maximized)
            {
                return;
            }

            Control area = child.Parent;
            if (area == null)
            {
                return;
            }

            child.WindowState = FormWindowState.Normal;
            // A restored document no longer occupies a zone.
            snapped.Remove(child);

            // The document is centred on the pointer and kept inside the area: with the pointer at
            // 700, a 400-wide document in a 1000-wide area gets left 500; at 900 it would be 700
            // and is clamped to 600.
            Point pointer = area.PointToClient(Control.MousePosition);
            int left = pointer.X - child.Width / 2;
            if (left < 0)
            {
                left = 0;
            }

            int maximumLeft = Math.Max(0, area.ClientSize.Width - child.Width);
            if (left > maximumLeft)
            {
                left = maximumLeft;
            }

            child.Location = new Point(left, 0);
            child.Activate();

            // Hand the captured left button straight to the document's own title bar.
            ReleaseCapture();
            // ReleaseCapture frees the capture the menu strip took on the press; the caption
            // message then starts the system move loop for the document, which raises its
            // ResizeBegin, so this drag also gets the snap preview.
            SendMessage(child.Handle, WM_NCLBUTTONDOWN, (IntPtr)HTCAPTION, IntPtr.Zero);
        }

        public static void Attach(Form form)
        {
            // Each document is hooked once, and its entry is removed when it closes.
            if (form == null || attached.Contains(form))
            {
                return;
            }

            attached.Add(form);
            form.Move += OnMove;
            // ResizeBegin opens a title-bar or border drag, and OnResizeEnd closes it.
            form.ResizeBegin += delegate { dragging = form; };
            form.ResizeEnd += OnResizeEnd;
            form.Resize += delegate
            {
                // The divider resizes the window itself, and must survive doing so.
                if (draggingDivider)
                {
                    return;
                }

                // Resizing a snapped document by its border, or from code, moves the seam with it.
                UpdateDivider(form.Parent);
            };
            // A document's parent is the window area, whose resizing and moving also shift the
            // seam.
            WatchArea(form.Parent);
            form.FormClosed += delegate(object s, FormClosedEventArgs e)
            {
                attached.Remove(form);
                snapped.Remove(form);
                // The preview is hidden whichever document closes; the seam only when the closing
                // document is one of its two sides.
                HidePreview();
                if (divider != null && (dividerLeft == form || dividerRight == form))
                {
                    HideDivider();
                }
            };
        }

        private static void OnMove(object sender, EventArgs e)
        {
            try
            {
                // Moves that come without a held left button are programmatic, such as a snap or a
                // divider drag, and moves outside a title-bar drag come from scrolling the window
                // area, so no preview is shown for them.
                if (Control.MouseButtons != MouseButtons.Left || sender != dragging)
                {
                    HidePreview();
                    return;
                }

                Form moving = sender as Form;
                // Maximised or minimised documents show no preview.
                if (moving == null || moving.WindowState != FormWindowState.Normal)
                {
                    HidePreview();
                    return;
                }

                Control mdiClient = moving.Parent;
                if (mdiClient == null)
                {
                    HidePreview();
                    return;
                }

                SnapZone zone = ZoneUnderPointer(mdiClient);
                if (zone == SnapZone.None)
                {
                    HidePreview();
                    return;
                }

                // The preview turns to the blocked colours when the document's minimum size does
                // not fit the zone.
                Rectangle target = AvailableRectangleFor(zone, mdiClient, moving);
                ShowPreview(mdiClient, target, !Fits(moving, target));
            }
            catch
            {
                HidePreview();
            }
        }

        private static void OnResizeEnd(object sender, EventArgs e)
        {
            // Cleared before anything can fail, so later scroll moves no longer count as a drag.
            dragging = null;
            try
            {
                Form resized = sender as Form;
                // ResizeEnd follows border resizes as well as moves, so a border drag released
                // with the pointer in a zone snaps the same way.
                if (resized == null || resized.WindowState != FormWindowState.Normal || resized.Parent == null)
                {
                    HidePreview();
                    return;
                }

                Control mdiClient = resized.Parent;
                SnapZone zone = ZoneUnderPointer(mdiClient);
                // The preview is hidden on every path before the snap is applied.
                HidePreview();
                if (zone == SnapZone.None)
                {
                    // Dropped outside any zone: the document loses its zone record, which can also
                    // remove the seam.
                    snapped.Remove(resized);
                    UpdateDivider(mdiClient);
                    return;
                }

                Rectangle target = AvailableRectangleFor(zone, mdiClient, resized);
                // A zone smaller than MinimumSize leaves the document where it was dropped and
                // keeps its earlier zone record.
                if (!Fits(resized, target))
                {
                    return;
                }

                if (zone == SnapZone.Fill)
                {
                    snapped.Remove(resized);
                    // Fill maximises instead of setting bounds, so it is never recorded in
                    // snapped.
                    resized.WindowState = FormWindowState.Maximized;
                    UpdateDivider(mdiClient);
                    return;
                }

                // The bounds come from AvailableRectangleFor, so a document beside another may end
                // up narrower or wider than half the area.
                resized.Bounds = target;
                snapped[resized] = zone;
                UpdateDivider(mdiClient);
            }
            catch
            {
                HidePreview();
            }
        }

        private static SnapZone ZoneUnderPointer(Control mdiClient)
        {
            Point point = mdiClient.PointToClient(Control.MousePosition);
            Size size = mdiClient.ClientSize;
            // An area with no width or height has no zones.
            if (size.Width <= 0 || size.Height <= 0)
            {
                return SnapZone.None;
            }

            // For a 1000x600 area: (50,10) lies in the top band within the left 90 px and gives
            // TopLeft, (500,10) gives Fill, (10,300) LeftHalf, and (500,590) lies in the bottom
            // band away from both ends and gives None.
            bool top = point.Y <= EdgeMargin;
            bool bottom = point.Y >= size.Height - EdgeMargin;
            bool left = point.X <= EdgeMargin;
            bool right = point.X >= size.Width - EdgeMargin;
            // nearTopCorner is true in the left 90 px and nearBottomCorner in the right 90 px, on
            // the top band and the bottom band alike.
            bool nearTopCorner = point.X <= CornerMargin;
            bool nearBottomCorner = point.X >= size.Width - CornerMargin;

            if (top)
            {
                if (nearTopCorner)
                {
                    return SnapZone.TopLeft;
                }

                if (nearBottomCorner)
                {
                    return SnapZone.TopRight;
                }

                return SnapZone.Fill;
            }

            if (bottom)
            {
                if (nearTopCorner)
                {
                    return SnapZone.BottomLeft;
                }

                if (nearBottomCorner)
                {
                    return SnapZone.BottomRight;
                }

                // The middle of the bottom band is not a zone.
                return SnapZone.None;
            }

            // The corners are checked first: they carry the quarter-size zones.
            if (left)
            {
                return SnapZone.LeftHalf;
            }

            if (right)
            {
                return SnapZone.RightHalf;
            }

            return SnapZone.None;
        }

        /// <summary>
        /// The zone stops at a neighbouring document beside it, unless that would leave less
        /// than the minimum zone size; then the whole zone is used.
        /// </summary>
        private static Rectangle AvailableRectangleFor(SnapZone zone, Control mdiClient, Form moving)
        {
            // The limits are searched across the whole area width, not only the half, so a zone
            // can stretch to a neighbour past the middle.
            Rectangle full = RectangleFor(zone, mdiClient.ClientSize);
            if (zone == SnapZone.Fill)
            {
                return full;
            }

            Size area = mdiClient.ClientSize;
            if (IsLeftZone(zone))
            {
                // For a 1000-wide area and LeftHalf (0..500): a neighbour whose Left is 400 gives
                // a 400-wide zone and one at 700 gives 700 wide. One at 100 is ignored, being
                // within 120 of the zone's left edge, and with no neighbour the limit stays at
                // 1000 and the full half is returned.
                int rightLimit = area.Width;
                foreach (Form neighbour in NeighboursOf(mdiClient, moving, full))
                {
                    // Each qualifying neighbour further left than the current limit lowers it, so
                    // the nearest one wins.
                    if (neighbour.Left > full.Left + MinimumZoneSize && neighbour.Left < rightLimit)
                    {
                        rightLimit = neighbour.Left;
                    }
                }

                return rightLimit < area.Width && rightLimit - full.Left >= MinimumZoneSize
                    ? new Rectangle(full.Left, full.Top, rightLimit - full.Left, full.Height)
                    : full;
            }

            // Right zones mirror this with the largest neighbour Right below the width minus 120;
            // a Right of 300 in a 1000-wide area gives a zone from 300 to 1000.
            int leftLimit = 0;
            foreach (Form neighbour in NeighboursOf(mdiClient, moving, full))
            {
                if (neighbour.Right < area.Width - MinimumZoneSize && neighbour.Right > leftLimit)
                {
                    leftLimit = neighbour.Right;
                }
            }

            return leftLimit > 0 && area.Width - leftLimit >= MinimumZoneSize
                ? new Rectangle(leftLimit, full.Top, area.Width - leftLimit, full.Height)
                : full;
        }

        private static global::System.Collections.Generic.IEnumerable<Form> NeighboursOf(Control mdiClient, Form moving, Rectangle zone)
        {
            // Documents are found through the main form's MdiChildren; an area without a Form
            // parent yields none.
            Form main = mdiClient.Parent as Form;
            if (main == null)
            {
                yield break;
            }

            foreach (Form candidate in main.MdiChildren)
            {
                if (candidate == moving || candidate.IsDisposed || !candidate.Visible)
                {
                    continue;
                }

                if (candidate.WindowState != FormWindowState.Normal)
                {
                    continue;
                }

                // Only documents that overlap the zone vertically count; edges that merely touch
                // do not.
                if (candidate.Bottom <= zone.Top || candidate.Top >= zone.Bottom)
                {
                    continue;
                }

                yield return candidate;
            }
        }

        private static bool IsLeftZone(SnapZone zone)
        {
            return zone == SnapZone.LeftHalf || zone == SnapZone.TopLeft || zone == SnapZone.BottomLeft;
        }

        /// <summary>
        /// The document that snapped into the zone facing this one.
        /// </summary>
        private static Form FacingWindow(SnapZone zone, Form moving)
        {
            // Each half or quarter faces its mirror across the vertical midline; None and Fill
            // have no facing zone.
            SnapZone facing;
            switch (zone)
            {
                case SnapZone.LeftHalf: facing = SnapZone.RightHalf; break;
                case SnapZone.RightHalf: facing = SnapZone.LeftHalf; break;
                case SnapZone.TopLeft: facing = SnapZone.TopRight; break;
                case SnapZone.TopRight: facing = SnapZone.TopLeft; break;
                case SnapZone.BottomLeft: facing = SnapZone.BottomRight; break;
                case SnapZone.BottomRight: facing = SnapZone.BottomLeft; break;
                default: return null;
            }

            // When several documents share the facing zone, the first live, visible, normal one
            // the dictionary enumerates is returned.
            foreach (global::System.Collections.Generic.KeyValuePair<Form, SnapZone> record in snapped)
            {
                if (record.Value == facing && record.Key != moving)
                {
                    Form window = record.Key;
                    if (!window.IsDisposed && window.Visible && window.WindowState == FormWindowState.Normal)
                    {
                        return window;
                    }
                }
            }

            return null;
        }

        private static Rectangle RectangleFor(SnapZone zone, Size area)
        {
            // Odd sizes give the extra pixel to the right and bottom zones: a 1001x601 area splits
            // into 500 and 501 wide and into 300 and 301 high.
            int halfWidth = area.Width / 2;
            int halfHeight = area.Height / 2;
            int rightWidth = area.Width - halfWidth;
            int bottomHeight = area.Height - halfHeight;

            switch (zone)
            {
                case SnapZone.LeftHalf:
                    return new Rectangle(0, 0, halfWidth, area.Height);
                case SnapZone.RightHalf:
                    return new Rectangle(halfWidth, 0, rightWidth, area.Height);
                case SnapZone.TopLeft:
                    return new Rectangle(0, 0, halfWidth, halfHeight);
                case SnapZone.TopRight:
                    return new Rectangle(halfWidth, 0, rightWidth, halfHeight);
                case SnapZone.BottomLeft:
                    return new Rectangle(0, halfHeight, halfWidth, bottomHeight);
                case SnapZone.BottomRight:
                    return new Rectangle(halfWidth, halfHeight, rightWidth, bottomHeight);
                // Fill and None both give the whole area.
                default:
                    return new Rectangle(Point.Empty, area);
            }
        }

        private static bool Fits(Form form, Rectangle target)
        {
            // A document without a MinimumSize fits anywhere; otherwise both the width and the
            // height must reach it.
            Size minimum = form.MinimumSize;
            if (minimum.IsEmpty)
            {
                return true;
            }

            return target.Width >= minimum.Width && target.Height >= minimum.Height;
        }

        private static void ShowPreview(Control mdiClient, Rectangle target, bool blocked)
        {
            // The preview is a child of the area's parent, offset by the area's position, so it
            // draws over the documents rather than among them.
            Control host = mdiClient.Parent;
            if (host == null)
            {
                return;
            }

            // Zones of 20 px or less in either direction are not outlined; this returns without
            // touching an existing preview.
            if (target.Width <= 20 || target.Height <= 20)
            {
                return;
            }

            Rectangle bounds = new Rectangle(mdiClient.Left + target.Left, mdiClient.Top + target.Top, target.Width, target.Height);
            if (preview == null)
            {
                preview = new BufferedPanel();
                preview.Enabled = false;
                preview.Paint += OnPreviewPaint;
            }

            // Moved to the other host if the documents belong to another main form, since the
            // panel is shared.
            if (preview.Parent != host)
            {
                if (preview.Parent != null)
                {
                    preview.Parent.Controls.Remove(preview);
                }

                host.Controls.Add(preview);
            }

            Color wanted = blocked ? BlockedFill : ModernTheme.ShellAccent;
            // Colour and state are reassigned only when they change, so an ordinary move does not
            // repaint the whole panel.
            if (preview.BackColor != wanted || previewBlocked != blocked)
            {
                previewBlocked = blocked;
                preview.BackColor = wanted;
                preview.Invalidate();
            }

            // Only re-clip when the destination actually changed — setting the region repaints
            // the whole preview and made the previous one visibly vanish before the next appeared.
            if (preview.Bounds != bounds || preview.Region == null)
            {
                preview.Bounds = bounds;
                // The mask keeps only a ring OutlineThickness wide: for a 500x600 preview it is
                // the whole rectangle minus (10,10,480,580), so the documents stay visible inside.
                Region mask = new Region(new Rectangle(0, 0, bounds.Width, bounds.Height));
                mask.Exclude(new Rectangle(OutlineThickness, OutlineThickness, bounds.Width - OutlineThickness * 2, bounds.Height - OutlineThickness * 2));
                preview.Region = mask;
                preview.Invalidate();
            }

            if (!preview.Visible)
            {
                preview.Visible = true;
            }

            preview.BringToFront();
        }

        private static void HidePreview()
        {
            if (preview != null)
            {
                preview.Visible = false;
            }
        }

        /// <summary>
        /// A visible, draggable seam between two documents snapped into facing zones.
        /// </summary>
        private static void UpdateDivider(Control mdiClient)
        {
            try
            {
                // The seam sits on the area's parent, like the preview.
                Control host = mdiClient == null ? null : mdiClient.Parent;
                if (host == null)
                {
                    HideDivider();
                    return;
                }

                Form left = null;
                Form right = null;
                // The first snapped left-side document with a live facing partner gives the pair;
                // any further pairs get no seam.
                foreach (global::System.Collections.Generic.KeyValuePair<Form, SnapZone> record in snapped)
                {
                    if (!IsLeftZone(record.Value))
                    {
                        continue;
                    }

                    Form facing = FacingWindow(record.Value, record.Key);
                    if (facing == null || record.Key.IsDisposed || record.Key.WindowState != FormWindowState.Normal)
                    {
                        continue;
                    }

                    left = record.Key;
                    right = facing;
                    break;
                }

                if (left == null || right == null)
                {
                    HideDivider();
                    return;
                }

                // The seam spans only the rows both documents share, and is hidden when that is
                // under 40 px; TopLeft and TopRight in a 600-high area share 0..300.
                int top = Math.Max(left.Top, right.Top);
                int bottom = Math.Min(left.Bottom, right.Bottom);
                if (bottom - top < 40)
                {
                    HideDivider();
                    return;
                }

                // Recorded so that a seam drag knows which two documents to resize, and so that
                // closing either one hides the seam.
                dividerLeft = left;
                dividerRight = right;

                if (divider == null)
                {
                    divider = new Panel();
                    divider.Cursor = Cursors.SizeWE;
                    divider.MouseDown += OnDividerMouseDown;
                    divider.MouseMove += OnDividerMouseMove;
                    divider.MouseUp += OnDividerMouseUp;
                }

                if (divider.Parent != host)
                {
                    if (divider.Parent != null)
                    {
                        divider.Parent.Controls.Remove(divider);
                    }

                    host.Controls.Add(divider);
                }

                divider.BackColor = ModernTheme.ShellAccent;

                // Centred between the left document's right edge and the right document's left
                // edge: with both at 500 the 6-px seam spans 497..503 in area coordinates, shifted
                // by the area's position on the host.
                int seam = (left.Right + right.Left) / 2;
                divider.Bounds = new Rectangle(mdiClient.Left + seam - DividerThickness / 2, mdiClient.Top + top, DividerThickness, bottom - top);
                divider.Visible = true;
                divider.BringToFront();
            }
            catch
            {
                HideDivider();
            }
        }

        private static void HideDivider()
        {
            if (divider != null)
            {
                divider.Visible = false;
            }

            dividerLeft = null;
            dividerRight = null;
        }

        private static void OnDividerMouseDown(object sender, MouseEventArgs e)
        {
            // Only a left press starts a seam drag; any other press ends one.
            draggingDivider = e.Button == MouseButtons.Left;
        }

        private static void OnDividerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (!draggingDivider || dividerLeft == null || dividerRight == null)
                {
                    return;
                }

                if (dividerLeft.IsDisposed || dividerRight.IsDisposed)
                {
                    HideDivider();
                    return;
                }

                Control mdiClient = dividerLeft.Parent;
                if (mdiClient == null)
                {
                    return;
                }

                // Taken from the screen position rather than the event, because the event's
                // coordinates are relative to the seam panel, which moves with every step.
                int pointer = mdiClient.PointToClient(Control.MousePosition).X;
                // Each side keeps at least its MinimumSize width, or 120 px if it has none.
                int minimumLeft = dividerLeft.MinimumSize.Width > 0 ? dividerLeft.MinimumSize.Width : MinimumZoneSize;
                int minimumRight = dividerRight.MinimumSize.Width > 0 ? dividerRight.MinimumSize.Width : MinimumZoneSize;

                int minimumSeam = dividerLeft.Left + minimumLeft;
                int maximumSeam = dividerRight.Right - minimumRight;
                // When the two documents cannot both keep their minimum widths, the seam stays
                // where it is.
                if (minimumSeam > maximumSeam)
                {
                    return;
                }

                if (pointer < minimumSeam)
                {
                    pointer = minimumSeam;
                }

                if (pointer > maximumSeam)
                {
                    pointer = maximumSeam;
                }

                // The right edge is read before the right document moves, so that edge stays
                // fixed: left 0..500, right 500..1000 and a pointer at 620 give widths 620 and
                // 380.
                int rightEdge = dividerRight.Right;
                // These resizes raise Resize, which skips UpdateDivider while the seam is dragged;
                // the call below repositions the seam once.
                dividerLeft.Width = pointer - dividerLeft.Left;
                dividerRight.Left = pointer;
                dividerRight.Width = rightEdge - pointer;

                UpdateDivider(mdiClient);
            }
            catch
            {
                // Any failure ends the drag.
                draggingDivider = false;
            }
        }

        private static void OnDividerMouseUp(object sender, MouseEventArgs e)
        {
            draggingDivider = false;
        }

        private static void OnPreviewPaint(object sender, PaintEventArgs e)
        {
            try
            {
                Panel panel = sender as Panel;
                if (panel == null || panel.Width <= 0 || panel.Height <= 0)
                {
                    return;
                }

                // Only chevrons are painted; the region limits what shows to the outline ring.
                e.Graphics.SmoothingMode = global::System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                Color ink = previewBlocked ? BlockedInk : ModernTheme.ShellAccentDark;
                using (Pen pen = new Pen(ink, ChevronWeight))
                {
                    pen.StartCap = global::System.Drawing.Drawing2D.LineCap.Round;
                    pen.EndCap = global::System.Drawing.Drawing2D.LineCap.Round;
                    pen.LineJoin = global::System.Drawing.Drawing2D.LineJoin.Round;

                    int inset = OutlineThickness;
                    int along = ChevronLength;
                    int middle = inset / 2;

                    // Every 14 px, the top and bottom bands get chevrons pointing right and the
                    // left and right bands get chevrons pointing down, each 7 px deep across the
                    // 10 px band.
                    for (int x = 0; x < panel.Width; x += ChevronSpacing)
                    {
                        DrawChevron(e.Graphics, pen, new Point(x, 0), new Point(x + along, middle), new Point(x, inset));
                        int bottom = panel.Height - inset;
                        DrawChevron(e.Graphics, pen, new Point(x, bottom), new Point(x + along, bottom + middle), new Point(x, bottom + inset));
                    }

                    for (int y = 0; y < panel.Height; y += ChevronSpacing)
                    {
                        DrawChevron(e.Graphics, pen, new Point(0, y), new Point(middle, y + along), new Point(inset, y));
                        int right = panel.Width - inset;
                        DrawChevron(e.Graphics, pen, new Point(right, y), new Point(right + middle, y + along), new Point(right + inset, y));
                    }
                }
            }
            catch
            {
            }
        }

        private static void DrawChevron(global::System.Drawing.Graphics graphics, Pen pen, Point from, Point apex, Point to)
        {
            graphics.DrawLines(pen, new[] { from, apex, to });
        }
    }
}
