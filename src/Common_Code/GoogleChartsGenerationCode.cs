/*
 * Builds complete HTML pages, returned as strings, that draw a chart from a DataTable when opened
 * in a browser. One builder uses the Google Charts loader, and three use Chart.js to draw line,
 * bar and radar charts. Every builder grows its page one line at a time through addLine and treats
 * the first DataTable column as the category or x values and each later column as a series. The
 * Chart.js builders put a logo and title header from getCompanyLogoAndHeaderTextAsHTML above the
 * chart, and they colour each series through getRGBColorAsHexColor. Cell values go straight into
 * script text, so the table must hold values that read as valid script literals.
 */
using NORNEREN.CommonCode;
using Database_Objects;
using System;
using System.Data;
using System.Drawing;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Every member is static, and the only state kept between calls is the shared Random.
    /// </summary>
    class GoogleChartsGenerationCode
    {
        /// <summary>
        /// getRandomRGBColor and getRandomHexColor both draw from this one generator, so they
        /// advance the same sequence.
        /// </summary>
        public static Random random = new Random();

        /// <summary>
        /// Returns a header fragment, not a whole page: a logo floated right at 80px high and a
        /// title block floated left. The Chart.js builders pad their chart div down 90px so the
        /// chart clears this header. The title and subTitle are inserted as raw HTML.
        /// </summary>
        public static string getCompanyLogoAndHeaderTextAsHTML(string title, string subTitle)
        {
            // The image source is the StringValue of the global setting row keyed "Company Image
            // Location".
            tblGlobalSettings setting = Common.getGlobalSetting("Company Image Location");
            // Add company logo & header HTML
            string HTML = "<div style='height: 80px; float: right; padding-right:10px; margin-right:0px;'>";
            // The parts after the first are joined with NewLine, but no newline is put before the
            // opening div. Callers pass the whole fragment through addLine, which supplies that
            // break.
            HTML = HTML + System.Environment.NewLine + "<img src='" + setting.StringValue + "' height='80' />";
            HTML = HTML + System.Environment.NewLine + "</div>";

            HTML = HTML + System.Environment.NewLine + "<div style='height: 70px; width: auto; float: left; padding-left: 30px; padding-top:20px;'>";
            HTML = HTML + System.Environment.NewLine + "<h1 style='margin: 0px;'>" + title + "</h1>";
            HTML = HTML + System.Environment.NewLine + "<h2 style='margin: 0px;'>" + subTitle + "</h2>";
            HTML = HTML + System.Environment.NewLine + "</div>";
            return HTML;
        }

        /// <summary>
        /// Builds a Google Charts line chart page. The script declares one chart column per
        /// DataTable column, sizes the rows with addRows and then fills every cell with its own
        /// setCell call. The three label strings go inside single-quoted script strings, so they
        /// must not contain an apostrophe.
        /// </summary>
        public static string createGraphHTML_GoogleCharts(string Chart_Name, string Y_Axis_Label, string X_Axis_Label, string First_column_Data_Type, string Remaining_Columns_Data_Type, DataTable dtData)
        {
            // The page starts empty. Because addLine puts the newline before each line, the
            // finished page begins with a line break.
            string Output_Graph_HTML = "";
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<html>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<head>");
            // Line 1
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<script type='text/javascript' src='https://www.gstatic.com/charts/loader.js'></script>");
            // Line 2
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<script type='text/javascript'>");
            // Line 3
            Output_Graph_HTML = addLine(Output_Graph_HTML, "google.charts.load('current', {'packages':['corechart']});");
            // Line 4
            Output_Graph_HTML = addLine(Output_Graph_HTML, "google.charts.setOnLoadCallback(drawChart);");
            // Line 5
            Output_Graph_HTML = addLine(Output_Graph_HTML, "");
            // Line 6
            Output_Graph_HTML = addLine(Output_Graph_HTML, "function drawChart() {");
            // Line 7
            Output_Graph_HTML = addLine(Output_Graph_HTML, "var data = new google.visualization.DataTable();");
            // Line 8 (Up to N - Depending upon how many columns the data has
            int count = 0;
            // Only the first column takes First_column_Data_Type. For example, columns Day, A and
            // B with types 'date' and 'number' produce addColumn('date', 'Day'), then
            // addColumn('number', 'A') and addColumn('number', 'B').
            foreach (DataColumn col in dtData.Columns)
            {
                // count is zero only on the first pass, which singles out the first column.
                if (count == 0)
                {
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "data.addColumn('" + First_column_Data_Type + "', '" + col.ColumnName + "');");
                }
                else
                {
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "data.addColumn('" + Remaining_Columns_Data_Type + "', '" + col.ColumnName + "');");
                }
                count++;
            }
            // Line N+1
            Output_Graph_HTML = addLine(Output_Graph_HTML, "data.addRows(" + dtData.Rows.Count.ToString() + ");");
            // Last Line = setCell Values - depending upon number of rows & columns from above
            count = 0;
            // count is the row index and innerCount is the column index, so the cell in row 1,
            // column 2 becomes data.setCell(1, 2, value). Both indexes must match the column
            // declarations and the addRows count written above.
            foreach (DataRow dr in dtData.Rows)
            {
                int innerCount = 0;
                foreach (DataColumn col in dtData.Columns)
                {
                    // A DBNull cell's ToString gives an empty string, so missing values are
                    // charted as 0. Other values are written unquoted, as they print.
                    string test = dr[col.ColumnName].ToString() != "" ? dr[col.ColumnName].ToString() : "0";
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "data.setCell(" + count.ToString() + ", " + innerCount.ToString() + ", " + test + ");");
                    innerCount++;
                }
                count++;
            }
            Output_Graph_HTML = addLine(Output_Graph_HTML, "var options = {");
            // The options object is closed at 82 before the chart is created, because drawChart
            // passes it to chart.draw.
            Output_Graph_HTML = addLine(Output_Graph_HTML, "title: '" + Chart_Name + "',");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "legend: { position: 'bottom' }, ");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "vAxis: { title:'" + Y_Axis_Label + "' }, ");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "hAxis: { title:'" + X_Axis_Label + "' } ");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "};");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "");

            // My standard Line-Fixed Code
            Output_Graph_HTML = addLine(Output_Graph_HTML, " var chart = new google.visualization.LineChart(document.getElementById('curve_chart_temp'));");
            // setOnLoadCallback delays drawChart until the chart packages have loaded. By that
            // time the body div that the chart is drawn into has been parsed.
            Output_Graph_HTML = addLine(Output_Graph_HTML, "chart.draw(data, options);");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "}");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</script>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</head>");

            Output_Graph_HTML = addLine(Output_Graph_HTML, "<body>");
            // This id must match the one that drawChart looks up. The 100% size lets the chart
            // fill the page.
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<div style='width: 100%; height: 100%;' id='curve_chart_temp'></div>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</body>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</html>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "");
            return Output_Graph_HTML;
        }

        /// <summary>
        /// Builds a Chart.js line chart page. The first column supplies the x labels, and each
        /// later column becomes one dataset whose colour comes from its "color" extended property.
        /// That property must be present on every column after the first, because its value has
        /// ToString called on it. Y_Axis_Label and X_Axis_Label take no part in the output.
        /// </summary>
        public static string createLineGraphHTML(string Chart_Name, string Sub_Title, string Y_Axis_Label, string X_Axis_Label, string First_column_Data_Type, string Remaining_Columns_Data_Type, DataTable dtData, bool dualAxisForLastColumn = false)
        {
            string Output_Graph_HTML = "";

            Output_Graph_HTML = addLine(Output_Graph_HTML, "<html>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<head>");
            // The library loads in the head, so Chart is already defined when the inline script
            // near the end of the body runs.
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<script src='https://cdnjs.cloudflare.com/ajax/libs/Chart.js/2.5.0/Chart.min.js'></script>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<meta name='viewport' content='width = device - width, initial - scale = 1.0'>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</head>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<body>");
            // The header comes before the chart div, and that div's 90px top padding keeps the
            // canvas below the floated header.
            Output_Graph_HTML = addLine(Output_Graph_HTML, getCompanyLogoAndHeaderTextAsHTML(Chart_Name, Sub_Title));

            Output_Graph_HTML = addLine(Output_Graph_HTML, "<div style='width: 100%; height: 90%; padding-top: 90px;'>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<canvas id='line-chart'></canvas>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</div>");
            // The script is placed after the canvas so that getElementById finds the element when
            // the script runs.
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<script type='text/javascript'>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "new Chart(document.getElementById('line-chart'), {");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "type: 'line',");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "data: {");

            string Line3_labels = "";
            foreach (DataRow dr in dtData.Rows)
            {
                string dataPoint = "";
                // For a non-string first column, an empty label becomes "0". A string label is
                // written as it stands, without added quotes.
                if (First_column_Data_Type == "string")
                {
                    dataPoint = dr[0].ToString() ?? "";
                }
                else
                {
                    dataPoint = dr[0].ToString() != "" ? dr[0].ToString() : "0";
                }
                // Labels are joined with commas and no leading comma. For example, rows labelled
                // 1, 2 and 3 give "labels: [1,2,3],".
                Line3_labels = Line3_labels == "" ? dataPoint : Line3_labels + "," + dataPoint;
            }
            Output_Graph_HTML = addLine(Output_Graph_HTML, "labels: [" + Line3_labels + "],");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "datasets: [");

            int count = 0;
            foreach (DataColumn col in dtData.Columns)
            {
                // count starts at 0 and the first column is skipped, so a table with columns X, A
                // and B writes exactly two datasets, A and B.
                if (count != 0) // Skip the first column which is just x axis labels
                {
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "{");
                    string lineData = "";
                    foreach (DataRow dr in dtData.Rows)
                    {
                        string dataPoint = "";
                        if (Remaining_Columns_Data_Type == "string")
                        {
                            dataPoint = "'" + dr[col.ColumnName].ToString().ToString() + "'";
                        }
                        else
                        {
                            // Numeric cells have their commas stripped and NaN turned into 0. For
                            // example, "1,234.5" becomes 1234.5 and an empty cell becomes 0, so
                            // the data array holds only plain numbers.
                            dataPoint = dr[col.ColumnName].ToString() != "" ? dr[col.ColumnName].ToString().Replace(",", "").Replace(",", "").Replace("NaN", "0") : "0";
                        }
                        lineData = lineData == "" ? dataPoint : lineData + "," + dataPoint;
                    }

                    Output_Graph_HTML = addLine(Output_Graph_HTML, "data: [" + lineData + "],");
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "label: '" + col.ColumnName + "',");
                    Output_Graph_HTML = addLine(Output_Graph_HTML, " lineTension: 0,");
                    // With dual axes, the last column is drawn against axis B and every other
                    // series against axis A. For columns X, A, B and C, series A and B use the
                    // left axis A and series C uses the right axis B. These ids must match the
                    // yAxes ids written at 190.
                    if (dualAxisForLastColumn)
                    {
                        if (col == dtData.Columns[dtData.Columns.Count - 1])
                        {
                            Output_Graph_HTML = addLine(Output_Graph_HTML, "yAxisID: 'B',");
                        }
                        else
                        {
                            Output_Graph_HTML = addLine(Output_Graph_HTML, "yAxisID: 'A',");
                        }
                    }
                    // A colour string of three characters or fewer becomes black in
                    // getRGBColorAsHexColor.
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "borderColor: '" + getRGBColorAsHexColor(col.ExtendedProperties["color"].ToString()) + "',");
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "fill: false,");
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "},");
                }
                count++;
            }
            // The last text appended ends with "},", so removing one character drops the comma
            // after the final dataset before the array closes.
            Output_Graph_HTML = Output_Graph_HTML.Remove(Output_Graph_HTML.Length - 1, 1); // Remove last comman ,
            Output_Graph_HTML = addLine(Output_Graph_HTML, " ]"); // End dataSets Array
            Output_Graph_HTML = addLine(Output_Graph_HTML, "},");// End DATA
            Output_Graph_HTML = addLine(Output_Graph_HTML, "options: {");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "  title: {");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "display: false},");

            Output_Graph_HTML = addLine(Output_Graph_HTML, "legend: { labels: { fontColor: '#000000' } },");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "scales: {");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "xAxes: [{ display: true, fontColor: '#000000', gridLines: { display: true, color: '#000000' },  scaleLabel: { display: false }  }],");
            if (dualAxisForLastColumn)
            {
                // Axis A sits on the left in black and axis B on the right in red, so the last
                // series reads against its own scale.
                Output_Graph_HTML = addLine(Output_Graph_HTML, "yAxes: [{id: 'A', type: 'linear', position: 'left', display: true, fontColor: '#000000', gridLines: { display: true, color: '#000000' },  scaleLabel: { display: false }  }, {id: 'B', type: 'linear', position: 'right', display: true, fontColor: '#FF0000', gridLines: { display: true, color: '#FF0000' },  scaleLabel: { display: false }  }]");
            }
            else
            {
                Output_Graph_HTML = addLine(Output_Graph_HTML, "yAxes: [{ display: true, fontColor: '#000000', gridLines: { display: true, color: '#000000' },  scaleLabel: { display: false }  }]");
            }
            Output_Graph_HTML = addLine(Output_Graph_HTML, "},");//End of SCALES
            Output_Graph_HTML = addLine(Output_Graph_HTML, "responsive: true,");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "maintainAspectRatio: false");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "}");//End OF OPTIONS
            Output_Graph_HTML = addLine(Output_Graph_HTML, "});");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</script>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</body>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</html>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "");

            return Output_Graph_HTML;
        }

        /// <summary>
        /// Builds a Chart.js bar chart page that follows the same column rules as
        /// createLineGraphHTML. A string first column becomes a quoted label that shows the row's
        /// total, and stacked piles the series on top of one another. The axis label parameters
        /// take no part in the output.
        /// </summary>
        public static string createBarGraphHTML(string Chart_Name, string Sub_Title, string Y_Axis_Label, string X_Axis_Label, string First_column_Data_Type, string Remaining_Columns_Data_Type, DataTable dtData, bool stacked)
        {
            string Output_Graph_HTML = "";

            Output_Graph_HTML = addLine(Output_Graph_HTML, "<html>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<head>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<script src='https://cdnjs.cloudflare.com/ajax/libs/Chart.js/2.5.0/Chart.min.js'></script>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<meta name='viewport' content='width = device - width, initial - scale = 1.0'>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</head>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<body>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, getCompanyLogoAndHeaderTextAsHTML(Chart_Name, Sub_Title));

            Output_Graph_HTML = addLine(Output_Graph_HTML, "<div style='width: 100%; height: 90%; padding-top: 90px;'>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<canvas id='bar-chart'></canvas>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</div>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<script type='text/javascript'>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "new Chart(document.getElementById('bar-chart'), {");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "type: 'bar',");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "data: {");

            string Line3_labels = "";
            foreach (DataRow dr in dtData.Rows)
            {
                string dataPoint = "";
                if (First_column_Data_Type == "string")
                {
                    // The total is built again for each row, from every column after the first.
                    double total = 0;
                    for (var i = 1; i < dtData.Columns.Count; i++)
                    {
                        total = dr[i].ToString() != "" ? total + Convert.ToDouble(dr[i].ToString()) : total;
                    }
                    // Apostrophes are removed from the name so the quoted label stays whole. For
                    // example, the name Line A with cells 3 and 4.6 gives a total of 7.6, and N0
                    // makes the label 'Line A (8 Hrs)'.
                    dataPoint = "'" + dr[0].ToString().Replace("'", "") + " (" + total.ToString("N0") + " Hrs)'";
                }
                else
                {
                    dataPoint = dr[0].ToString() != "" ? dr[0].ToString() : "0";
                }
                Line3_labels = Line3_labels == "" ? dataPoint : Line3_labels + "," + dataPoint;
            }
            Output_Graph_HTML = addLine(Output_Graph_HTML, "labels: [" + Line3_labels + "],");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "datasets: [");

            int count = 0;
            foreach (DataColumn col in dtData.Columns)
            {
                if (count != 0) // Skip the first column which is just x axis labels
                {
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "{");
                    string lineData = "";
                    foreach (DataRow dr in dtData.Rows)
                    {
                        string dataPoint = "";
                        if (Remaining_Columns_Data_Type == "string")
                        {
                            dataPoint = "'" + dr[col.ColumnName].ToString().ToString() + "'";
                        }
                        else
                        {
                            // Commas are stripped and NaN becomes 0, as in the line chart, so each
                            // bar value is a plain number.
                            dataPoint = dr[col.ColumnName].ToString() != "" ? dr[col.ColumnName].ToString().Replace(",", "").Replace("NaN", "0") : "0";
                        }
                        lineData = lineData == "" ? dataPoint : lineData + "," + dataPoint;
                    }

                    Output_Graph_HTML = addLine(Output_Graph_HTML, "data: [" + lineData + "],");
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "label: '" + col.ColumnName + "',");
                    // This is the last property in the dataset, so it is written without a
                    // trailing comma.
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "backgroundColor: '" + getRGBColorAsHexColor(col.ExtendedProperties["color"].ToString()) + "'");
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "},");
                }
                count++;
            }
            // The text ends with the "}," of the last dataset, and only that trailing comma is
            // removed.
            Output_Graph_HTML = Output_Graph_HTML.Remove(Output_Graph_HTML.Length - 1, 1); // Remove last comman ,
            Output_Graph_HTML = addLine(Output_Graph_HTML, " ]"); // End dataSets Array
            Output_Graph_HTML = addLine(Output_Graph_HTML, "},");// End DATA
            Output_Graph_HTML = addLine(Output_Graph_HTML, "options: {");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "  title: {");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "display: false,");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "display: false},");

            Output_Graph_HTML = addLine(Output_Graph_HTML, "legend: { labels: { fontColor: '#000000' } },");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "scales: {");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "xAxes: [{ display: true, fontColor: '#000000', gridLines: { display: true, color: '#000000' },  scaleLabel: { display: false }  }],");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "yAxes: [{ display: true, fontColor: '#000000', gridLines: { display: true, color: '#000000' },  scaleLabel: { display: false }  }]");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "},");//End of SCALES
            Output_Graph_HTML = addLine(Output_Graph_HTML, "responsive: true,");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "maintainAspectRatio: false");
            // maintainAspectRatio was written without a trailing comma. The leading comma here
            // therefore continues the options object before it closes at 298.
            if (stacked)
            {
                Output_Graph_HTML = addLine(Output_Graph_HTML, ",scales: {xAxes: [{ stacked: true }], yAxes: [{ stacked: true }]}");
            }
            Output_Graph_HTML = addLine(Output_Graph_HTML, "}");//End OF OPTIONS
            Output_Graph_HTML = addLine(Output_Graph_HTML, "});");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</script>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</body>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</html>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "");

            return Output_Graph_HTML;
        }

        /// <summary>
        /// Builds a Chart.js radar chart page using the same label, dataset and colour rules as
        /// createLineGraphHTML, without lineTension or dual axes. It reuses the 'line-chart' canvas
        /// id, which is defined and used only within this page.
        /// </summary>
        public static string createRadarGraphHTML(string Chart_Name, string Sub_Title, string Y_Axis_Label, string X_Axis_Label, string First_column_Data_Type, string Remaining_Columns_Data_Type, DataTable dtData)
        {
            string Output_Graph_HTML = "";

            Output_Graph_HTML = addLine(Output_Graph_HTML, "<html>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<head>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<script src='https://cdnjs.cloudflare.com/ajax/libs/Chart.js/2.5.0/Chart.min.js'></script>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<meta name='viewport' content='width = device - width, initial - scale = 1.0'>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</head>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<body>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, getCompanyLogoAndHeaderTextAsHTML(Chart_Name, Sub_Title));

            Output_Graph_HTML = addLine(Output_Graph_HTML, "<div style='width: 100%; height: 90%; padding-top: 90px;'>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<canvas id='line-chart'></canvas>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</div>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "<script type='text/javascript'>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "new Chart(document.getElementById('line-chart'), {");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "type: 'radar',");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "data: {");

            string Line3_labels = "";
            foreach (DataRow dr in dtData.Rows)
            {
                string dataPoint = "";
                if (First_column_Data_Type == "string")
                {
                    dataPoint = dr[0].ToString() ?? "";
                }
                else
                {
                    dataPoint = dr[0].ToString() != "" ? dr[0].ToString() : "0";
                }
                Line3_labels = Line3_labels == "" ? dataPoint : Line3_labels + "," + dataPoint;
            }
            Output_Graph_HTML = addLine(Output_Graph_HTML, "labels: [" + Line3_labels + "],");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "datasets: [");

            int count = 0;
            foreach (DataColumn col in dtData.Columns)
            {
                if (count != 0) // Skip the first column which is just x axis labels
                {
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "{");
                    string lineData = "";
                    foreach (DataRow dr in dtData.Rows)
                    {
                        string dataPoint = "";
                        if (Remaining_Columns_Data_Type == "string")
                        {
                            dataPoint = "'" + dr[col.ColumnName].ToString().ToString() + "'";
                        }
                        else
                        {
                            dataPoint = dr[col.ColumnName].ToString() != "" ? dr[col.ColumnName].ToString().Replace(",", "").Replace("NaN", "0") : "0";
                        }
                        lineData = lineData == "" ? dataPoint : lineData + "," + dataPoint;
                    }

                    Output_Graph_HTML = addLine(Output_Graph_HTML, "data: [" + lineData + "],");
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "label: '" + col.ColumnName + "',");
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "borderColor: '" + getRGBColorAsHexColor(col.ExtendedProperties["color"].ToString()) + "',");
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "fill: false,");
                    Output_Graph_HTML = addLine(Output_Graph_HTML, "},");
                }
                count++;
            }
            Output_Graph_HTML = Output_Graph_HTML.Remove(Output_Graph_HTML.Length - 1, 1); // Remove last comman ,
            Output_Graph_HTML = addLine(Output_Graph_HTML, " ]"); // End dataSets Array
            Output_Graph_HTML = addLine(Output_Graph_HTML, "},");// End DATA
            Output_Graph_HTML = addLine(Output_Graph_HTML, "options: {");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "  title: {");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "display: false},");

            Output_Graph_HTML = addLine(Output_Graph_HTML, "legend: { labels: { fontColor: '#000000' } },");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "scales: {");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "xAxes: [{ display: true, fontColor: '#000000', gridLines: { display: true, color: '#000000' },  scaleLabel: { display: false }  }],");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "yAxes: [{ display: true, fontColor: '#000000', gridLines: { display: true, color: '#000000' },  scaleLabel: { display: false }  }]");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "},");//End of SCALES
            Output_Graph_HTML = addLine(Output_Graph_HTML, "responsive: true,");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "maintainAspectRatio: false");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "}");//End OF OPTIONS
            Output_Graph_HTML = addLine(Output_Graph_HTML, "});");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</script>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</body>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "</html>");
            Output_Graph_HTML = addLine(Output_Graph_HTML, "");

            return Output_Graph_HTML;
        }

        /// <summary>
        /// For example, a date in month 3 comes out with month 2 in the expression. The time part
        /// of the DateTime is dropped.
        /// </summary>
        public static string getDateAsGoogleString(DateTime date)
        {
            // Builds a script Date expression set to midnight; script months count from 0.
            return "new Date(" + date.Year.ToString() + "," + (date.Month - 1).ToString() + "," + date.Day.ToString() + ",0,0,0)";
        }

        /// <summary>
        /// The newline goes before the line, not after it. A page therefore starts with a break and
        /// ends with the line added last, and builders that pass "" as their final line finish with
        /// a trailing break.
        /// </summary>
        private static string addLine(string text, string line)
        {
            text = text + System.Environment.NewLine + line;
            return text;
        }

        /// <summary>
        /// Text longer than three characters goes to StockColorScheme for parsing, and anything
        /// shorter, such as an empty string, gives black. If the parse yields R 12, G 34 and B 56,
        /// X2 writes each as two uppercase hex digits, giving "#0C2238".
        /// </summary>
        public static string getRGBColorAsHexColor(string RGB)
        {
            if (RGB.Length > 3)
            {
                Color color = StockColorScheme.convertStringRGBtoRGB(RGB);
                return "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
            }
            else
            {
                return "#000000";
            }
        }

        public static string getRandomRGBColor()
        {
            // Each component runs from 0 to 249, so the shortest result, "0,0,0", is five
            // characters long and passes the length test in getRGBColorAsHexColor.
            int R = random.Next(250);
            int B = random.Next(250);
            int G = random.Next(250);
            return R.ToString() + "," + B.ToString() + "," + G.ToString();
        }

        public static string getRandomHexColor()
        {
            // Next(0x1000000) gives a value from 0 to 16777215, and X6 pads it to six hex digits,
            // so 255 gives "#0000FF".
            return string.Format("#{0:X6}", random.Next(0x1000000)); // = "#A197B9"
        }
    }
}
