// Stand-in for Crystal Reports' CrystalDecisions.Windows.Forms viewer: shows the report it is given,
// its heading (file, parameters, selection) above one grid per table of rows read for it.
using System.Collections.Generic;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType
    {
        None,
        GroupTree,
        ParameterPanel
    }

    public class CrystalReportViewer : UserControl
    {
        private object reportSource;

        public int ActiveViewIndex { get; set; }
        /// <summary>
        /// Both properties are only stored in this stub and change nothing on screen. The Crystal
        /// Reports viewer shows its group tree or parameter panel according to ToolPanelView.
        /// </summary>
        public ToolPanelViewType ToolPanelView { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                Show(value as ReportDocument);
            }
        }

        private void Show(ReportDocument report)
        {
            Controls.Clear();
            if (report == null)
            {
                return;
            }

            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (TableRows table in report.Read())
            {
                TabPage page = new TabPage(table.Name);
                if (table.Rows != null)
                {
                    page.Controls.Add(new DataGridView
                    {
                        Dock = DockStyle.Fill,
                        DataSource = table.Rows,
                        ReadOnly = true,
                        AllowUserToAddRows = false,
                        AllowUserToDeleteRows = false
                    });
                }
                else
                {
                    page.Controls.Add(new Label { Dock = DockStyle.Fill, Text = "This table could not be read: " + table.Error });
                }
                tabs.TabPages.Add(page);
            }

            List<string> heading = report.Describe();
            TextBox header = new TextBox
            {
                Dock = DockStyle.Top,
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Height = 16 * (heading.Count + 1),
                Text = string.Join("\r\n", heading)
            };
            Controls.Add(tabs);
            Controls.Add(header);
        }
    }
}
