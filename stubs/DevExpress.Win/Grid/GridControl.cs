// Stand-in for DevExpress WinForms controls: the grid control that hosts views (DevExpress.XtraGrid).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    public class NavigatorButton
    {
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
    }

    public class NavigatorButtons
    {
        public NavigatorButton First { get; } = new NavigatorButton();
        public NavigatorButton PrevPage { get; } = new NavigatorButton();
        public NavigatorButton Prev { get; } = new NavigatorButton();
        public NavigatorButton Next { get; } = new NavigatorButton();
        public NavigatorButton NextPage { get; } = new NavigatorButton();
        public NavigatorButton Last { get; } = new NavigatorButton();
        public NavigatorButton Append { get; } = new NavigatorButton();
        public NavigatorButton Remove { get; } = new NavigatorButton();
        public NavigatorButton Edit { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();
    }

    /// <summary>The record navigator; the code only switches its buttons, and it is never shown.</summary>
    public class ControlNavigator : Control
    {
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
    }

    public class ViewRepositoryCollection : CollectionBase
    {
        public BaseView this[int index] { get { return (BaseView)List[index]; } }

        public void Add(BaseView view)
        {
            if (!List.Contains(view)) List.Add(view);
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views) Add(view);
        }
    }

    public class BaseViewCollection : ReadOnlyCollectionBase
    {
        internal BaseViewCollection(IEnumerable<BaseView> views)
        {
            foreach (BaseView view in views) InnerList.Add(view);
        }

        public BaseView this[int index] { get { return (BaseView)InnerList[index]; } }
    }

    public class GridLevelNode
    {
        public GridLevelNode()
        {
            Nodes = new GridLevelNodeCollection(null);
        }

        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get; internal set; }
    }

    public class GridLevelTree : GridLevelNode
    {
        internal GridLevelTree(GridControl grid)
        {
            Nodes = new GridLevelNodeCollection(grid);
        }
    }

    public class GridLevelNodeCollection : CollectionBase
    {
        private readonly GridControl grid;

        internal GridLevelNodeCollection(GridControl grid)
        {
            this.grid = grid;
        }

        public GridLevelNode this[int index] { get { return (GridLevelNode)List[index]; } }

        /// <summary>A detail level: the view shows the master's focused row's children through the relation.</summary>
        public GridLevelNode Add(string relationName, BaseView template)
        {
            // One level a relation: a level added again for the same relation takes the old one's place.
            foreach (GridLevelNode old in List.Cast<GridLevelNode>().Where(n => n.RelationName == relationName).ToList())
            {
                List.Remove(old);
                grid?.RemoveDetail(old);
            }
            GridLevelNode node = new GridLevelNode { RelationName = relationName, LevelTemplate = template };
            List.Add(node);
            grid?.AddDetail(node);
            return node;
        }
    }

    /// <summary>
    /// A control hosting a main grid view (drawn by a DataGridView), an optional find panel and
    /// detail views under it for master-detail sources.
    /// </summary>
    public class GridControl : Control, ISupportInitialize, IPrintable
    {
        public const int NewItemRowHandle = -2147483647;
        public const int InvalidRowHandle = -2147483648;

        private object dataSource;
        private string dataMember = "";
        private BaseView mainView;
        private readonly Panel findPanel = new Panel { Dock = DockStyle.Top, Height = 30, Visible = false };
        private readonly TextBox findBox = new TextBox { Left = 44, Top = 4, Width = 240 };
        private readonly List<GridView> details = new List<GridView>();

        public GridControl()
        {
            LevelTree = new GridLevelTree(this);
            Size = new Size(400, 200);
            findPanel.Controls.Add(new Label { Text = "Find:", Left = 4, Top = 7, AutoSize = true });
            findPanel.Controls.Add(findBox);
            Button close = new Button { Text = "Close", Left = 290, Top = 3, Width = 60, Height = 23 };
            close.Click += delegate { (mainView as GridView)?.HideFindPanel(); };
            findPanel.Controls.Add(close);
            findBox.TextChanged += delegate { ColumnView view = mainView as ColumnView; if (view != null) view.FindFilterText = findBox.Text; };
            MainView = new GridView(this);
        }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public bool UseEmbeddedNavigator { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public GridLevelTree LevelTree { get; }
        public bool IsPrintingAvailable { get { return true; } }

        public event EventHandler DataSourceChanged;
        public event KeyEventHandler ProcessGridKey;
        public event EventHandler Load;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                foreach (BaseView view in Views) view.OnDataSourceChanged();
                DataSourceChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? ""; DataSource = dataSource; }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (value == mainView) return;
                if (mainView != null) ViewCollection.InnerListRemove(mainView);
                mainView = value;
                if (mainView != null)
                {
                    if (mainView.GridControl != this) mainView.GridControl = this;
                    ViewCollection.Add(mainView);
                }
                Arrange();
            }
        }

        public BaseView FocusedView { get { return mainView; } }

        public BaseView DefaultView { get { return mainView; } }

        /// <summary>The main view, the views in ViewCollection and the detail views.</summary>
        public BaseViewCollection Views
        {
            get
            {
                List<BaseView> views = new List<BaseView>();
                if (mainView != null) views.Add(mainView);
                foreach (BaseView view in ViewCollection) if (!views.Contains(view)) views.Add(view);
                foreach (GridView view in details) if (!views.Contains(view)) views.Add(view);
                return new BaseViewCollection(views);
            }
        }

        internal bool Initializing { get; private set; }

        public void BeginInit()
        {
            Initializing = true;
        }

        public void EndInit()
        {
            Initializing = false;
            if (dataSource != null) mainView?.OnDataSourceChanged();
            Arrange();
        }

        public void RefreshDataSource()
        {
            foreach (BaseView view in Views) (view as ColumnView)?.RefreshData();
        }

        public void ExportToXlsx(string filePath)
        {
            ExportToXlsx(filePath, null);
        }

        public void ExportToXlsx(string filePath, XlsxExportOptions options)
        {
            GridView view = mainView as GridView;
            if (view != null) GridExporter.ToXlsx(view, filePath, options);
        }

        public void ExportToCsv(string filePath)
        {
            (mainView as GridView)?.ExportToCsv(filePath);
        }

        public void ExportToHtml(string filePath)
        {
            (mainView as GridView)?.ExportToHtml(filePath);
        }

        public void ShowPrintPreview()
        {
            PrintableComponentLink link = new PrintableComponentLink { Component = this };
            link.CreateDocument();
            link.ShowPreview();
        }

        public void Print()
        {
            PrintableComponentLink link = new PrintableComponentLink { Component = this };
            link.Print();
        }

        internal void RaiseProcessGridKey(KeyEventArgs e)
        {
            ProcessGridKey?.Invoke(this, e);
        }

        internal void RaisePaint(PaintEventArgs e)
        {
            OnPaint(e);
        }

        internal void RemoveDetail(GridLevelNode node)
        {
            details.Remove(node.LevelTemplate as GridView);
        }

        internal void AddDetail(GridLevelNode node)
        {
            GridView detail = node.LevelTemplate as GridView;
            GridView master = mainView as GridView;
            if (detail == null || master == null) return;
            detail.MasterView = master;
            detail.RelationName = node.RelationName;
            if (detail.GridControl != this) detail.GridControl = this;
            details.Add(detail);
            detail.OnDataSourceChanged();
            Arrange();
        }

        internal void ShowFindPanel(GridView view)
        {
            findPanel.Visible = true;
            findBox.Focus();
        }

        internal void HideFindPanel()
        {
            findBox.Text = "";
            findPanel.Visible = false;
        }

        /// <summary>Lays out the main view's display, the detail displays below it and the find panel on top.</summary>
        private void Arrange()
        {
            SuspendLayout();
            Controls.Clear();
            GridView main = mainView as GridView;
            if (main != null)
            {
                main.Display.Dock = DockStyle.Fill;
                Controls.Add(main.Display);
                foreach (GridView detail in details)
                {
                    Controls.Add(new Splitter { Dock = DockStyle.Bottom });
                    detail.Display.Dock = DockStyle.Bottom;
                    detail.Display.Height = Math.Max(80, Height / 3);
                    Controls.Add(detail.Display);
                }
                if (main.OptionsFind.AlwaysVisible) findPanel.Visible = true;
            }
            Controls.Add(findPanel);
            ResumeLayout();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if ((mainView as GridView)?.OptionsFind.AlwaysVisible == true) findPanel.Visible = true;
            Load?.Invoke(this, EventArgs.Empty);
        }
    }

    internal static class ViewRepositoryCollectionExtensions
    {
        public static void InnerListRemove(this ViewRepositoryCollection collection, BaseView view)
        {
            ((IList)collection).Remove(view);
        }
    }
}
