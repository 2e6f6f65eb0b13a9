/*
 * Rebuilds chart1 each time the comboBox1 selection changes, plotting one measured quantity over
 * time from rows already loaded into dataGridView4. The string field level picks the layout. Level
 * "1" splits each "/"-joined cell into up to three spline series. Level "0" plots one fixed
 * column. Level "2" either plots a column offset from the selected index, when the first item is
 * "VA", or picks a fixed column per index depending on what pduadd returns for a fixed OID and
 * deviceid. Each branch that draws clears the series and sets the second chart title first, and
 * the axis styling at the end runs on every path except the "VA" one.
 */
using MySql.Data.MySqlClient;
using SnmpSharpNet;
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {
        /// <summary>
        /// Reads comboBox1.SelectedIndex many times through int.Parse(ToString()), which yields the
        /// same integer back. The method expects level and dataGridView4 to be filled before the
        /// selection changes, and it expects chart1 to have at least two titles and one chart area.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The order of each array must match the combo box index, because the entry at that
            // index names the series and is used again to look it up when adding points.
            // secondSeriesNames covers indexes 0–5 and thirdSeriesNames covers 0–3.
            string[] firstSeriesNames = new string[9]{ "Current", "Voltage", "Freq", "PF", "Temp1", "Humidity1", "Kw", "Kwh", "A" };
            string[] secondSeriesNames = new string[6]{ "Current2", "Voltage2", "Freq2", "PF2", "Temp2", "Humidity2" };
            string[] thirdSeriesNames = new string[4]{ "Current3", "Voltage3", "Freq3", "PF3" };
            if (level == "1")
            {
                // Single & evaluates both sides, so pduadd runs on every selection even when the
                // index is above 3. Index 0–3 is also the only range thirdSeriesNames covers.
                if ((int.Parse(comboBox1.SelectedIndex.ToString()) <= 3) & (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid) == "N/A"))
                {
                    if (int.Parse(comboBox1.SelectedIndex.ToString()) == 0)
                    {
                        chart1.Titles[1].Text = "Current(Amp)";
                    }
                    if (int.Parse(comboBox1.SelectedIndex.ToString()) == 1)
                    {
                        chart1.Titles[1].Text = "Voltage(V)";
                    }
                    if (int.Parse(comboBox1.SelectedIndex.ToString()) == 2)
                    {
                        chart1.Titles[1].Text = "Freq(Hz)";
                    }
                    if (int.Parse(comboBox1.SelectedIndex.ToString()) == 3)
                    {
                        chart1.Titles[1].Text = "PF";
                    }
                    // Series names must be unique within the collection, so clearing first lets
                    // the same names, such as "Current", be added again on the next selection
                    // without an error.
                    chart1.Series.Clear();
                    Series series = new Series(firstSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]);
                    // The second constructor argument sets how many Y values each point of the
                    // extra series holds: two here and three for the third series.
                    Series secondSeries = new Series(secondSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())], 2);
                    Series thirdSeries = new Series(thirdSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())], 3);
                    chart1.Series.Add(series);
                    chart1.Series.Add(secondSeries);
                    chart1.Series.Add(thirdSeries);
                    chart1.Series[0].ChartType = SeriesChartType.Spline;
                    chart1.Series[1].ChartType = SeriesChartType.Spline;
                    chart1.Series[2].ChartType = SeriesChartType.Spline;
                    // Only the first series gets a DateTime X type. At this level, X values come
                    // from column 0 of each row, not column 1 as in the other levels.
                    chart1.Series[0].XValueType = ChartValueType.DateTime;
                    for (int i = 0; i < dataGridView4.Rows.Count; i++)
                    {
                        // Column 0 holds the timestamp and column index+1 holds the reading. The
                        // reading is one "/"-separated string, so "10.2/10.5/9.8" splits into
                        // three values plotted at the same time, one point per row in each series.
                        // A single value ("4.2") gives only the first point, an empty one none.
                        string[] readingParts = dataGridView4.Rows[i].Cells[int.Parse(comboBox1.SelectedIndex.ToString()) + 1].Value.ToString().Split('/');
                        // The parts of this row, once.
                        {
                            if (readingParts[0] != "") chart1.Series[firstSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]].Points.AddXY(dataGridView4.Rows[i].Cells[0].Value, new object[] { readingParts[0] });
                            // The length checks make the second and third series optional per row.
                            // For example, "10.2/10.5" adds a point to Current and to Current2 but
                            // not to Current3.
                            if (readingParts.Length > 1) chart1.Series[secondSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]].Points.AddXY(dataGridView4.Rows[i].Cells[0].Value, new object[] { readingParts[1] });
                            if (readingParts.Length > 2) chart1.Series[thirdSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]].Points.AddXY(dataGridView4.Rows[i].Cells[0].Value, new object[] { readingParts[2] });
                        }
                    }
                }
                else if ((int.Parse(comboBox1.SelectedIndex.ToString()) == 4) || (int.Parse(comboBox1.SelectedIndex.ToString()) == 5))
                {
                    if (int.Parse(comboBox1.SelectedIndex.ToString()) == 4)
                    {
                        chart1.Titles[1].Text = "Temp(°C)";
                    }
                    if (int.Parse(comboBox1.SelectedIndex.ToString()) == 5)
                    {
                        chart1.Titles[1].Text = "Humidity(%)";
                    }
                    chart1.Series.Clear();
                    // Temperature and humidity have two channels, so only the first two name
                    // arrays are used; thirdSeriesNames has no entry at 4 or 5.
                    Series series = new Series(firstSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]);
                    Series secondSeries = new Series(secondSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())], 2);
                    chart1.Series.Add(series);
                    chart1.Series.Add(secondSeries);
                    chart1.Series[0].ChartType = SeriesChartType.Spline;
                    chart1.Series[1].ChartType = SeriesChartType.Spline;
                    for (int i = 0; i < dataGridView4.Rows.Count; i++)
                    {
                        // Only two parts are read here, so "23.5/24.1" gives the Temp1 and Temp2
                        // points, one of each per row. A cell without "/" makes readingParts[1]
                        // throw.
                        string[] readingParts = dataGridView4.Rows[i].Cells[int.Parse(comboBox1.SelectedIndex.ToString()) + 1].Value.ToString().Split('/');
                        // The two parts of this row, once.
                        {
                            chart1.Series[firstSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]].Points.AddXY(dataGridView4.Rows[i].Cells[0].Value, new object[] { readingParts[0] });
                            chart1.Series[secondSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]].Points.AddXY(dataGridView4.Rows[i].Cells[0].Value, new object[] { readingParts[1] });
                        }
                    }
                }
            }
            // Level "0" takes X from column 1 and Y from column 2. Only index 0 adds a series.
            // Index 1 sets the title, and the chart is then cleared with nothing added; other
            // indexes end the same way.
            if (level == "0")
            {
                if (int.Parse(comboBox1.SelectedIndex.ToString()) == 1)
                {
                    chart1.Titles[1].Text = "Voltage(V)";
                }
                chart1.Series.Clear();
                if (comboBox1.SelectedIndex.ToString() == "0")
                {
                    Series series = new Series(firstSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]);
                    chart1.Series.Add(series);
                    chart1.Series[0].ChartType = SeriesChartType.Spline;
                    for (int j = 0; j < dataGridView4.Rows.Count; j++)
                    {
                        string y = dataGridView4.Rows[j].Cells[2].Value.ToString();
                        chart1.Series[firstSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]].Points.AddXY(dataGridView4.Rows[j].Cells[1].Value, new object[] { y });
                    }
                }
            }
            // Level "2" has two layouts. The item list decides between them first, and only the
            // non-"VA" layout consults pduadd.
            if (level == "2")
            {
                // When the first item is "VA", the item text names both the series and the title,
                // and the reading column is the index plus two. For example, index 0 reads column
                // 2 and index 3 reads column 5, with X from column 1.
                if (comboBox1.Items[0].ToString() == "VA")
                {
                    chart1.Series.Clear();
                    Series series = new Series(comboBox1.Items[comboBox1.SelectedIndex].ToString());
                    chart1.Titles[1].Text = comboBox1.Items[comboBox1.SelectedIndex].ToString();
                    chart1.Series.Add(series);
                    chart1.Series[0].ChartType = SeriesChartType.Spline;
                    for (int i = 0; i < dataGridView4.Rows.Count; i++)
                    {
                        string y = dataGridView4.Rows[i].Cells[comboBox1.SelectedIndex + 2].Value.ToString();
                        chart1.Series[comboBox1.Items[comboBox1.SelectedIndex].ToString()].Points.AddXY(dataGridView4.Rows[i].Cells[1].Value, new object[] { y });
                    }
                    // Returning here skips the axis styling at the end of the method, so the chart
                    // keeps whatever axis settings it had before.
                    return;
                }
                if (int.Parse(comboBox1.SelectedIndex.ToString()) == 1)
                {
                    chart1.Titles[1].Text = "Voltage(V)";
                }
                chart1.Series.Clear();
                // pduadd is called with the same OID as in the level "1" check. Its result chooses
                // between the per-index fixed columns below and the single Current plot in the
                // else branch.
                if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid) != "N/A")
                {
                    // Each index reads its own column, always with X from column 1: index 1 reads
                    // column 4, index 3 reads column 6 and index 0 reads column 5. Index 2 leaves
                    // the chart cleared.
                    if (comboBox1.SelectedIndex.ToString() == "1")
                    {
                        Series series = new Series(firstSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]);
                        chart1.Titles[1].Text = "Voltage(V)";
                        chart1.Series.Add(series);
                        chart1.Series[0].ChartType = SeriesChartType.Spline;
                        for (int k = 0; k < dataGridView4.Rows.Count; k++)
                        {
                            string reading = dataGridView4.Rows[k].Cells[4].Value.ToString();
                            chart1.Series[firstSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]].Points.AddXY(dataGridView4.Rows[k].Cells[1].Value, new object[] { reading });
                        }
                    }
                    if (comboBox1.SelectedIndex.ToString() == "3")
                    {
                        Series series = new Series(firstSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]);
                        chart1.Titles[1].Text = "PF";
                        chart1.Series.Add(series);
                        chart1.Series[0].ChartType = SeriesChartType.Spline;
                        for (int k = 0; k < dataGridView4.Rows.Count; k++)
                        {
                            string reading = dataGridView4.Rows[k].Cells[6].Value.ToString();
                            chart1.Series[firstSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]].Points.AddXY(dataGridView4.Rows[k].Cells[1].Value, new object[] { reading });
                        }
                    }
                    if (comboBox1.SelectedIndex.ToString() == "0")
                    {
                        // This literal name must stay equal to firstSeriesNames[0], because points
                        // are added by looking that name up.
                        Series series = new Series("Current");
                        // Inside this block the index is already 0, so this check always holds,
                        // and the title becomes "Current" without the "(Amp)" unit used at level
                        // "1".
                        if (int.Parse(comboBox1.SelectedIndex.ToString()) == 0)
                        {
                            chart1.Titles[1].Text = "Current";
                        }
                        chart1.Series.Add(series);
                        chart1.Series[0].ChartType = SeriesChartType.Spline;
                        for (int k = 0; k < dataGridView4.Rows.Count; k++)
                        {
                            string reading = dataGridView4.Rows[k].Cells[5].Value.ToString();
                            chart1.Series[firstSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]].Points.AddXY(dataGridView4.Rows[k].Cells[1].Value, new object[] { reading });
                        }
                    }
                }
                else if (comboBox1.SelectedIndex.ToString() == "0")
                {
                    // When pduadd returns "N/A" only index 0 is plotted, reading column 2 for Y
                    // and column 1 for X, the same columns as level "0".
                    Series series = new Series(firstSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]);
                    chart1.Series.Add(series);
                    chart1.Series[0].ChartType = SeriesChartType.Spline;
                    for (int k = 0; k < dataGridView4.Rows.Count; k++)
                    {
                        string reading = dataGridView4.Rows[k].Cells[2].Value.ToString();
                        chart1.Series[firstSeriesNames[int.Parse(comboBox1.SelectedIndex.ToString())]].Points.AddXY(dataGridView4.Rows[k].Cells[1].Value, new object[] { reading });
                    }
                }
            }
            // A grid LineWidth of 0 removes the major grid lines on both axes, while the X axis
            // line itself stays 1 pixel wide.
            chart1.ChartAreas[0].AxisY.MajorGrid.LineWidth = 0;
            chart1.ChartAreas[0].AxisX.LineWidth = 1;
            chart1.ChartAreas[0].AxisX.MajorGrid.LineWidth = 0;
        }
    }
}
