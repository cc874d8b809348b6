// Stand-in for DevExpress WinForms controls: appearances, formats, options and menus (DevExpress.Utils, DevExpress.LookAndFeel, DevExpress.Data).
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>Look-and-feel settings; plain WinForms drawing ignores them.</summary>
    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
    }

    public class TextOptions
    {
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>Colours and font of one painted part; setting a colour or font turns on its Use flag.</summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty, backColor2 = Color.Empty, foreColor = Color.Empty, borderColor = Color.Empty;
        private Font font;

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public LinearGradientMode GradientMode { get; set; }

        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = !value.IsEmpty; } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = !value.IsEmpty; } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Options.UseBorderColor = !value.IsEmpty; } }
        public Font Font { get { return font ?? Control.DefaultFont; } set { font = value; Options.UseFont = value != null; } }

        /// <summary>Copies the parts of another appearance whose Use flags are set over this one.</summary>
        public void Combine(AppearanceObject other)
        {
            if (other == null) return;
            if (other.Options.UseBackColor) { BackColor = other.BackColor; BackColor2 = other.BackColor2; GradientMode = other.GradientMode; }
            if (other.Options.UseForeColor) ForeColor = other.ForeColor;
            if (other.Options.UseFont) Font = other.Font;
            if (other.Options.UseBorderColor) BorderColor = other.BorderColor;
            if (other.Options.UseTextOptions)
            {
                Options.UseTextOptions = true;
                TextOptions.HAlignment = other.TextOptions.HAlignment;
                TextOptions.WordWrap = other.TextOptions.WordWrap;
            }
        }
    }

    public class AppearanceObjectEx : AppearanceObject
    {
    }

    /// <summary>How a column formats its values for display and export.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        public string Format(object value)
        {
            if (value == null || value is DBNull) return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
            {
                try
                {
                    if (FormatString.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, FormatString, value);
                    IFormattable f = value as IFormattable;
                    if (f != null) return f.ToString(FormatString, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                }
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    public class OptionsLayoutBase
    {
        public static OptionsLayoutBase FullLayout { get; } = new OptionsLayoutBase();
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem()
        {
        }

        public DXMenuItem(string caption, EventHandler click)
        {
            Caption = caption;
            if (click != null) Click += click;
        }

        public string Caption { get; set; }
        public object Tag { get; set; }
        public bool BeginGroup { get; set; }
        public bool Enabled { get; set; } = true;
        public event EventHandler Click;

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Builds the WinForms item that shows this entry.</summary>
        internal virtual ToolStripMenuItem ToToolStrip()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Caption) { Enabled = Enabled, Tag = this };
            item.Click += delegate { PerformClick(); };
            return item;
        }
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged)
        {
            Caption = caption;
            Checked = check;
            Image = image;
            CheckedChanged += checkedChanged;
            Click += delegate { Checked = !Checked; CheckedChanged?.Invoke(this, EventArgs.Empty); };
        }

        public bool Checked { get; set; }
        public Image Image { get; set; }
        public event EventHandler CheckedChanged;

        internal override ToolStripMenuItem ToToolStrip()
        {
            ToolStripMenuItem item = base.ToToolStrip();
            item.Checked = Checked;
            item.Image = Image;
            return item;
        }
    }

    public class DXMenuItemCollection : CollectionBase
    {
        public DXMenuItem this[int index] { get { return (DXMenuItem)List[index]; } }

        public int Add(DXMenuItem item)
        {
            return List.Add(item);
        }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem()
        {
        }

        public DXSubMenuItem(string caption)
        {
            Caption = caption;
        }

        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        internal override ToolStripMenuItem ToToolStrip()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Caption) { Enabled = Enabled, Tag = this };
            Fill(item.DropDownItems, Items);
            return item;
        }

        internal static void Fill(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (DXMenuItem child in items)
            {
                if (child.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(child.ToToolStrip());
            }
        }
    }

    public class DXPopupMenu : DXSubMenuItem
    {
        /// <summary>Shows the menu as a ContextMenuStrip at a point of the control.</summary>
        public ContextMenuStrip ToContextMenuStrip()
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            Fill(strip.Items, Items);
            strip.Closed += delegate { strip.BeginInvoke(new MethodInvoker(strip.Dispose)); };
            return strip;
        }
    }
}
