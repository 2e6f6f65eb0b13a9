/*
 * Polls one power distribution unit over SNMP v1 and shows its state on the form. pduinfothread
 * runs on a worker thread with the device address as its argument. It reads a display temperature
 * unit from a local Access file and probes the device once, stopping if that probe throws. It then
 * gathers values one at a time, mostly through pduadd, and treats the string "N/A" as an
 * unreadable value. Each change to a control goes through ui, which runs it on the UI thread and
 * waits, so locals computed before a call are final when the control reads them. The poll sets
 * deviceid, sccess, mac and, in one layout, pduname on the form, and adds to warningCount and
 * criticalCount.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SnmpSharpNet;

namespace WindowsFormsApplication2
{
  public partial class Form3 : Form
  {
    /// <summary>
    /// Takes the device address as o, which must be non-null because ToString is called on it. The
    /// work runs in a fixed order: clear the labels, probe, fill the outlet grid, then device text,
    /// power lines, phase limits, sensors, phase currents and finally the ATS view. A later step
    /// can overwrite text that an earlier one wrote.
    /// </summary>
    private void pduinfothread(object o)
    {
      // The window's other threads leave this check off. This method reads and writes the
      // controls only through ui(), on the UI thread.
      Control.CheckForIllegalCrossThreadCalls = false;
      string ipAddress = o.ToString();
      // Stays empty unless the query returns a row. The display code only tests it for "f" and
      // "c", so an empty value shows each reading in the unit the device reports.
      string temperatureUnit = "";
      // Reads the display temperature unit. Open is outside the try, so a missing database throws
      // out of this method. A failed read is ignored and leaves temperatureUnit empty. With several
      // rows, the last one wins.
      OleDbConnection oleDbConnection = new OleDbConnection();
      // The path is fixed. The Jet 4.0 provider it names is a 32-bit OLE DB provider, so the
      // process must run as 32-bit for Open to succeed.
      oleDbConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
      oleDbConnection.Open();
      try
      {
        OleDbCommand oleDbCommand = new OleDbCommand();
        oleDbCommand.CommandType = CommandType.Text;
        oleDbCommand.Connection = oleDbConnection;
        oleDbCommand.CommandText = "SELECT temperature FROM stmp";
        OleDbDataReader reader = oleDbCommand.ExecuteReader();
        DataTable dataTable = new DataTable();
        int fieldCount = reader.FieldCount;
        for (int index = 0; index < fieldCount; ++index)
        {
          string name = reader.GetName(index);
          dataTable.Columns.Add(name);
        }
        while (reader.Read())
        {
          string[] strArray1 = new string[fieldCount];
          temperatureUnit = reader[0].ToString();
        }
        reader.Close();
        oleDbCommand.Dispose();
        oleDbConnection.Close();
      }
      catch (Exception ex)
      {
      }
      // Every pduadd call below is passed this field rather than the local ipAddress.
      this.deviceid = ipAddress;
      // Running sum in amps of the per-outlet currents. The ui delegates near the end capture it
      // and read it only after the outlet loop has finished.
      float outletCurrentTotal = 0.0f;
      // Clears every text the poll later builds with +=, so values do not pile up across polls.
      // The phase labels are reset to their captions because the threshold text is appended to
      // them.
      ui(delegate
      {
        this.label13.Text = "";
        this.label14.Text = "";
        this.label6.Text = "";
        this.label7.Text = "";
        this.label11.Text = "";
        this.label12.Text = "";
        this.label15.Text = "";
        this.label5.Text = "";
        this.powerinfo.Text = "";
        this.phase1.Text = "Phase 1    ";
        this.phase2.Text = "Phase 2    ";
        this.phase3.Text = "Phase 3    ";
      });
      // SNMP v1 with the community "public", used for the probe and for the outlet-count request
      // in the second layout.
      AgentParameters agentParameters = new AgentParameters(new OctetString("public"));
      agentParameters.Version = SnmpVersion.Ver1;
      // Port 161, a 1000 ms timeout and no retries, so an unreachable device costs about one
      // second before the probe throws.
      UdpTarget udpTarget = new UdpTarget((IPAddress) new IpAddress(this.deviceid), 161, 1000, 0);
      Pdu probePdu = new Pdu(PduType.Get);
      // The probe asks for the same value that is later split into the outlet count. Here the
      // request serves only as a reachability test.
      probePdu.VbList.Add(".1.3.6.1.4.1.17420.1.2.5.0");
      SnmpV1Packet response;
      try
      {
        // sccess turns 2 only if Request throws. The reply itself is not examined.
        this.sccess = 1;
        response = (SnmpV1Packet) udpTarget.Request(probePdu, agentParameters);
      }
      catch (Exception ex1)
      {
        this.sccess = 2;
      }
      // On failure the method ends here, leaving the labels cleared above and the rest of the
      // display as it was.
      if (this.sccess != 1)
        return;
      // Whether this value is present selects between two layouts. The grid fill below and the
      // choice of sensor 2 readings (statusReadings[6]/[7] or sensor2Temp/sensor2Humidity) both
      // depend on it.
      string pduModel = this.pduadd(".1.3.6.1.4.1.17420.2.2.9.1", this.deviceid);
      if (pduModel != "N/A")
      {
        // The value is comma-separated with the outlet count first. int.Parse throws on anything
        // else, such as "N/A", and nothing here catches that exception.
        string[] outletCountFields = this.pduadd(".1.3.6.1.4.1.17420.1.2.5.0", this.deviceid).Split(',');
        int outletCount = int.Parse(outletCountFields[0]);
        ArrayList arrayList = new ArrayList();
        // Runs once per outlet, so dataGridView1 must already have at least outletCount rows.
        // Because ui waits for each delegate, the captured index still holds this iteration's
        // value when the cell is written.
        for (int index = 1; index <= outletCount; ++index)
        {
          // A line whose current reads "N/A" shows "N/A".
          string lineCurrent = this.pduadd(string.Format(".1.3.6.1.4.1.17420.2.3.{0}.2", index), this.deviceid);
          // Column 6 gets the line current in hundredths of an amp, so 1234 shows as 12.34.
          ui(delegate { this.dataGridView1.Rows[index - 1].Cells[6].Value = (lineCurrent != "N/A" ? (float.Parse(lineCurrent) / 100f).ToString() : lineCurrent); });
        }
        // This layout has no per-phase widgets, so the captions, currents, bars and lamps of all
        // three phases are hidden.
        ui(delegate
        {
          this.phase1.Visible = false;
          this.phase2.Visible = false;
          this.phase3.Visible = false;
          this.totalCurrent1.Visible = false;
          this.totalCurrent2.Visible = false;
          this.totalCurrent3.Visible = false;
          this.TotalCurrent1image.Visible = false;
          this.TotalCurrent2image.Visible = false;
          this.TotalCurrent3image.Visible = false;
          this.pictureBox10.Visible = false;
          this.pictureBox11.Visible = false;
          this.pictureBox12.Visible = false;
        });
      }
      else
      {
        // This branch reads the outlet count straight from udpTarget rather than through pduadd,
        // reusing the probe's target and parameters. response now holds the reply to this second
        // request.
        Pdu outletCountPdu = new Pdu(PduType.Get);
        outletCountPdu.VbList.Add(".1.3.6.1.4.1.17420.1.2.5.0");
        response = (SnmpV1Packet) udpTarget.Request(outletCountPdu, agentParameters);
        string[] outletCountFields = response.Pdu.VbList[0].Value.ToString().Split(',');
        int outletCount = int.Parse(outletCountFields[0]);
        ArrayList outletReadings = new ArrayList();
        // Indexes 0-4 are the standard MIB-II system group: description, object ID, uptime,
        // contact and name. Index 4, the name, becomes pduname.
        outletReadings.Add(this.pduadd("1.3.6.1.2.1.1.1.0", this.deviceid));
        outletReadings.Add(this.pduadd("1.3.6.1.2.1.1.2.0", this.deviceid));
        outletReadings.Add(this.pduadd("1.3.6.1.2.1.1.3.0", this.deviceid));
        outletReadings.Add(this.pduadd("1.3.6.1.2.1.1.4.0", this.deviceid));
        outletReadings.Add(this.pduadd("1.3.6.1.2.1.1.5.0", this.deviceid));
        // One comma-separated list of per-outlet currents in tenths of an amp, with index 0 for
        // outlet 1. It may hold fewer entries than outletCount.
        string[] outletCurrents = this.pduadd(".1.3.6.1.4.1.17420.1.2.6.0", this.deviceid).Split(',');
        for (int index = 1; index <= outletCount; ++index)
          outletReadings.Add(this.pduadd(string.Format(".1.3.6.1.4.1.17420.1.2.9.{0}.20.0", index), this.deviceid));
        for (int index = 1; index <= outletCount; ++index)
          outletReadings.Add(this.pduadd(string.Format(".1.3.6.1.4.1.17420.1.2.9.{0}.15.0", index), this.deviceid));
        for (int index = 1; index <= outletCount; ++index)
          outletReadings.Add(this.pduadd(string.Format(".1.3.6.1.4.1.17420.1.2.9.{0}.16.0", index), this.deviceid));
        // outletReadings holds five system values at 0-4, then one block of outletCount entries for
        // each of .20, .15 and .16. For outlet n (1-based) these sit at 4+n, 4+n+outletCount and
        // 4+n+2*outletCount. With outletCount 8 the blocks are 5-12, 13-20 and 21-28, and index
        // runs 5..12.
        for (int index = 5; index <= outletCount + 4; ++index)
        {
          string outletCurrent = "N/A";
          string str4 = "N/A";
          string str5 = "N/A";
          string str6 = "N/A";
          // An outlet the list lacks shows "N/A".
          if (index - 5 < outletCurrents.Length && outletCurrents[index - 5].ToString() != "N/A")
          {
            // Tenths to amps: an entry of 53 becomes 5.3.
            outletCurrent = ((float.Parse(outletCurrents[index - 5].ToString()) / 10f)).ToString();
            // Present readings are summed in amps into outletCurrentTotal. Entries of "N/A" add
            // nothing. The sum is the fallback total current shown in totalCurrent1 when only
            // outlet1WarningLimit is readable.
            outletCurrentTotal = outletCurrentTotal + (float.Parse(outletCurrents[index - 5].ToString()) / 10f);
          }
          else if (index - 5 < outletCurrents.Length)
            outletCurrent = outletCurrents[index - 5].ToString();
          if (outletReadings[index].ToString() != "Null")
            str4 = outletReadings[index].ToString();
          if (outletReadings[index + outletCount].ToString() != "N/A")
            str5 = ((float.Parse(outletReadings[index + outletCount].ToString()) / 10f)).ToString();
          else
            str5 = outletReadings[index + outletCount].ToString();
          if (outletReadings[index + outletCount * 2].ToString() != "N/A")
            str6 = ((float.Parse(outletReadings[index + outletCount * 2].ToString()) / 10f)).ToString();
          else
            str6 = outletReadings[index + outletCount * 2].ToString();
          // An unreadable or negative reading is shown as N/A in column 3.
          ui(delegate
          {
            if (outletCurrent == "N/A" || (double.Parse(outletCurrent) * 10.0) < 0.0)
              this.dataGridView1.Rows[index - 5].Cells[3].Value = "N/A";
            else
              this.dataGridView1.Rows[index - 5].Cells[3].Value = outletCurrent;
          });
          // pduname gets the device name, the same value on every pass.
          this.pduname = outletReadings[4].ToString();
        }
      }
      // Values for the device text box. 0-2 are outlet 1's .20, .18 and .19, 3 and 4 are .2.4 and
      // .2.3, and 5-7 are the MIB-II contact, name and location.
      ArrayList deviceInfoValues = new ArrayList();
      deviceInfoValues.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.9.1.20.0", this.deviceid));
      deviceInfoValues.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.9.1.18.0", this.deviceid));
      deviceInfoValues.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.9.1.19.0", this.deviceid));
      deviceInfoValues.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.4.0", this.deviceid));
      deviceInfoValues.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.3.0", this.deviceid));
      deviceInfoValues.Add(this.pduadd(".1.3.6.1.2.1.1.4.0", this.deviceid));
      deviceInfoValues.Add(this.pduadd(".1.3.6.1.2.1.1.5.0", this.deviceid));
      deviceInfoValues.Add(this.pduadd(".1.3.6.1.2.1.1.6.0", this.deviceid));

      // Only when level is "2" is the device text filled here. This read goes through pduadd2, and
      // the list again holds tenths of an amp per outlet.
      if (this.level == "2")
      {
        string[] outletCurrents = this.pduadd2(".1.3.6.1.4.1.17420.1.2.6.0", this.deviceid).Split(',');

        // Runs on the UI thread because it reads treeView1's selection. A null SelectedNode, or an
        // Index past the end of the list, throws inside the delegate, and ui passes that exception
        // back to this thread.
        ui(delegate
        {
          // The selected outlet's current; one that reads "N/A" shows "N/A".
          string outletCurrent = outletCurrents[this.treeView1.SelectedNode.Index];
          // The text runs 1, 2, 3, a gap, then 4, name (6), contact (5), location (7), and ends
          // with the selected outlet's current in amps. Index 0 is not shown.
          this.deviceinfo.Text = string.Format("{0}\n\n{1}\n\n{2}\n\n\n\n{3}\n\n{4}\n\n{5}\n\n{6}\n\n{7}",
            deviceInfoValues[1].ToString(),
            deviceInfoValues[2].ToString(),
            deviceInfoValues[3].ToString(),
            deviceInfoValues[4].ToString(), 
            deviceInfoValues[6].ToString(), 
            deviceInfoValues[5].ToString(),
            deviceInfoValues[7].ToString(),
            outletCurrent != "N/A" ? ((float.Parse(outletCurrent) / 10f)).ToString() : outletCurrent);
        });

      }
      // statusReadings layout. 0-5 are the phase 1/2/3 threshold pairs (.12.1/.12.2 crossed with
      // .7/.8/.9). 6 and 7 are the sensor 2 readings, 8-10 the three phase currents, 11 and 12 the
      // sensor 1 readings, and 13 the value kept in mac.
      ArrayList statusReadings = new ArrayList();
      statusReadings.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.12.1.7.0", this.deviceid));
      statusReadings.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.12.2.7.0", this.deviceid));
      statusReadings.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.12.1.8.0", this.deviceid));
      statusReadings.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.12.2.8.0", this.deviceid));
      statusReadings.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.12.1.9.0", this.deviceid));
      statusReadings.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.12.2.9.0", this.deviceid));
      statusReadings.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.7.1.0", this.deviceid));
      statusReadings.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.8.1.0", this.deviceid));
      statusReadings.Add(this.pduadd(".1.3.6.1.4.1.17420.1.3.7.0", this.deviceid));
      statusReadings.Add(this.pduadd(".1.3.6.1.4.1.17420.1.3.17.0", this.deviceid));
      statusReadings.Add(this.pduadd(".1.3.6.1.4.1.17420.1.3.27.0", this.deviceid));
      statusReadings.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.7.0", this.deviceid));
      statusReadings.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.8.0", this.deviceid));
      // Index 13 reads the same object as deviceInfoValues[4].
      statusReadings.Add(this.pduadd(".1.3.6.1.4.1.17420.1.2.3.0", this.deviceid));
      ArrayList powerReadings = new ArrayList();
      // powerReadings[k] holds .1.3.(k+1).0, read as three blocks at 0, 10 and 20. Each powerinfo
      // line joins the same offset from every block with "/". Offset 6 of each block
      // (.1.3.7/17/27) is the phase current, which is read again into statusReadings[8..10].
      for (int index = 1; index <= 28; ++index)
        powerReadings.Add(this.pduadd(string.Format(".1.3.6.1.4.1.17420.1.3.{0}.0", index), this.deviceid));
      // Units for the seven powerinfo lines: the loop uses 0-4, and the two extra lines use 5 and
      // 6.
      string[] powerUnits = new string[7]{" V", " Hz", "", " W", " VA", " kWz", " kWz"};
      ui(delegate
      {
        // Each of the five lines scales by 100, so 23012 becomes 230.12 V. Phase 1's value is
        // always written, as "N/A" when unreadable. An unreadable phase 2 or 3 value is left out
        // together with its slash.
        for (int index = 1; index <= 5; ++index)
        {
          string reading1 = "N/A";
          string reading2 = "N/A";
          string reading3 = "N/A";
          if (powerReadings[index - 1].ToString() != "N/A")
          {
            reading1 = ((float.Parse(powerReadings[index - 1].ToString()) / 100f)).ToString();
            this.powerinfo.Text += reading1;
          }
          else
            this.powerinfo.Text += reading1;
          if (powerReadings[index + 9].ToString() != "N/A")
          {
            reading2 = ((float.Parse(powerReadings[index + 9].ToString()) / 100f)).ToString();
            Label label2 = this.powerinfo;
            label2.Text = label2.Text + "/" + reading2;
          }
          if (powerReadings[index + 19].ToString() != "N/A")
          {
            reading3 = ((float.Parse(powerReadings[index + 19].ToString()) / 100f)).ToString();
            Label label2 = this.powerinfo;
            label2.Text = label2.Text + "/" + reading3;
          }
          Label label3 = this.powerinfo;
          label3.Text = label3.Text + powerUnits[index - 1] + "\n\n";
        }
        string s1_1 = "N/A";
        string s2_1 = "N/A";
        string s3_1 = "N/A";
        string s4 = "N/A";
        string s5 = "N/A";
        string s6 = "N/A";
        // Two more lines use block offsets 5 and 7, scaled by 1000, so 12345 becomes 12.345.
        // Offset 6, the phase current, is skipped here and shown in totalCurrent1-3 instead.
        if (powerReadings[5].ToString() != "N/A")
        {
          s1_1 = ((float.Parse(powerReadings[5].ToString()) / 1000f)).ToString();
          this.powerinfo.Text += s1_1;
        }
        else
          this.powerinfo.Text += s1_1;
        if (powerReadings[15].ToString() != "N/A")
        {
          s2_1 = ((float.Parse(powerReadings[15].ToString()) / 1000f)).ToString();
          Label label2 = this.powerinfo;
          label2.Text = label2.Text + "/" + s2_1;
        }
        if (powerReadings[25].ToString() != "N/A")
        {
          s3_1 = ((float.Parse(powerReadings[25].ToString()) / 1000f)).ToString();
          Label label2 = this.powerinfo;
          label2.Text = label2.Text + "/" + s3_1;
        }
        Label label4 = this.powerinfo;
        label4.Text = label4.Text + powerUnits[5] + "\n\n";
        if (powerReadings[7].ToString() != "N/A")
        {
          s4 = ((float.Parse(powerReadings[7].ToString()) / 1000f)).ToString();
          this.powerinfo.Text += s4;
        }
        else
          this.powerinfo.Text += s4;
        if (powerReadings[17].ToString() != "N/A")
        {
          s5 = ((float.Parse(powerReadings[17].ToString()) / 1000f)).ToString();
          this.powerinfo.Text += "/" + s5;
        }
        if (powerReadings[27].ToString() != "N/A")
        {
          s6 = ((float.Parse(powerReadings[27].ToString()) / 1000f)).ToString();
          this.powerinfo.Text += "/" + s6;
        }
        Label label5 = this.powerinfo;
        label5.Text = label5.Text + powerUnits[6] + "\n\n";
      });
      string[] phaseLimits = new string[8];
      // Only the thresholds, 0-5, are converted; 6 and 7 are sensor readings.
      for (int index = 0; index <= 5; ++index)
      {
        phaseLimits[index] = "N/A";
        if (statusReadings[index].ToString() != "N/A")
          phaseLimits[index] = (((int.Parse(statusReadings[index].ToString()) / 10))).ToString();
      }
      ui(delegate
      {
        // Appends to the caption set at the start, for example "Phase 1    13/16".
        this.phase1.Text += string.Format("{0}/{1} \r\n", phaseLimits[0], phaseLimits[1]);
        this.phase2.Text += string.Format("{0}/{1} \r\n", phaseLimits[2], phaseLimits[3]);
        this.phase3.Text += string.Format("{0}/{1} \r\n", phaseLimits[4], phaseLimits[5]);
      });
      // temp1Low/temp1High and humidity1Low/humidity1High are the low/high limits for temperature
      // and humidity 1. temp2Low/temp2High and humidity2Low/humidity2High are the same for sensor 2.
      string temp1Low = this.pduadd(".1.3.6.1.4.1.17420.1.4.42.0", this.deviceid);
      string temp1High = this.pduadd(".1.3.6.1.4.1.17420.1.4.43.0", this.deviceid);
      string humidity1Low = this.pduadd(".1.3.6.1.4.1.17420.1.4.44.0", this.deviceid);
      string humidity1High = this.pduadd(".1.3.6.1.4.1.17420.1.4.45.0", this.deviceid);
      string temp2Low = this.pduadd(".1.3.6.1.4.1.17420.1.4.46.0", this.deviceid);
      string temp2High = this.pduadd(".1.3.6.1.4.1.17420.1.4.47.0", this.deviceid);
      string humidity2Low = this.pduadd(".1.3.6.1.4.1.17420.1.4.48.0", this.deviceid);
      string humidity2High = this.pduadd(".1.3.6.1.4.1.17420.1.4.49.0", this.deviceid);
      // outlet1WarningLimit/outlet1AlarmLimit are a device-level yellow/red pair in tenths of an amp.
      string outlet1WarningLimit = this.pduadd(".1.3.6.1.4.1.17420.1.2.9.1.15.0", this.deviceid);
      string outlet1AlarmLimit = this.pduadd(".1.3.6.1.4.1.17420.1.2.9.1.16.0", this.deviceid);
      // The same prefixes as statusReadings[6] and [7] but without the trailing .0. These feed
      // sensor 2 only in the layout where pduModel is readable.
      string sensor2Temp = this.pduadd(".1.3.6.1.4.1.17420.1.2.7.1", this.deviceid);
      string sensor2Humidity = this.pduadd(".1.3.6.1.4.1.17420.1.2.8.1", this.deviceid);
      ui(delegate
      {
        // Limits are shown as read, "N/A" included.
        this.label11.Text += string.Format("Temp.1   {0}/{1} \r\n", temp1Low, temp1High);
        this.label12.Text += string.Format("Humidity.1   {0}/{1} \r\n", humidity1Low, humidity1High);
        this.label15.Text += string.Format("Temp.2   {0}/{1} \r\n", temp2Low, temp2High);
        this.label5.Text += string.Format("Humidity.2   {0}/{1} \r\n", humidity2Low, humidity2High);
      });
      // Sensor 1 counts as present only when its humidity is neither "0" nor "N/A" and its
      // temperature is not "N/A".
      if (statusReadings[12].ToString() != "0" & statusReadings[12].ToString() != "N/A" & statusReadings[11].ToString() != "N/A")
      {
        ui(delegate
        {
          // Both lamps start green on each poll and may turn yellow below.
          this.temp1pic.BackColor = Color.Green;
          this.humiditi1pic.BackColor = Color.Green;
          // Integer math runs left to right: 90*reading first, then division by the high limit. For
          // example, 25 against 50 gives 90 - 2250/50 = 45. temp1High must parse to a nonzero integer.
          this.temp1.Height = 90 - 90 * (int) float.Parse(statusReadings[11].ToString()) / int.Parse(temp1High);
          // Yellow when the reading is under the low limit or over the high one; with limits 10
          // and 40, 45 turns yellow. The reading is compared as a float, so 40.5 is over 40 even
          // though the bar truncates it. Both limits must parse as integers.
          if (((double) float.Parse(statusReadings[11].ToString()) < (int.Parse(temp1Low) != 0 ? (double) int.Parse(temp1Low) : 0.0)) | (double) float.Parse(statusReadings[11].ToString()) > (int.Parse(temp1High) != 0 ? (double) int.Parse(temp1High) : 0.0))
          {
            this.temp1pic.BackColor = Color.Yellow;
            // warningCount counts yellow indications and criticalCount counts red ones. Neither is reset in this
            // method, so counts carry over between polls.
            ++this.warningCount;
          }
          // The same scale for humidity: 60 against a high of 100 gives 90 - 5400/100 = 36.
          this.Humidity1.Height = 90 - 90 * (int) float.Parse(statusReadings[12].ToString()) / int.Parse(humidity1High);
          if (((double) float.Parse(statusReadings[12].ToString()) < (int.Parse(humidity1Low) != 0 ? (double) int.Parse(humidity1Low) : 0.0)) | (double) float.Parse(statusReadings[12].ToString()) > (int.Parse(humidity1High) != 0 ? (double) int.Parse(humidity1High) : 0.0))
          {
            this.humiditi1pic.BackColor = Color.Yellow;
            ++this.warningCount;
          }
        });
        // The device's own temperature unit is fetched only when sensor 1 is shown.
        string deviceTempUnit = this.pduadd(".1.3.6.1.4.1.17420.1.4.30.0", this.deviceid);
        ui(delegate
        {
          // A device unit of "N/A" or "C" means the reading is Celsius. With the stored unit "f"
          // it is truncated and converted, so 25.7 becomes 25 and then 25*9/5+32 = 77°F. Otherwise
          // it is shown as read.
          if (deviceTempUnit == "N/A")
          {
            if (temperatureUnit == "f")
              this.label13.Text += string.Format("{0}°F \r\n", ((int) float.Parse(statusReadings[11].ToString()) * 9 / 5 + 32));
            else
              this.label13.Text += string.Format("{0}°C \r\n",  statusReadings[11]);
          }
          else if (deviceTempUnit == "C")
          {
            if (temperatureUnit == "f")
              this.label13.Text += string.Format("{0}°F \r\n", ((int) float.Parse(statusReadings[11].ToString()) * 9 / 5 + 32));
            else
              this.label13.Text += string.Format("{0}°C \r\n",  statusReadings[11]);
          }
          else
          {
            // Any other device unit means the reading is taken as Fahrenheit. It is shown as it is
            // unless the stored unit is "c", which converts it to Celsius.
            if (temperatureUnit == "f")
              this.label13.Text += string.Format("{0}°F \r\n",  statusReadings[11]);
            else if (temperatureUnit == "c")
              this.label13.Text += string.Format("{0}°C \r\n", ((((int) float.Parse(statusReadings[11].ToString()) - 32) * 5 / 9)));
            else
              this.label13.Text += string.Format("{0}°F \r\n",  statusReadings[11]);
          }
          // Humidity replaces label14's text rather than appending to it.
          this.label14.Text = string.Format("{0}%\r\n",  statusReadings[12]);
        });
      }
      else ui(delegate
      {
        // Without a sensor the bars turn gray and both labels read "N/A". The lamps keep whatever
        // color an earlier poll gave them.
        this.temp1.BackColor = Color.LightGray;
        this.Humidity1.BackColor = Color.LightGray;
        this.label13.Text = "N/A";
        this.label14.Text = "N/A";
      });
      // Sensor 2 readings come from statusReadings only when pduModel is "N/A", and count only when
      // its humidity is neither "0" nor "N/A" and its temperature is not "N/A". Otherwise they come
      // from sensor2Temp/sensor2Humidity when neither is "N/A". Its bars use an 85-pixel scale.
      if (statusReadings[7].ToString() != "0" & statusReadings[7].ToString() != "N/A" & statusReadings[6].ToString() != "N/A" & pduModel == "N/A")
      {
        ui(delegate
        {
          this.temp2pic.BackColor = Color.Green;
          this.humiditi2pic.BackColor = Color.Green;
          // Sensor 2's bars use an 85-pixel scale: 30 against a high of 60 gives 85*30=2550,
          // /60=42, so the height is 43.
          this.temp2.Height = 85 - 85 * (int) float.Parse(statusReadings[6].ToString()) / int.Parse(temp2High);
          if (((double) float.Parse(statusReadings[6].ToString()) < (int.Parse(temp2Low) != 0 ? (double) int.Parse(temp2Low) : 0.0)) | (double) float.Parse(statusReadings[6].ToString()) > (int.Parse(temp2High) != 0 ? (double) int.Parse(temp2High) : 0.0))
          {
            this.temp2pic.BackColor = Color.Yellow;
            ++this.warningCount;
          }
          this.Humidity2.Height = 85 - 85 * (int) float.Parse(statusReadings[7].ToString()) / int.Parse(humidity2High);
          // An unreadable low limit leaves the humidity unchecked.
          if (humidity2Low != "N/A" && (((double) float.Parse(statusReadings[7].ToString()) < (int.Parse(humidity2Low) != 0 ? (double) int.Parse(humidity2Low) : 0.0)) | (double) float.Parse(statusReadings[7].ToString()) > (int.Parse(humidity2High) != 0 ? (double) int.Parse(humidity2High) : 0.0)))
          {
            this.humiditi2pic.BackColor = Color.Yellow;
            ++this.warningCount;
          }
        });
        // Read again for sensor 2, so a poll that shows both sensors asks for the device unit
        // twice.
        string deviceTempUnit = this.pduadd(".1.3.6.1.4.1.17420.1.4.30.0", this.deviceid);
        ui(delegate
        {
          // The same unit rules as for sensor 1, written to label6.
          if (deviceTempUnit == "N/A")
          {
            if (temperatureUnit == "f")
              this.label6.Text += string.Format("{0}°F \r\n", ((int) float.Parse(statusReadings[6].ToString()) * 9 / 5 + 32));
            else
              this.label6.Text += string.Format("{0}°C \r\n",  statusReadings[6]);
          }
          else if (deviceTempUnit == "C")
          {
            if (temperatureUnit == "f")
              this.label6.Text += string.Format("{0}°F \r\n", ((int) float.Parse(statusReadings[6].ToString()) * 9 / 5 + 32));
            else
              this.label6.Text += string.Format("{0}°C \r\n",  statusReadings[6]);
          }
          else
          {
            if (temperatureUnit == "f")
              this.label6.Text += string.Format("{0}°F \r\n",  statusReadings[6]);
            else if (temperatureUnit == "c")
              this.label6.Text += string.Format("{0}°C \r\n", ((((int) float.Parse(statusReadings[6].ToString()) - 32) * 5 / 9)));
            else
              this.label6.Text += string.Format("{0}°F \r\n",  statusReadings[6]);
          }
          this.label7.Text = string.Format("{0}%\r\n",  statusReadings[7]);
        });
      }
      else if (pduModel != "N/A" & sensor2Humidity != "N/A" & sensor2Temp != "N/A")
      {
        // The same checks, bars and unit rules as the branch above, but parsing the sensor2Temp
        // and sensor2Humidity strings.
        ui(delegate
        {
          this.temp2pic.BackColor = Color.Green;
          this.humiditi2pic.BackColor = Color.Green;
          this.temp2.Height = 85 - 85 * (int) float.Parse(sensor2Temp) / int.Parse(temp2High);
          if (((double) float.Parse(sensor2Temp) < (int.Parse(temp2Low) != 0 ? (double) int.Parse(temp2Low) : 0.0)) | (double) float.Parse(sensor2Temp) > (int.Parse(temp2High) != 0 ? (double) int.Parse(temp2High) : 0.0))
          {
            this.temp2pic.BackColor = Color.Yellow;
            ++this.warningCount;
          }
          this.Humidity2.Height = 85 - 85 * (int) float.Parse(sensor2Humidity) / int.Parse(humidity2High);
          if (humidity2Low != "N/A" && (((double) float.Parse(sensor2Humidity) < (int.Parse(humidity2Low) != 0 ? (double) int.Parse(humidity2Low) : 0.0)) | (double) float.Parse(sensor2Humidity) > (int.Parse(humidity2High) != 0 ? (double) int.Parse(humidity2High) : 0.0)))
          {
            this.humiditi2pic.BackColor = Color.Yellow;
            ++this.warningCount;
          }
        });
        string deviceTempUnit = this.pduadd(".1.3.6.1.4.1.17420.1.4.30.0", this.deviceid);
        ui(delegate
        {
          if (deviceTempUnit == "N/A")
          {
            if (temperatureUnit == "f")
              this.label6.Text += string.Format("{0}°F \r\n", ((int) float.Parse(sensor2Temp) * 9 / 5 + 32));
            else
              this.label6.Text += string.Format("{0}°C \r\n",  sensor2Temp);
          }
          else if (deviceTempUnit == "C")
          {
            if (temperatureUnit == "f")
              this.label6.Text += string.Format("{0}°F \r\n", ((int) float.Parse(sensor2Temp) * 9 / 5 + 32));
            else
              this.label6.Text += string.Format("{0}°C \r\n",  sensor2Temp);
          }
          else
          {
            if (temperatureUnit == "f")
              this.label6.Text += string.Format("{0}°F \r\n",  sensor2Temp);
            else if (temperatureUnit == "c")
              this.label6.Text += string.Format("{0}°C \r\n", ((((int) float.Parse(sensor2Temp) - 32) * 5 / 9)));
            else
              this.label6.Text += string.Format("{0}°F \r\n",  sensor2Temp);
          }
          this.label7.Text = string.Format("{0}%\r\n",  sensor2Humidity);
        });
      }
      else ui(delegate
      {
        // As for sensor 1, only the bars turn gray; the lamps keep their color.
        this.temp2.BackColor = Color.LightGray;
        this.Humidity2.BackColor = Color.LightGray;
        this.label6.Text = "N/A";
        this.label7.Text = "N/A";
      });
      // statusReadings[8] is the phase 1 current in hundredths of an amp, so 800 shows as 8 A.
      if (statusReadings[8].ToString() != "N/A")
      {
        ui(delegate { this.totalCurrent1.Text = ((float.Parse(statusReadings[8].ToString()) / 100f)).ToString() + " A"; });
        if (phaseLimits[0] != "N/A" & phaseLimits[1] != "N/A") ui(delegate
        {
          // The reading is in hundredths of an amp and phaseLimits is in whole amps. For example,
          // 800 against a high of 16 gives 85*800=68000, /16=4250, /100=42, so the height is 43.
          this.TotalCurrent1image.Height = 85 - 85 * int.Parse(statusReadings[8].ToString()) / int.Parse(phaseLimits[1]) / 100;
          // Yellow above the warning limit, and red only when also above the alarm limit. With
          // limits 13 and 16 (1300 and 1600 in hundredths), 1450 gives yellow, while 1700 gives
          // red and adds to both counters.
          if ((double) float.Parse(statusReadings[8].ToString()) > int.Parse(phaseLimits[0]) * 100)
          {
            this.pictureBox10.BackColor = Color.Yellow;
            ++this.warningCount;
            if ((double) float.Parse(statusReadings[8].ToString()) > int.Parse(phaseLimits[1]) * 100)
            {
              this.pictureBox10.BackColor = Color.Red;
              ++this.criticalCount;
            }
          }
        });
        else
        {
          // With either phase threshold unreadable, the device-level pair is tried first. Then
          // outlet1WarningLimit/outlet1AlarmLimit are tried against the summed outlet current.
          string deviceWarningLimit = this.pduadd(".1.3.6.1.4.1.17420.1.2.12.1.10.0", this.deviceid);
          string deviceAlarmLimit = this.pduadd(".1.3.6.1.4.1.17420.1.2.12.2.10.0", this.deviceid);
          // Only deviceAlarmLimit is tested, but deviceWarningLimit is parsed as well and must be
          // an integer for this delegate to finish.
          if (deviceAlarmLimit != "N/A") ui(delegate
          {
            // A single device-level pair replaces the per-phase display, so phases 2 and 3 are
            // hidden.
            this.phase2.Visible = false;
            this.phase3.Visible = false;
            this.totalCurrent2.Visible = false;
            this.totalCurrent3.Visible = false;
            this.TotalCurrent2image.Visible = false;
            this.TotalCurrent3image.Visible = false;
            this.pictureBox11.Visible = false;
            this.pictureBox12.Visible = false;
            // Both limits are shown in whole amps: 130 and 160 show as 13/16.
            this.phase1.Text = string.Format("Device {0}/{1} \r\n", (int.Parse(deviceWarningLimit) / 10), (int.Parse(deviceAlarmLimit) / 10));
            // Here the pair is in tenths of an amp, so dividing by deviceAlarmLimit and then by 10
            // matches the hundredths reading. For example, 800 against 160 gives 68000/160=425, /10=42.
            this.TotalCurrent1image.Height = 85 - 85 * int.Parse(statusReadings[8].ToString()) / int.Parse(deviceAlarmLimit) / 10;
            // Compares hundredths against limit*10: a warning limit of 130 means 1300, that is 13
            // A.
            if ((double) int.Parse(statusReadings[8].ToString()) > int.Parse(deviceWarningLimit) * 10)
            {
              this.pictureBox10.BackColor = Color.Yellow;
              ++this.warningCount;
              if ((double) int.Parse(statusReadings[8].ToString()) > int.Parse(deviceAlarmLimit) * 10)
              {
                this.pictureBox10.BackColor = Color.Red;
                ++this.criticalCount;
              }
            }
          });
          else if (outlet1WarningLimit != "N/A") ui(delegate
          {
            this.phase2.Visible = false;
            this.phase3.Visible = false;
            this.totalCurrent2.Visible = false;
            this.totalCurrent3.Visible = false;
            this.TotalCurrent2image.Visible = false;
            this.TotalCurrent3image.Visible = false;
            this.pictureBox11.Visible = false;
            this.pictureBox12.Visible = false;
            this.phase1.Text = string.Format("Device {0}/{1} \r\n", (int.Parse(outlet1WarningLimit) / 10), (int.Parse(outlet1AlarmLimit) / 10));
            // Replaces the phase 1 current written above with the summed outlet current.
            this.totalCurrent1.Text = outletCurrentTotal.ToString() + " A";
            // outletCurrentTotal is in amps and outlet1AlarmLimit is in tenths, so
            // outletCurrentTotal*10 is rounded to whole tenths, for example 53 for 5.3 A.
            // outletCurrentTotal only grows in the branch where pduModel is "N/A" and is 0 otherwise.
            this.TotalCurrent1image.Height = 85 - 85 * (int) Math.Round(outletCurrentTotal * 10f) / int.Parse(outlet1AlarmLimit);
            if (outletCurrentTotal * 10f > int.Parse(outlet1WarningLimit))
            {
              this.pictureBox10.BackColor = Color.Yellow;
              ++this.warningCount;
              if (outletCurrentTotal * 10f > int.Parse(outlet1AlarmLimit))
              {
                this.pictureBox10.BackColor = Color.Red;
                ++this.criticalCount;
              }
            }
          });
        }
      }
      else if (outlet1WarningLimit != "N/A") ui(delegate
      {
        this.phase2.Visible = false;
        this.phase3.Visible = false;
        this.totalCurrent2.Visible = false;
        this.totalCurrent3.Visible = false;
        this.TotalCurrent2image.Visible = false;
        this.TotalCurrent3image.Visible = false;
        this.pictureBox11.Visible = false;
        this.pictureBox12.Visible = false;
        // outlet1AlarmLimit is not tested for "N/A" and must parse as an integer, like
        // outlet1WarningLimit.
        this.phase1.Text = string.Format("Device {0}/{1} \r\n", (int.Parse(outlet1WarningLimit) / 10), (int.Parse(outlet1AlarmLimit) / 10));
        this.totalCurrent1.Text = outletCurrentTotal.ToString() + " A";
        // For example, 5.3 A is 53 tenths; against an alarm limit of 160, 85*53=4505, /160=28, so
        // the height is 57.
        this.TotalCurrent1image.Height = 85 - 85 * (int) Math.Round(outletCurrentTotal * 10f) / int.Parse(outlet1AlarmLimit);
        if (outletCurrentTotal * 10f > int.Parse(outlet1WarningLimit))
        {
          this.pictureBox10.BackColor = Color.Yellow;
          ++this.warningCount;
          if (outletCurrentTotal * 10f > int.Parse(outlet1AlarmLimit))
          {
            ++this.criticalCount;
            this.pictureBox10.BackColor = Color.Red;
          }
        }
      });
      else
        ui(delegate { this.totalCurrent1.Text = "N/A"; });
      // Phase 2 follows phase 1's rules with phaseLimits[2] and [3] and pictureBox11, but has no
      // device-level fallback.
      if (statusReadings[9].ToString() != "N/A") ui(delegate
      {
        this.totalCurrent2.Text = ((float.Parse(statusReadings[9].ToString()) / 100f)).ToString() + " A";
        // The bar and the lamp need both limits; with either unreadable only the current
        // is shown.
        if (phaseLimits[2] != "N/A" & phaseLimits[3] != "N/A")
        {
          this.TotalCurrent2image.Height = 85 - 85 * int.Parse(statusReadings[9].ToString()) / int.Parse(phaseLimits[3]) / 100;
          if ((double) float.Parse(statusReadings[9].ToString()) > int.Parse(phaseLimits[2]) * 100)
          {
            this.pictureBox11.BackColor = Color.Yellow;
            ++this.warningCount;
            if ((double) float.Parse(statusReadings[9].ToString()) > int.Parse(phaseLimits[3]) * 100)
            {
              this.pictureBox11.BackColor = Color.Red;
              ++this.criticalCount;
            }
          }
        }
      });
      else
        ui(delegate { this.totalCurrent2.Text = "N/A"; });
      // Phase 3 uses phaseLimits[4] and [5] and pictureBox12, likewise with no fallback.
      if (statusReadings[10].ToString() != "N/A") ui(delegate
      {
        this.totalCurrent3.Text = ((float.Parse(statusReadings[10].ToString()) / 100f)).ToString() + " A";
        // As for phase 2, the bar and the lamp need both limits.
        if (phaseLimits[4] != "N/A" & phaseLimits[5] != "N/A")
        {
          this.TotalCurrent3image.Height = 85 - 85 * int.Parse(statusReadings[10].ToString()) / int.Parse(phaseLimits[5]) / 100;
          if ((double) float.Parse(statusReadings[10].ToString()) > int.Parse(phaseLimits[4]) * 100)
          {
            this.pictureBox12.BackColor = Color.Yellow;
            ++this.warningCount;
            if ((double) float.Parse(statusReadings[10].ToString()) > int.Parse(phaseLimits[5]) * 100)
            {
              this.pictureBox12.BackColor = Color.Red;
              ++this.criticalCount;
            }
          }
        }
      });
      else
        ui(delegate { this.totalCurrent3.Text = "N/A"; });
      // A readable ats3 switches to the ATS view. This block runs after the phase handling, so its
      // phase1 caption and device text replace the ones written above.
      string ats3 = this.pduadd(".1.3.6.1.4.1.17420.1.2.10.7.0", this.deviceid);
      if (ats3 != "N/A")
      {
        string ats4 = this.pduadd(".1.3.6.1.4.1.17420.1.2.10.8.0", this.deviceid);
        ui(delegate
        {
          this.phase2.Visible = false;
          this.phase3.Visible = false;
          this.totalCurrent2.Visible = false;
          this.totalCurrent3.Visible = false;
          this.TotalCurrent2image.Visible = false;
          this.TotalCurrent3image.Visible = false;
          this.pictureBox11.Visible = false;
          this.pictureBox12.Visible = false;
          // Shows the ATS widgets. deviceinfo is cleared here and rewritten once ats5 and ats6 are
          // read.
          this.label43.Visible = true;
          this.atsinfoname.Visible = true;
          this.atsinfo.Visible = true;
          this.pictureBox19.Visible = true;
          this.deviceinfo.Text = "";
        });
        string ats5 = this.pduadd(".1.3.6.1.4.1.17420.1.2.10.5.0", this.deviceid);
        string ats6 = this.pduadd(".1.3.6.1.4.1.17420.1.2.10.6.0", this.deviceid);
        ui(delegate
        {
          // ats5 and ats6 are shown as a device pair in whole amps, like the other device-level
          // pairs, and both must parse as integers.
          this.phase1.Text = string.Format("Device {0}/{1} \r\n", (int.Parse(ats5) / 10), (int.Parse(ats6) / 10));
          // The same layout as the level "2" text, with ats3 and ats4 in the first two lines and
          // no current line.
          this.deviceinfo.Text = string.Format("{0}\n\n{1}\n\n{2}\n\n\n\n{3}\n\n{4}\n\n{5}\n\n{6}", ats3, ats4, deviceInfoValues[3], deviceInfoValues[4], deviceInfoValues[6], deviceInfoValues[5], deviceInfoValues[7]);
        });
        string atsStatus = this.pduadd(".1.3.6.1.4.1.17420.1.2.10.1.0", this.deviceid);
        char[] atsFlags = atsStatus.ToCharArray();
        // The third character decides which side is active, so atsStatus needs at least three
        // characters.
        if (atsFlags[2] == '1')
          ui(delegate { this.atsinfo.Text = string.Format(" {0}\n\n{1}", "ATS-A(Active)", "ATS-B(Standby)"); });
        else
          ui(delegate { this.atsinfo.Text = string.Format(" {0}\n\n{1}", "ATS-A(Standby)", "ATS-B(Active)"); });
      }
      // mac is set only when every step above completes without throwing; a failed probe returns
      // before reaching here.
      this.mac = statusReadings[13].ToString();
      udpTarget.Dispose();
    }

    /// <summary>
    /// Runs a change of the window's controls on the UI thread and waits for it, for the poll
    /// threads. Once the window is closed the change is dropped, so a poll still running then
    /// ends quietly.
    /// </summary>
    private void ui(MethodInvoker change)
    {
      try
      {
        // Invoke blocks until the delegate finishes and rethrows on this thread any exception the
        // delegate throws, such as a parse failure, so that error ends the poll. Only an
        // InvalidOperationException raised while the window has no handle is swallowed; any other
        // exception propagates.
        this.Invoke(change);
      }
      catch (InvalidOperationException) when (!this.IsHandleCreated)
      {
      }
    }
  }
}
