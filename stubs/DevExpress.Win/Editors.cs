// Stand-in for DevExpress WinForms controls: editors and the repository items that grid columns edit with (DevExpress.XtraEditors).
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo, Glyph, Close, Delete, OK, Plus, Minus }
    public enum StyleIndeterminate { Unchecked, Grayed, Inactive }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton()
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : CollectionBase
    {
        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons) List.Add(button);
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings a grid column edits its cells with.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        // Designers bracket the settings with these; a repository item applies each setting as it is made.
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public event EventHandler Click;
        public event EventHandler DoubleClick;

        internal void RaiseClick(object editor)
        {
            Click?.Invoke(editor, EventArgs.Empty);
        }

        internal void RaiseDoubleClick(object editor)
        {
            DoubleClick?.Invoke(editor, EventArgs.Empty);
        }

        /// <summary>Text shown for a cell value; lookups show their display member.</summary>
        internal virtual string GetDisplayText(FormatInfo format, object value)
        {
            return format.Format(value);
        }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }

        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items) List.Add(item);
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public StyleIndeterminate NullStyle { get; set; }
        public object ValueGrayed { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public CharacterCasing CharacterCasing { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public BorderStyles ButtonsStyle { get; set; }
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>
        /// This stub always reports the first button as the pressed one, or a new button when there
        /// is none. DevExpress passes the button the user actually clicked.
        /// </summary>
        internal void RaiseButtonClick(object editor)
        {
            ButtonClick?.Invoke(editor, new ButtonPressedEventArgs(Buttons.Count > 0 ? Buttons[0] : new EditorButton()));
        }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class ComboBoxItemCollection : CollectionBase
    {
        public int Add(object item)
        {
            return List.Add(item);
        }

        public void AddRange(object[] items)
        {
            foreach (object item in items) List.Add(item);
        }
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        /// <summary>
        /// NullText starts empty here, so lookups show a blank for a null value. A DevExpress
        /// lookup editor shows "[EditValue is null]" until NullText is set.
        /// </summary>
        public string NullText { get; set; } = "";
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";

        /// <summary>The display member of the list item whose value member equals the value.</summary>
        internal override string GetDisplayText(FormatInfo format, object value)
        {
            if (value == null || value is DBNull) return NullText ?? "";
            IList list = ListBindingHelper.GetList(DataSource) as IList;
            if (list == null || string.IsNullOrEmpty(ValueMember)) return format.Format(value);
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(list);
            PropertyDescriptor valueProperty = properties.Find(ValueMember, true);
            PropertyDescriptor displayProperty = string.IsNullOrEmpty(DisplayMember) ? valueProperty : properties.Find(DisplayMember, true);
            if (valueProperty == null || displayProperty == null) return format.Format(value);
            foreach (object item in list)
            {
                if (Equals(valueProperty.GetValue(item), value)) return Convert.ToString(displayProperty.GetValue(item));
            }
            return format.Format(value);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>Base of the editor controls; the walkers in src/ only test for it and read its settings.</summary>
    public class BaseEdit : Control
    {
        /// <summary>
        /// Every editor in this stub carries a text-edit item. Each DevExpress editor exposes its
        /// own item type, so a CheckEdit's Properties is a RepositoryItemCheckEdit.
        /// </summary>
        public RepositoryItem Properties { get; } = new RepositoryItemTextEdit();
    }
}
