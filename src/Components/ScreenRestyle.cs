using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace NORNEREN.Components
{
    /// <summary>
    /// Carries the window restyling out to the smaller screens: plain
    /// WinForms, every colour written in a Designer.
    ///
    /// It is opt-in and it is kept small: <c>Apply</c> gives a screen
    /// <c>ModernTheme</c>'s chrome and themed controls and nothing
    /// else, so a screen never changes unless it asks to. <c>Undo</c> puts
    /// the screen back the way it was.
    /// </summary>
    public static class ScreenRestyle
    {
        /// <summary>
        /// Everything <c>Apply</c> changed on each screen, so <c>Undo</c>
        /// leaves the screen exactly as it found it.
        /// </summary>
        private static readonly Dictionary<Form, List<Saved>> saved =
            new Dictionary<Form, List<Saved>>();

        /// <summary>
        /// True while every open screen is being restyled in turn after the
        /// shell's theme has changed, so a pass never starts another one.
        /// </summary>
        private static bool restyling;

        /// <summary>Column headers on a restyled screen, read from one glance.</summary>
        private static readonly Font HeaderFont = new Font("Segoe UI", 8.5f, FontStyle.Bold);

        /// <summary>
        /// This subscription is made the first time any member of the class is used, so screens
        /// follow theme changes only once something has called into it.
        /// </summary>
        static ScreenRestyle()
        {
            // When the shell's theme changes, every restyled screen follows it.
            ModernTheme.ShellThemeChanged += (a, b) => RestyleEverything();
        }

        /// <summary>
        /// Gives a screen ModernTheme's chrome and themed controls
        /// while leaving its layout alone.
        /// </summary>
        public static void Apply(Form screen)
        {
            // The IsStyled check makes a second Apply do nothing, so the saved list always holds
            // the colours from before the first restyle and never colours this class set itself. A
            // screen is restyled again only through Undo followed by Apply.
            if (screen == null || IsStyled(screen))
                return;

            // Remember walks the whole control tree before anything is recoloured, so every record
            // holds the screen's own colours, fonts and border styles.
            var undo = new List<Saved>();
            Remember(screen, undo);
            // The list is registered before the restyling starts so that Undo, called from the
            // catch below, can find it and put back whatever was changed before the failure.
            saved[screen] = undo;

            try
            {
                // The actual restyling. Held apart from the bookkeeping so a
                // failure anywhere in it gives back whatever it did manage —
                // a screen cannot come out half done.
                ModernTheme.Apply(screen);

                // In high contrast only ModernTheme's chrome is applied and the palette is left
                // out. The screen still counts as styled, and Undo still puts back what was
                // recorded.
                if (!SystemInformation.HighContrast)
                {
                    // Surfaces has to run first. At this point the list holds only the records
                    // made by Remember, and the steps below append appearance records whose
                    // Control is null.
                    Surfaces(undo);
                    Editors(screen, undo);
                    Grids(screen, undo);
                    Lists(screen, undo);
                }
            }
            catch (Exception)
            {
                // Undo also removes the screen from the dictionary, so a failed Apply leaves
                // IsStyled false and a later Apply can try again.
                Undo(screen);
            }
        }

        /// <summary>
        /// Puts a screen back the way it was when it was opened.
        /// </summary>
        public static void Undo(Form screen)
        {
            // A screen that was never styled, or was already undone, has no list, and nothing
            // happens.
            if (screen == null || !saved.TryGetValue(screen, out var list))
                return;

            // The list is walked backwards so the last change is undone first. For the same
            // control, an appearance or handler record is undone before the record made when the
            // tree was first walked.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                try
                {
                    // Each entry is undone on its own, so one that fails does not stop the rest
                    // from being put back.
                    var l = list[i];
                    // Records added through Keep have no Control and carry only a Restore action.
                    // A control that has been disposed since is skipped.
                    if (l.Control != null && !l.Control.IsDisposed)
                    {
                        l.Control.BackColor = l.Back;
                        l.Control.ForeColor = l.Fore;
                        l.Control.Font = l.Font;
                    }
                    // Border style, flat style, grid cell styles, appearances and detaching
                    // handlers are all put back through Restore.
                    if (l.Restore != null)
                        l.Restore();
                }
                catch (Exception)
                {
                }
            }
            // The screen is removed even if some entries failed, so after Undo IsStyled is false.
            saved.Remove(screen);
        }

        /// <summary>True when this screen has been restyled and not yet put back.</summary>
        public static bool IsStyled(Form screen)
        {
            // This is true from the moment Apply registers the screen, which is before the
            // restyling itself has run.
            return screen != null && saved.ContainsKey(screen);
        }

        /// <summary>
        /// How many changes Apply made, so the habit can be checked without
        /// instrumenting the window.
        /// </summary>
        public static int StepsFor(Form screen)
        {
            // The count covers every record, both the per-control ones from Remember and each
            // appearance, option or handler record. An unstyled or null screen gives 0.
            if (screen == null || !saved.TryGetValue(screen, out var list))
                return 0;
            return list.Count;
        }

        /// <summary>
        /// Forgets a screen without undoing it — for one that has closed, so
        /// there is nothing left to undo.
        /// </summary>
        public static void Forget(Form screen)
        {
            // Nothing is restored here. The controls are simply dropped, along with the references
            // the dictionary held to them.
            if (screen != null)
                saved.Remove(screen);
        }

        /// <summary>
        /// Restyles every screen this shell has open, against the palette now
        /// in force.
        /// </summary>
        private static void RestyleEverything()
        {
            // Undo and Apply below can raise ShellThemeChanged again through ModernTheme. This
            // flag stops that from starting a nested pass.
            if (restyling)
                return;

            // The flag is reset in the finally block, so a pass that fails part way does not block
            // every later theme change.
            restyling = true;
            try
            {
                // Snapshotted first, because Undo and Apply change the
                // dictionary while the screens are walked.
                var open = new List<Form>(saved.Keys);
                // The loop walks a copy of the keys, so removing and re-adding screens inside it
                // is allowed.
                foreach (Form screen in open)
                {
                    // A screen that closed without Forget being called is dropped here rather than
                    // restyled.
                    if (screen == null || screen.IsDisposed)
                    {
                        Forget(screen);
                        continue;
                    }
                    // Undo comes first because Apply returns at once for a screen that is still
                    // styled. Undo then Apply also means the new colours are chosen against the
                    // screen's own colours and not the old theme's.
                    Undo(screen);
                    Apply(screen);
                }
            }
            finally
            {
                restyling = false;
            }
        }

        /// <summary>
        /// Pale fields and panels.
        ///
        /// Every control remembered for the screen is recoloured, except
        /// those ModernTheme must not touch and the DevExpress controls,
        /// which paint themselves.
        /// </summary>
        private static void Surfaces(List<Saved> undo)
        {
            // This takes the palette now in force, so a pass started by a theme change recolours
            // against the new palette.
            var palette = CogPalette.Active;

            // Only records from Remember carry a Control. Records added through Keep are passed
            // over by the null check.
            foreach (var record in undo)
            {
                var control = record.Control;
                // DevExpress controls never reach here through Remember. The IsDevExpress test
                // matters for any DevExpress-typed record that could still appear in the list.
                if (control != null && !control.IsDisposed && !ModernTheme.ShouldSkip(control) && !IsDevExpress(control))
                    Recolour(control, record, palette);
            }
        }

        private static bool IsDevExpress(Control control)
        {
            // Namespace is null for a type in the global namespace. The ?. operator and the ==
            // true comparison treat that as not DevExpress.
            return control.GetType().Namespace?.StartsWith("DevExpress") == true;
        }

        /// <summary>
        /// The DevExpress editors, which do not answer to BackColor.
        ///
        /// A BaseEdit paints its own face from its Properties.Appearance, so
        /// setting BackColor on one changes nothing.
        /// </summary>
        private static void Editors(Control control, List<Saved> undo)
        {
            // Remember does not record DevExpress controls, so their appearances are saved here
            // before they are overwritten.
            BaseEdit editor = control as BaseEdit;
            if (editor != null && editor.Properties != null)
            {
                // All four appearances are saved before any of them is changed, so Undo restores
                // colours, gradients, fonts and Use flags together.
                KeepAppearance(undo, editor.Properties.Appearance);
                KeepAppearance(undo, editor.Properties.AppearanceFocused);
                KeepAppearance(undo, editor.Properties.AppearanceReadOnly);
                KeepAppearance(undo, editor.Properties.AppearanceDisabled);

                editor.Properties.Appearance.BackColor = CogPalette.FieldTop;
                editor.Properties.Appearance.ForeColor = CogPalette.BodyInk;
                // A colour on an appearance is ignored unless its Use option is set, which is why
                // each colour is paired with its flag.
                editor.Properties.Appearance.Options.UseBackColor = true;
                editor.Properties.Appearance.Options.UseForeColor = true;

                editor.Properties.AppearanceFocused.BackColor = CogPalette.FieldBottom;
                editor.Properties.AppearanceFocused.ForeColor = CogPalette.BodyInk;
                editor.Properties.AppearanceFocused.Options.UseBackColor = true;
                editor.Properties.AppearanceFocused.Options.UseForeColor = true;

                editor.Properties.AppearanceReadOnly.BackColor = CogPalette.RowFill;
                editor.Properties.AppearanceReadOnly.ForeColor = CogPalette.BodyInk;
                editor.Properties.AppearanceReadOnly.Options.UseBackColor = true;
                editor.Properties.AppearanceReadOnly.Options.UseForeColor = true;

                editor.Properties.AppearanceDisabled.BackColor = CogPalette.RowAlt;
                editor.Properties.AppearanceDisabled.ForeColor = CogPalette.QuietInk;
                editor.Properties.AppearanceDisabled.Options.UseBackColor = true;
                editor.Properties.AppearanceDisabled.Options.UseForeColor = true;
            }

            // The recursion goes on into an editor's own children too, so editors nested inside
            // DevExpress containers are reached.
            foreach (Control child in control.Controls)
                Editors(child, undo);
        }

        /// <summary>
        /// A pale field or panel, or a caption and its text.
        /// </summary>
        private static void Recolour(Control control, Saved was, ScreenPalette palette)
        {
            // Both kinds of grid are styled in Grids and Lists, and the plain page colour must not
            // be laid over them.
            if (control is DataGridView || control is GridControl)
                return;

            // The check uses the colour saved before any change, not the current one. A colour the
            // designer set on purpose is kept even after ModernTheme.Apply has repainted the
            // control.
            bool ground = ModernTheme.IsDefaultBackground(was.Back);
            bool ink = ModernTheme.IsDefaultInk(was.Fore);

            if (control is TextBoxBase textBox)
            {
                // Read-only fields sit flat in the row colour, because they
                // are labels in behaviour. Editable ones take the pale field
                // face.
                if (ground)
                    textBox.BackColor = textBox.ReadOnly ? palette.RowFill : palette.FieldTop;
                // Ink and ground are judged separately, so a designer ink survives even when the
                // background is replaced, and the other way round.
                if (ink)
                    textBox.ForeColor = palette.BodyInk;
            }
            else if (control is ComboBox combo)
            {
                if (ground)
                    combo.BackColor = palette.FieldTop;
                if (ink)
                    combo.ForeColor = palette.BodyInk;
            }
            else if (control is Button button)
            {
                // Buttons keep their own layout, only their designer face
                // and ink change.
                if (ground)
                    button.BackColor = palette.FaceUpper;
                if (ink)
                    button.ForeColor = palette.BodyInk;
            }
            else if (control is CheckBox || control is RadioButton)
            {
                // The ink is replaced only when it is the default ink.
                if (ink)
                    control.ForeColor = palette.BodyInk;
                // Over a designer colour only: a screen that put one of
                // these on a tinted band meant it.
                if (ground)
                    control.BackColor = palette.Page;
            }
            else if (control is Label label)
            {
                // A label's background is left alone so it shows whatever it sits on.
                if (ink)
                    label.ForeColor = palette.LabelInk;
            }
            else if (control is GroupBox group)
            {
                if (ink)
                    group.ForeColor = palette.HeadingInk;
                if (ground)
                    group.BackColor = palette.Page;
            }
            else if (control is Form || control is Panel || control is TabPage || control is SplitContainer || control is TableLayoutPanel || control is UserControl)
            {
                // These containers take only the page colour. Their own text ink is not changed.
                if (ground)
                    control.BackColor = palette.Page;
            }
        }

        /// <summary>
        /// Remembers a control's surroundings before anything changes them.
        /// </summary>
        private static void Remember(Control control, List<Saved> undo)
        {
            // A DevExpress control itself is not recorded, only the
            // controls it holds.
            if (IsDevExpress(control))
            {
                // The children of a DevExpress control are still recorded, and they are recoloured
                // if they are plain controls.
                foreach (Control child in control.Controls)
                    Remember(child, undo);
                return;
            }

            // Back, Fore and Font are read as they stand, which may be values inherited from the
            // parent. Undo writes them back explicitly.
            var record = new Saved
            {
                Control = control,
                Back = control.BackColor,
                Fore = control.ForeColor,
                Font = control.Font
            };

            // Grids changes all of these properties, and each one is captured as a local first.
            // The restore action then puts back these values and not the live ones.
            if (control is DataGridView grid)
            {
                var border = grid.BorderStyle;
                var background = grid.BackgroundColor;
                var lines = grid.GridColor;
                var headerStyles = grid.EnableHeadersVisualStyles;
                var headBack = grid.ColumnHeadersDefaultCellStyle.BackColor;
                var headFore = grid.ColumnHeadersDefaultCellStyle.ForeColor;
                var headFont = grid.ColumnHeadersDefaultCellStyle.Font;
                var headSelectBack = grid.ColumnHeadersDefaultCellStyle.SelectionBackColor;
                var headSelectFore = grid.ColumnHeadersDefaultCellStyle.SelectionForeColor;
                var cellSelectBack = grid.DefaultCellStyle.SelectionBackColor;
                var cellSelectFore = grid.DefaultCellStyle.SelectionForeColor;
                var altBack = grid.AlternatingRowsDefaultCellStyle.BackColor;
                var altFore = grid.AlternatingRowsDefaultCellStyle.ForeColor;
                var cellBack = grid.DefaultCellStyle.BackColor;
                var cellFore = grid.DefaultCellStyle.ForeColor;
                var rowHeadBack = grid.RowHeadersDefaultCellStyle.BackColor;
                var rowHeadFore = grid.RowHeadersDefaultCellStyle.ForeColor;
                var rowHeadSelectBack = grid.RowHeadersDefaultCellStyle.SelectionBackColor;
                var rowHeadSelectFore = grid.RowHeadersDefaultCellStyle.SelectionForeColor;

                // Border style is restored even though Grids does not set it, so a change made by
                // ModernTheme.Apply is undone as well.
                record.Restore = () =>
                {
                    grid.BorderStyle = border;
                    grid.BackgroundColor = background;
                    grid.GridColor = lines;
                    grid.EnableHeadersVisualStyles = headerStyles;
                    grid.ColumnHeadersDefaultCellStyle.BackColor = headBack;
                    grid.ColumnHeadersDefaultCellStyle.ForeColor = headFore;
                    grid.ColumnHeadersDefaultCellStyle.Font = headFont;
                    grid.ColumnHeadersDefaultCellStyle.SelectionBackColor = headSelectBack;
                    grid.ColumnHeadersDefaultCellStyle.SelectionForeColor = headSelectFore;
                    grid.DefaultCellStyle.SelectionBackColor = cellSelectBack;
                    grid.DefaultCellStyle.SelectionForeColor = cellSelectFore;
                    grid.AlternatingRowsDefaultCellStyle.BackColor = altBack;
                    grid.AlternatingRowsDefaultCellStyle.ForeColor = altFore;
                    grid.DefaultCellStyle.BackColor = cellBack;
                    grid.DefaultCellStyle.ForeColor = cellFore;
                    grid.RowHeadersDefaultCellStyle.BackColor = rowHeadBack;
                    grid.RowHeadersDefaultCellStyle.ForeColor = rowHeadFore;
                    grid.RowHeadersDefaultCellStyle.SelectionBackColor = rowHeadSelectBack;
                    grid.RowHeadersDefaultCellStyle.SelectionForeColor = rowHeadSelectFore;
                };
            }
            else if (control is TextBoxBase text)
            {
                // Only border and flat style are kept for fields, combos, buttons and panels.
                // Colours and font come back through the common fields of the record.
                var border = text.BorderStyle;
                record.Restore = () => text.BorderStyle = border;
            }
            else if (control is ComboBox combo)
            {
                var was = combo.FlatStyle;
                record.Restore = () => combo.FlatStyle = was;
            }
            else if (control is ButtonBase button)
            {
                var was = button.FlatStyle;
                record.Restore = () => button.FlatStyle = was;
            }
            else if (control is Panel panel)
            {
                var border = panel.BorderStyle;
                record.Restore = () => panel.BorderStyle = border;
            }

            // The parent is added before its children. Because Undo walks the list backwards,
            // children are restored before their parents.
            undo.Add(record);

            // Every control on the screen gets a record, including ones Recolour leaves alone, so
            // StepsFor counts them all.
            foreach (Control child in control.Controls)
                Remember(child, undo);
        }

        /// <summary>
        /// The reference lists.
        ///
        /// A grid's header, group panel and filter strip are separate
        /// appearances, so each grid view is restyled on its own.
        /// </summary>
        private static void Lists(Control control, List<Saved> undo)
        {
            // Each GridView of the control is restyled, including detail views. Views of another
            // kind are left as they are.
            if (control is GridControl gridControl)
            {
                foreach (BaseView view in gridControl.Views)
                    if (view is GridView grid)
                        Modernise(grid, undo);
                // The return stops the walk from descending into the grid's own child controls.
                Reveal(gridControl, undo);
                return;
            }

            foreach (Control child in control.Controls)
                Lists(child, undo);
        }

        /// <summary>Keeps whatever the style is about to replace.</summary>
        private static void Keep(List<Saved> undo, Action restore)
        {
            // The record has no Control, so Undo only runs the action.
            undo.Add(new Saved { Restore = restore });
        }

        /// <summary>
        /// Attaches the row-arrival effect to a list, keeping whatever
        /// detaches it again.
        /// </summary>
        private static void Reveal(Control list, List<Saved> undo)
        {
            // A null result means nothing was attached, so there is nothing to undo and no record
            // is added.
            var done = ListRowArrival.Attach(list);
            if (done != null)
                Keep(undo, done);
        }

        /// <summary>
        /// Plain WinForms DataGridViews.
        ///
        /// A DataGridView's header has no owner-draw, so it is the one surface
        /// this class paints itself; the rows take the same pale field as
        /// everything else.
        /// </summary>
        private static void Grids(Control control, List<Saved> undo)
        {
            // Every property set here is saved by Remember's DataGridView branch, so Undo can
            // reverse all of it.
            if (control is DataGridView grid)
            {
                grid.BackgroundColor = CogPalette.Page;
                grid.GridColor = CogPalette.RowLine;
                // With header visual styles on, WinForms draws headers in the system style and
                // ignores the header cell colours below.
                grid.EnableHeadersVisualStyles = false;

                grid.ColumnHeadersDefaultCellStyle.BackColor = CogPalette.HeadUpper;
                grid.ColumnHeadersDefaultCellStyle.ForeColor = CogPalette.HeadingInk;
                grid.ColumnHeadersDefaultCellStyle.SelectionBackColor = CogPalette.HeadUpper;
                grid.ColumnHeadersDefaultCellStyle.SelectionForeColor = CogPalette.HeadingInk;

                grid.DefaultCellStyle.SelectionBackColor = CogPalette.SelectedTop;
                grid.DefaultCellStyle.SelectionForeColor = CogPalette.HeadingInk;
                grid.DefaultCellStyle.BackColor = CogPalette.RowFill;
                grid.DefaultCellStyle.ForeColor = CogPalette.BodyInk;

                grid.AlternatingRowsDefaultCellStyle.BackColor = CogPalette.RowAlt;
                grid.AlternatingRowsDefaultCellStyle.ForeColor = CogPalette.BodyInk;

                grid.RowHeadersDefaultCellStyle.BackColor = CogPalette.HeadUpper;
                grid.RowHeadersDefaultCellStyle.ForeColor = CogPalette.HeadingInk;
                grid.RowHeadersDefaultCellStyle.SelectionBackColor = CogPalette.SelectedTop;
                grid.RowHeadersDefaultCellStyle.SelectionForeColor = CogPalette.HeadingInk;

                // The row-arrival effect is attached after the header painter, so on Undo it is
                // detached before the painter is.
                PaintHeaders(grid, undo);
                Reveal(grid, undo);
                // The return means grids nested inside a DataGridView are not searched.
                return;
            }

            foreach (Control child in control.Controls)
                Grids(child, undo);
        }

        /// <summary>
        /// Column headers, painted with the palette's header gloss, a sheen,
        /// a rule along the bottom and a seam between the cells.
        /// </summary>
        private static void PaintHeaders(DataGridView grid, List<Saved> undo)
        {
            // The painter handles only the header row, where RowIndex is -1. ColumnIndex -1 is the
            // top-left corner cell and is painted too, while smaller column indexes are skipped.
            DataGridViewCellPaintingEventHandler painter = (sender, e) =>
            {
                if (e.RowIndex != -1 || e.ColumnIndex < -1)
                    return;
                // Empty bounds are skipped, because a gradient brush cannot be built over a
                // zero-sized rectangle.
                if (e.CellBounds.Width <= 0 || e.CellBounds.Height <= 0)
                    return;

                using (var fill = CogPalette.HeaderGloss(e.CellBounds))
                    e.Graphics.FillRectangle(fill, e.CellBounds);

                // Without this a header reads as a flat band.
                CogPalette.DrawSheen(e.Graphics, e.CellBounds);

                // CellBounds.Bottom is exclusive, so Bottom - 1 is the last visible pixel row. For
                // a cell with Top 0 and Height 24, the rule is drawn at y = 23.
                using (var rule = new Pen(CogPalette.Rule, 1f))
                    e.Graphics.DrawLine(rule,
                        e.CellBounds.Left, e.CellBounds.Bottom - 1,
                        e.CellBounds.Right, e.CellBounds.Bottom - 1);

                // A seam between the cells, which the default header
                // draws and the painted one otherwise would not.
                if (e.ColumnIndex >= 0)
                {
                    // The seam is inset 4 pixels at the top and 5 at the bottom. In a header 24
                    // pixels high it runs from y = 4 to y = 19 at the cell's last pixel column.
                    using (var seam = new Pen(CogPalette.Edge))
                        e.Graphics.DrawLine(seam,
                            e.CellBounds.Right - 1, e.CellBounds.Top + 4,
                            e.CellBounds.Right - 1, e.CellBounds.Bottom - 5);
                }

                // Text and the sort glyph are drawn after the background. Handled then stops the
                // grid from painting its default header over the result.
                e.PaintContent(e.CellBounds);
                e.Handled = true;
            };

            grid.CellPainting += painter;

            Keep(undo, () =>
            {
                // The handler is removed even from a disposed grid. Only a live grid is repainted
                // to bring the default header back.
                grid.CellPainting -= painter;
                if (!grid.IsDisposed)
                    grid.Invalidate();
            });
        }

        /// <summary>Saves the colours, font and options an appearance carries.</summary>
        private static void KeepAppearance(List<Saved> undo, AppearanceObject appearance)
        {
            // BackColor2 and GradientMode are saved as well, because Modernise gives several
            // appearances a vertical gradient.
            var back = appearance.BackColor;
            var font = appearance.Font;
            var fore = appearance.ForeColor;
            var useBack = appearance.Options.UseBackColor;
            var useFore = appearance.Options.UseForeColor;
            var useFont = appearance.Options.UseFont;
            var back2 = appearance.BackColor2;
            var gradient = appearance.GradientMode;

            // The Use flags are restored after the values, so each appearance ends up exactly as
            // the designer left it.
            Keep(undo, () =>
            {
                appearance.BackColor = back;
                appearance.BackColor2 = back2;
                appearance.GradientMode = gradient;
                appearance.ForeColor = fore;
                appearance.Font = font;
                appearance.Options.UseBackColor = useBack;
                appearance.Options.UseForeColor = useFore;
                appearance.Options.UseFont = useFont;
            });
        }

        /// <summary>
        /// Every appearance and option changed below is saved first, so Undo can reverse the whole
        /// view.
        /// </summary>
        private static void Modernise(GridView view, List<Saved> undo)
        {
            KeepAppearance(undo, view.Appearance.HeaderPanel);
            KeepAppearance(undo, view.Appearance.Row);
            KeepAppearance(undo, view.Appearance.FocusedRow);
            KeepAppearance(undo, view.Appearance.SelectedRow);
            KeepAppearance(undo, view.Appearance.HorzLine);
            KeepAppearance(undo, view.Appearance.OddRow);
            KeepAppearance(undo, view.Appearance.GroupPanel);
            KeepAppearance(undo, view.Appearance.FilterPanel);
            KeepAppearance(undo, view.Appearance.Empty);
            KeepAppearance(undo, view.Appearance.ViewCaption);
            KeepAppearance(undo, view.Appearance.VertLine);
            KeepAppearance(undo, view.Appearance.GroupRow);
            KeepAppearance(undo, view.Appearance.FocusedCell);

            // The odd-row flag is saved on its own because it is the switch that makes the OddRow
            // appearance take effect.
            var oddRows = view.OptionsView.EnableAppearanceOddRow;
            Keep(undo, () => view.OptionsView.EnableAppearanceOddRow = oddRows);

            var horizontal = view.OptionsView.ShowHorizontalLines;
            var vertical = view.OptionsView.ShowVerticalLines;
            var rowHeight = view.RowHeight;
            Keep(undo, () =>
            {
                view.OptionsView.ShowHorizontalLines = horizontal;
                view.OptionsView.ShowVerticalLines = vertical;
                view.RowHeight = rowHeight;
            });

            view.Appearance.HeaderPanel.BackColor = CogPalette.HeadTop;
            view.Appearance.HeaderPanel.BackColor2 = CogPalette.HeadBottom;
            view.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            view.Appearance.HeaderPanel.ForeColor = CogPalette.HeadingInk;
            view.Appearance.HeaderPanel.Font = HeaderFont;
            view.Appearance.HeaderPanel.Options.UseBackColor = true;
            view.Appearance.HeaderPanel.Options.UseForeColor = true;
            view.Appearance.HeaderPanel.Options.UseFont = true;

            view.Appearance.Row.BackColor = CogPalette.RowFill;
            view.Appearance.Row.ForeColor = CogPalette.BodyInk;
            view.Appearance.Row.Options.UseBackColor = true;
            view.Appearance.Row.Options.UseForeColor = true;

            view.Appearance.HorzLine.BackColor = CogPalette.RowLine;
            view.Appearance.HorzLine.Options.UseBackColor = true;

            // Every second row is a card surface, which is what lets a long
            // list be read across without depending on the reader stopping
            // at the right row.
            view.Appearance.OddRow.BackColor = CogPalette.RowAlt;
            view.Appearance.OddRow.ForeColor = CogPalette.BodyInk;
            view.Appearance.OddRow.Options.UseBackColor = true;
            view.Appearance.OddRow.Options.UseForeColor = true;
            // Without this flag the OddRow colours set above are never used.
            view.OptionsView.EnableAppearanceOddRow = true;

            view.Appearance.FocusedRow.BackColor = CogPalette.SelectedTop;
            view.Appearance.FocusedRow.BackColor2 = CogPalette.SelectedBottom;
            view.Appearance.FocusedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            view.Appearance.FocusedRow.ForeColor = CogPalette.HeadingInk;
            view.Appearance.FocusedRow.Options.UseBackColor = true;
            view.Appearance.FocusedRow.Options.UseForeColor = true;

            view.Appearance.SelectedRow.BackColor = CogPalette.SelectedTop;
            view.Appearance.SelectedRow.BackColor2 = CogPalette.SelectedBottom;
            view.Appearance.SelectedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            view.Appearance.SelectedRow.ForeColor = CogPalette.HeadingInk;
            view.Appearance.SelectedRow.Options.UseBackColor = true;
            view.Appearance.SelectedRow.Options.UseForeColor = true;

            // These are DefaultBoolean values rather than plain bools. True and False override
            // whatever the skin would choose.
            view.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            view.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;

            view.Appearance.GroupPanel.BackColor = CogPalette.HeadUpper;
            view.Appearance.GroupPanel.BackColor2 = CogPalette.HeadBottom;
            view.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            view.Appearance.GroupPanel.ForeColor = CogPalette.LabelInk;
            view.Appearance.GroupPanel.Options.UseBackColor = true;
            view.Appearance.GroupPanel.Options.UseForeColor = true;

            view.Appearance.FilterPanel.BackColor = CogPalette.HeadUpper;
            view.Appearance.FilterPanel.ForeColor = CogPalette.LabelInk;
            view.Appearance.FilterPanel.Options.UseBackColor = true;
            view.Appearance.FilterPanel.Options.UseForeColor = true;

            view.Appearance.Empty.BackColor = CogPalette.Page;
            view.Appearance.Empty.ForeColor = CogPalette.QuietInk;
            view.Appearance.Empty.Options.UseBackColor = true;
            view.Appearance.Empty.Options.UseForeColor = true;

            view.Appearance.ViewCaption.BackColor = CogPalette.HeadUpper;
            view.Appearance.ViewCaption.ForeColor = CogPalette.HeadingInk;
            view.Appearance.ViewCaption.Options.UseBackColor = true;
            view.Appearance.ViewCaption.Options.UseForeColor = true;

            view.Appearance.VertLine.BackColor = CogPalette.RowLine;
            view.Appearance.VertLine.Options.UseBackColor = true;

            view.Appearance.GroupRow.BackColor = CogPalette.FaceUpper;
            view.Appearance.GroupRow.BackColor2 = CogPalette.FaceBottom;
            view.Appearance.GroupRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            view.Appearance.GroupRow.ForeColor = CogPalette.HeadingInk;
            view.Appearance.GroupRow.Options.UseBackColor = true;
            view.Appearance.GroupRow.Options.UseForeColor = true;

            view.Appearance.FocusedCell.BackColor = CogPalette.SelectedTop;
            view.Appearance.FocusedCell.ForeColor = CogPalette.HeadingInk;
            view.Appearance.FocusedCell.Options.UseBackColor = true;
            view.Appearance.FocusedCell.Options.UseForeColor = true;

            // A band needs some height to be read as one.
            if (view.RowHeight < 26)
                view.RowHeight = 26;
        }

        /// <summary>
        /// A record made by Remember holds a Control and its colours. A record made by Keep has
        /// only Restore. Undo handles each field when it is present.
        /// </summary>
        private class Saved
        {
            public Control Control;
            public Color Back;
            public Color Fore;
            public Font Font;
            public Action Restore;
        }
    }
}
