using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Writes a device's power readings (pduinfo) of a month or of a range of days to an Excel
    /// workbook through Excel automation, read from the database that databaseinfo selects: MySQL
    /// or SQL Server when its statu is "1", otherwise the local file.
    /// </summary>
    public partial class importpowerinfo : Form
    {
        public importpowerinfo()
        {
            InitializeComponent();
        }

        private void importpowerinfo_Load(object sender, EventArgs e)
        {
            logdatabase.devices(this, devicecomboBox);
        }

        private void dailyradioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Daily uses the two range pickers, Monthly the month picker.
            fromdateTimePicker.Enabled = dailyradioButton.Checked;
            todateTimePicker.Enabled = dailyradioButton.Checked;
            monthdateTimePicker.Enabled = !dailyradioButton.Checked;
        }

        private void exportbutton_Click(object sender, EventArgs e)
        {
            string device = devicecomboBox.Text;
            string from;
            string to;
            logdatabase.period(monthlyradioButton, monthdateTimePicker, fromdateTimePicker, todateTimePicker, out from, out to);
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                DataTable rows = new DataTable();
                if (logdatabase.run(this, "SELECT pdudate,pducurrent,pduv,pduva,pdukwh,pdupf,pdufreq,pdutemp,pduhumidity FROM pduinfo WHERE ip = @ip AND pdudate >= @from AND pdudate < @to ORDER BY pdudate DESC",
                    new Dictionary<string, string> { { "@ip", device }, { "@from", from }, { "@to", to } }, rows) >= 0)
                {
                    try
                    {
                        Excel.Application xlApp = new Excel.Application();
                        Excel.Workbook xlWorkBook = xlApp.Workbooks.Add();
                        Excel.Worksheet xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets[1];
                        // Row 1 holds the headers of the device's Log view (with the VA and kWh
                        // readings beside them), in the order of the query's columns; a row a
                        // reading below it.
                        string[] headers = new string[] { "Date", "Current", "Voltage", "VA", "Kwh", "PF", "Freq.", "Temp.", "Humidity" };
                        for (int j = 0; j < headers.Length; j++)
                        {
                            xlWorkSheet.Cells[1, j + 1] = headers[j];
                        }
                        for (int i = 0; i < rows.Rows.Count; i++)
                        {
                            for (int j = 0; j < rows.Columns.Count; j++)
                            {
                                // The readings go in as numbers, the date and any other text as
                                // it is stored.
                                string value = rows.Rows[i][j].ToString();
                                double number;
                                if (j > 0 && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                                {
                                    xlWorkSheet.Cells[i + 2, j + 1] = number;
                                }
                                else
                                {
                                    xlWorkSheet.Cells[i + 2, j + 1] = value;
                                }
                            }
                        }
                        xlWorkBook.SaveAs(saveFileDialog1.FileName);
                        xlWorkBook.Close();
                        xlApp.Quit();

                        releaseObject(xlWorkSheet);
                        releaseObject(xlWorkBook);
                        releaseObject(xlApp);
                        MessageBox.Show(rows.Rows.Count + " power readings exported to " + saveFileDialog1.FileName + ".", Text);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Text);
                    }
                }
            }
        }

        /// <summary>
        /// ReleaseComObject throws ArgumentException for an object that is not a COM wrapper, and
        /// that exception is swallowed. A full garbage collection runs in every case.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception)
            {
                obj = null;
            }
            finally
            {
                GC.Collect();
            }
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
