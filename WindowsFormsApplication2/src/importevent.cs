using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Writes the event records (events) of a month or of a range of days to a CSV file, with the
    /// columns and headers of the event view, read from the database that databaseinfo selects:
    /// MySQL or SQL Server when its statu is "1", otherwise the local file.
    /// </summary>
    public partial class importevent : Form
    {
        public importevent()
        {
            InitializeComponent();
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
            string from;
            string to;
            logdatabase.period(monthlyradioButton, monthdateTimePicker, fromdateTimePicker, todateTimePicker, out from, out to);
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                DataTable rows = new DataTable();
                if (logdatabase.run(this, "SELECT eventtime,ip,pdu,event FROM events WHERE eventtime >= @from AND eventtime < @to ORDER BY eventtime DESC",
                    new Dictionary<string, string> { { "@from", from }, { "@to", to } }, rows) >= 0)
                {
                    try
                    {
                        // The headers of the event view, in the order of the query's columns.
                        logdatabase.write(saveFileDialog1.FileName, new string[] { "Time", "IP", "PDU", "Event" }, rows);
                        MessageBox.Show(rows.Rows.Count + " event records exported to " + saveFileDialog1.FileName + ".", Text);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Text);
                    }
                }
            }
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
