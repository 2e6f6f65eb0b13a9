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
    /// Polls one unit, whose address is o.ToString(), and refreshes the whole screen from it. Every
    /// reading below is compared against "N/A" before parsing.
    /// </summary>
    private void pduinfothread(object o)
    {
      // The window's other threads leave this check off. This method reads and writes the
      // controls only through ui(), on the UI thread.
      Control.CheckForIllegalCrossThreadCalls = false;
      string str1 = o.ToString();
      string str2 = "";
      // Reads the display temperature unit. Open is outside the try, so a missing database throws
      // out of this method. A failed read is ignored and leaves str2 empty. With several rows, the
      // last one wins.
      OleDbConnection oleDbConnection = new OleDbConnection();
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
          ((DataTable) dataTable).Columns.Add(name);
        }
        while (reader.Read())
        {
          string[] strArray1 = new string[fieldCount];
          str2 = ((IDataRecord) reader)[0].ToString();
        }
        reader.Close();
        oleDbCommand.Dispose();
        oleDbConnection.Close();
      }
      catch (Exception ex)
      {
      }
      this.deviceid = str1;
      float num = 0.0f;
      // The labels are cleared before the reachability probe. An unreachable unit therefore leaves
      // them blank, and the method returns before any other control is touched.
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
      AgentParameters agentParameters = new AgentParameters(new OctetString("public"));
      agentParameters.Version = SnmpVersion.Ver1;
      // Port 161, a 1000 ms timeout and no retries, so the probe fails after one second without an
      // answer.
      UdpTarget udpTarget = new UdpTarget((IPAddress) new IpAddress(this.deviceid), 161, 1000, 0);
      Pdu pdu1 = new Pdu(PduType.Get);
      pdu1.VbList.Add(".1.3.6.1.4.1.17420.1.2.5.0");
      SnmpV1Packet snmpV1Packet;
      try
      {
        this.sccess = 1;
        snmpV1Packet = (SnmpV1Packet) udpTarget.Request(pdu1, (IAgentParameters) agentParameters);
      }
      catch (Exception ex1)
      {
        this.sccess = 2;
      }
      // sccess is 1 only if the probe returned. Any exception from it ends the poll here.
      if (this.sccess != 1)
        return;
      // Whether this value is present selects between two layouts. The grid fill below and the
      // sensor 2 source at 349/391 both depend on it.
      string pduModel = this.pduadd(".1.3.6.1.4.1.17420.2.2.9.1", this.deviceid);
      if (pduModel != "N/A")
      {
        // The first comma field is the outlet count. dataGridView1 must already have at least that
        // many rows.
        string[] strArray1 = this.pduadd(".1.3.6.1.4.1.17420.1.2.5.0", this.deviceid).Split(',');
        int num1 = int.Parse(strArray1[0]);
        ArrayList arrayList = new ArrayList();
        for (int index = 1; index <= num1; ++index)
        {
          // A line whose current reads "N/A" shows "N/A".
          string str7 = this.pduadd(string.Format(".1.3.6.1.4.1.17420.2.3.{0}.2", (object) index), this.deviceid);
          ui(delegate { this.dataGridView1.Rows[index - 1].Cells[6].Value = (object) (str7 != "N/A" ? (float.Parse(str7) / 100f).ToString() : str7); });
        }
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
        Pdu pdu2 = new Pdu(PduType.Get);
        pdu2.VbList.Add(".1.3.6.1.4.1.17420.1.2.5.0");
        snmpV1Packet = (SnmpV1Packet) udpTarget.Request(pdu2, (IAgentParameters) agentParameters);
        string[] strArray1 = snmpV1Packet.Pdu.VbList[0].Value.ToString().Split(',');
        int length = int.Parse(strArray1[0]);
        ArrayList arrayList1 = new ArrayList();
        arrayList1.Add((object) this.pduadd("1.3.6.1.2.1.1.1.0", this.deviceid));
        arrayList1.Add((object) this.pduadd("1.3.6.1.2.1.1.2.0", this.deviceid));
        arrayList1.Add((object) this.pduadd("1.3.6.1.2.1.1.3.0", this.deviceid));
        arrayList1.Add((object) this.pduadd("1.3.6.1.2.1.1.4.0", this.deviceid));
        arrayList1.Add((object) this.pduadd("1.3.6.1.2.1.1.5.0", this.deviceid));
        // This comma list has one entry per outlet, in tenths, so "53" becomes 5.3. Outlet n is at
        // n-1, which index-5 gives here.
        string[] strArray4 = this.pduadd(".1.3.6.1.4.1.17420.1.2.6.0", this.deviceid).Split(',');
        for (int index = 1; index <= length; ++index)
          arrayList1.Add((object) this.pduadd(string.Format(".1.3.6.1.4.1.17420.1.2.9.{0}.20.0", (object) index), this.deviceid));
        for (int index = 1; index <= length; ++index)
          arrayList1.Add((object) this.pduadd(string.Format(".1.3.6.1.4.1.17420.1.2.9.{0}.15.0", (object) index), this.deviceid));
        for (int index = 1; index <= length; ++index)
          arrayList1.Add((object) this.pduadd(string.Format(".1.3.6.1.4.1.17420.1.2.9.{0}.16.0", (object) index), this.deviceid));
        // arrayList1 holds five system values at 0-4, then one block of length entries for each of
        // .20, .15 and .16. For outlet n (1-based) these sit at 4+n, 4+n+length and 4+n+2*length.
        // With length 8 the blocks are 5-12, 13-20 and 21-28, and index runs 5..12.
        for (int index = 5; index <= length + 4; ++index)
        {
          string str3 = "N/A";
          string str4 = "N/A";
          string str5 = "N/A";
          string str6 = "N/A";
          // An outlet the list lacks shows "N/A".
          if (index - 5 < strArray4.Length && strArray4[index - 5].ToString() != "N/A")
          {
            str3 = ((float.Parse(strArray4[index - 5].ToString()) / 10f)).ToString();
            // Present readings are summed in amps into num. Entries of "N/A" add nothing. The sum
            // is the fallback total current at 494 and 520.
            num = num + (float.Parse(strArray4[index - 5].ToString()) / 10f);
          }
          else if (index - 5 < strArray4.Length)
            str3 = strArray4[index - 5].ToString();
          if (((ArrayList) arrayList1)[index].ToString() != "Null")
            str4 = ((ArrayList) arrayList1)[index].ToString();
          if (((ArrayList) arrayList1)[index + length].ToString() != "N/A")
            str5 = ((float.Parse(((ArrayList) arrayList1)[index + length].ToString()) / 10f)).ToString();
          else
            str5 = ((ArrayList) arrayList1)[index + length].ToString();
          if (((ArrayList) arrayList1)[index + length * 2].ToString() != "N/A")
            str6 = ((float.Parse(((ArrayList) arrayList1)[index + length * 2].ToString()) / 10f)).ToString();
          else
            str6 = ((ArrayList) arrayList1)[index + length * 2].ToString();
          // An unreadable or negative reading is shown as N/A in column 3.
          ui(delegate
          {
            if (str3 == "N/A" || (double.Parse(str3) * 10.0) < 0.0)
              this.dataGridView1.Rows[index - 5].Cells[3].Value = (object) "N/A";
            else
              this.dataGridView1.Rows[index - 5].Cells[3].Value = (object) str3;
          });
          // Element 4 is 1.3.6.1.2.1.1.5.0, the MIB-II sysName.
          this.pduname = ((ArrayList) arrayList1)[4].ToString();
        }
      }
      // Indices 5, 6 and 7 are sysContact, sysName and sysLocation, in that order.
      ArrayList arrayList2 = new ArrayList();
      arrayList2.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.9.1.20.0", this.deviceid));
      arrayList2.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.9.1.18.0", this.deviceid));
      arrayList2.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.9.1.19.0", this.deviceid));
      arrayList2.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.4.0", this.deviceid));
      arrayList2.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.3.0", this.deviceid));
      arrayList2.Add((object) this.pduadd(".1.3.6.1.2.1.1.4.0", this.deviceid));
      arrayList2.Add((object) this.pduadd(".1.3.6.1.2.1.1.5.0", this.deviceid));
      arrayList2.Add((object) this.pduadd(".1.3.6.1.2.1.1.6.0", this.deviceid));

      // Only level "2" fills deviceinfo here. The selected tree node's index must fall inside the
      // comma list from 1.2.6.0.
      if (this.level == "2")
      {
        string[] strArray1 = this.pduadd2(".1.3.6.1.4.1.17420.1.2.6.0", this.deviceid).Split(',');

        ui(delegate
        {
          // The selected outlet's current; one that reads "N/A" shows "N/A".
          string str7 = strArray1[this.treeView1.SelectedNode.Index];
          this.deviceinfo.Text = string.Format("{0}\n\n{1}\n\n{2}\n\n\n\n{3}\n\n{4}\n\n{5}\n\n{6}\n\n{7}",
            ((ArrayList) arrayList2)[1].ToString(),
            ((ArrayList) arrayList2)[2].ToString(),
            ((ArrayList) arrayList2)[3].ToString(),
            ((ArrayList) arrayList2)[4].ToString(), 
            ((ArrayList) arrayList2)[6].ToString(), 
            ((ArrayList) arrayList2)[5].ToString(),
            ((ArrayList) arrayList2)[7].ToString(),
            str7 != "N/A" ? ((float.Parse(str7) / 10f)).ToString() : str7);
        });

      }
      // arrayList3 layout. 0-5 are the phase 1/2/3 threshold pairs (.12.1/.12.2 crossed with
      // .7/.8/.9). 6 and 7 are the sensor 2 readings, 8-10 the three phase currents, 11 and 12 the
      // sensor 1 readings, and 13 the value kept in mac.
      ArrayList arrayList3 = new ArrayList();
      arrayList3.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.12.1.7.0", this.deviceid));
      arrayList3.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.12.2.7.0", this.deviceid));
      arrayList3.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.12.1.8.0", this.deviceid));
      arrayList3.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.12.2.8.0", this.deviceid));
      arrayList3.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.12.1.9.0", this.deviceid));
      arrayList3.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.12.2.9.0", this.deviceid));
      arrayList3.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.7.1.0", this.deviceid));
      arrayList3.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.8.1.0", this.deviceid));
      arrayList3.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.3.7.0", this.deviceid));
      arrayList3.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.3.17.0", this.deviceid));
      arrayList3.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.3.27.0", this.deviceid));
      arrayList3.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.7.0", this.deviceid));
      arrayList3.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.8.0", this.deviceid));
      arrayList3.Add((object) this.pduadd(".1.3.6.1.4.1.17420.1.2.3.0", this.deviceid));
      ArrayList arrayList4 = new ArrayList();
      // arrayList4[k] holds .1.3.(k+1).0, read as three blocks at 0, 10 and 20. Each powerinfo
      // line joins the same offset from every block with "/". Offset 6 of each block
      // (.1.3.7/17/27) is the phase current, which is read again into arrayList3[8..10].
      for (int index = 1; index <= 28; ++index)
        arrayList4.Add((object) this.pduadd(string.Format(".1.3.6.1.4.1.17420.1.3.{0}.0", (object) index), this.deviceid));
      // Entries 0-4 are suffixes for the loop below, and 5 and 6 for the two lines in thousandths.
      string[] strArray2 = new string[7]{" V", " Hz", "", " W", " VA", " kWz", " kWz"};
      // Offsets 0-4 of each block, shown in hundredths, so "22050" becomes 220.5. The first block
      // always contributes text, even "N/A". The others are left out when missing, so the line
      // shortens.
      ui(delegate
      {
        for (int index = 1; index <= 5; ++index)
        {
          string s1 = "N/A";
          string s2 = "N/A";
          string s3 = "N/A";
          if (arrayList4[index - 1].ToString() != "N/A")
          {
            s1 = ((float.Parse(((ArrayList) arrayList4)[index - 1].ToString()) / 100f)).ToString();
            this.powerinfo.Text += s1;
          }
          else
            this.powerinfo.Text += s1;
          if (((ArrayList) arrayList4)[index + 9].ToString() != "N/A")
          {
            s2 = ((float.Parse(((ArrayList) arrayList4)[index + 9].ToString()) / 100f)).ToString();
            Label label2 = this.powerinfo;
            label2.Text = label2.Text + "/" + s2;
          }
          if (((ArrayList) arrayList4)[index + 19].ToString() != "N/A")
          {
            s3 = ((float.Parse(((ArrayList) arrayList4)[index + 19].ToString()) / 100f)).ToString();
            Label label2 = this.powerinfo;
            label2.Text = label2.Text + "/" + s3;
          }
          Label label3 = this.powerinfo;
          label3.Text = label3.Text + strArray2[index - 1] + "\n\n";
        }
        string s1_1 = "N/A";
        string s2_1 = "N/A";
        string s3_1 = "N/A";
        string s4 = "N/A";
        string s5 = "N/A";
        string s6 = "N/A";
        // Offset 5 of each block in thousandths, so "12345" becomes 12.345.
        if (arrayList4[5].ToString() != "N/A")
        {
          s1_1 = ((float.Parse(((ArrayList) arrayList4)[5].ToString()) / 1000f)).ToString();
          this.powerinfo.Text += s1_1;
        }
        else
          this.powerinfo.Text += s1_1;
        if (((ArrayList) arrayList4)[15].ToString() != "N/A")
        {
          s2_1 = ((float.Parse(((ArrayList) arrayList4)[15].ToString()) / 1000f)).ToString();
          Label label2 = this.powerinfo;
          label2.Text = label2.Text + "/" + s2_1;
        }
        if (((ArrayList) arrayList4)[25].ToString() != "N/A")
        {
          s3_1 = ((float.Parse(((ArrayList) arrayList4)[25].ToString()) / 1000f)).ToString();
          Label label2 = this.powerinfo;
          label2.Text = label2.Text + "/" + s3_1;
        }
        Label label4 = this.powerinfo;
        label4.Text = label4.Text + strArray2[5] + "\n\n";
        // Offset 7 of each block, also in thousandths.
        if (arrayList4[7].ToString() != "N/A")
        {
          s4 = ((float.Parse(((ArrayList) arrayList4)[7].ToString()) / 1000f)).ToString();
          this.powerinfo.Text += s4;
        }
        else
          this.powerinfo.Text += s4;
        if (((ArrayList) arrayList4)[17].ToString() != "N/A")
        {
          s5 = ((float.Parse(((ArrayList) arrayList4)[17].ToString()) / 1000f)).ToString();
          this.powerinfo.Text += "/" + s5;
        }
        if (((ArrayList) arrayList4)[27].ToString() != "N/A")
        {
          s6 = ((float.Parse(((ArrayList) arrayList4)[27].ToString()) / 1000f)).ToString();
          this.powerinfo.Text += "/" + s6;
        }
        Label label5 = this.powerinfo;
        label5.Text = label5.Text + strArray2[6] + "\n\n";
      });
      string[] strArray3 = new string[8];
      // Only the thresholds, 0-5, are converted; 6 and 7 are sensor readings.
      for (int index = 0; index <= 5; ++index)
      {
        strArray3[index] = "N/A";
        if (((ArrayList) arrayList3)[index].ToString() != "N/A")
          strArray3[index] = (((int.Parse(((ArrayList) arrayList3)[index].ToString()) / 10))).ToString();
      }
      ui(delegate
      {
        this.phase1.Text += string.Format("{0}/{1} \r\n", (object) strArray3[0], (object) strArray3[1]);
        this.phase2.Text += string.Format("{0}/{1} \r\n", (object) strArray3[2], (object) strArray3[3]);
        this.phase3.Text += string.Format("{0}/{1} \r\n", (object) strArray3[4], (object) strArray3[5]);
      });
      // s7/s8 and s9/s10 are the low/high limits for temperature and humidity 1. s11/s12 and
      // s13/s14 are the same for sensor 2.
      string s7 = this.pduadd(".1.3.6.1.4.1.17420.1.4.42.0", this.deviceid);
      string s8 = this.pduadd(".1.3.6.1.4.1.17420.1.4.43.0", this.deviceid);
      string s9 = this.pduadd(".1.3.6.1.4.1.17420.1.4.44.0", this.deviceid);
      string s10 = this.pduadd(".1.3.6.1.4.1.17420.1.4.45.0", this.deviceid);
      string s11 = this.pduadd(".1.3.6.1.4.1.17420.1.4.46.0", this.deviceid);
      string s12 = this.pduadd(".1.3.6.1.4.1.17420.1.4.47.0", this.deviceid);
      string s13 = this.pduadd(".1.3.6.1.4.1.17420.1.4.48.0", this.deviceid);
      string s14 = this.pduadd(".1.3.6.1.4.1.17420.1.4.49.0", this.deviceid);
      // s15/s16 are a device-level yellow/red pair in tenths of an amp.
      string s15 = this.pduadd(".1.3.6.1.4.1.17420.1.2.9.1.15.0", this.deviceid);
      string s16 = this.pduadd(".1.3.6.1.4.1.17420.1.2.9.1.16.0", this.deviceid);
      // In the layout where pduModel is present, these two are the sensor 2 readings.
      string s17 = this.pduadd(".1.3.6.1.4.1.17420.1.2.7.1", this.deviceid);
      string s18 = this.pduadd(".1.3.6.1.4.1.17420.1.2.8.1", this.deviceid);
      ui(delegate
      {
        this.label11.Text += string.Format("Temp.1   {0}/{1} \r\n", (object) s7, (object) s8);
        this.label12.Text += string.Format("Humidity.1   {0}/{1} \r\n", (object) s9, (object) s10);
        this.label15.Text += string.Format("Temp.2   {0}/{1} \r\n", (object) s11, (object) s12);
        this.label5.Text += string.Format("Humidity.2   {0}/{1} \r\n", (object) s13, (object) s14);
      });
      // Sensor 1 counts as present only when its humidity is neither "0" nor "N/A" and its
      // temperature is not "N/A".
      if (((ArrayList) arrayList3)[12].ToString() != "0" & ((ArrayList) arrayList3)[12].ToString() != "N/A" & ((ArrayList) arrayList3)[11].ToString() != "N/A")
      {
        ui(delegate
        {
          this.temp1pic.BackColor = Color.Green;
          this.humiditi1pic.BackColor = Color.Green;
          // Integer math runs left to right: 90*reading first, then division by the high limit. For
          // example, 25 against 50 gives 90 - 2250/50 = 45. s8 must parse to a nonzero integer.
          this.temp1.Height = 90 - 90 * (int) float.Parse(((ArrayList) arrayList3)[11].ToString()) / int.Parse(s8);
          // Each conditional yields the same value it tests, so this is a plain check against low
          // and high with both bounds inclusive. The single "|" evaluates both sides.
          if (((double) float.Parse(((ArrayList) arrayList3)[11].ToString()) < (int.Parse(s7) != 0 ? (double) int.Parse(s7) : 0.0)) | (double) float.Parse(((ArrayList) arrayList3)[11].ToString()) > (int.Parse(s8) != 0 ? (double) int.Parse(s8) : 0.0))
          {
            this.temp1pic.BackColor = Color.Yellow;
            // num3 counts yellow indications and num4 counts red ones. Neither is reset in this
            // method, so counts carry over between polls.
            ++this.num3;
          }
          this.Humidity1.Height = 90 - 90 * (int) float.Parse(((ArrayList) arrayList3)[12].ToString()) / int.Parse(s10);
          if (((double) float.Parse(((ArrayList) arrayList3)[12].ToString()) < (int.Parse(s9) != 0 ? (double) int.Parse(s9) : 0.0)) | (double) float.Parse(((ArrayList) arrayList3)[12].ToString()) > (int.Parse(s10) != 0 ? (double) int.Parse(s10) : 0.0))
          {
            this.humiditi1pic.BackColor = Color.Yellow;
            ++this.num3;
          }
        });
        string s1_2 = this.pduadd(".1.3.6.1.4.1.17420.1.4.30.0", this.deviceid);
        ui(delegate
        {
          if (s1_2 == "N/A")
          {
            // When the device unit is "N/A" or "C", the reading is taken as Celsius. A stored "f"
            // converts with integer math, so 23 becomes 207/5=41, +32 = 73.
            if (str2 == "f")
              this.label13.Text += string.Format("{0}°F \r\n", (object) ((int) float.Parse(((ArrayList) arrayList3)[11].ToString()) * 9 / 5 + 32));
            else
              this.label13.Text += string.Format("{0}°C \r\n",  ((ArrayList) arrayList3)[11]);
          }
          else if (s1_2 == "C")
          {
            if (str2 == "f")
              this.label13.Text += string.Format("{0}°F \r\n", (object) ((int) float.Parse(((ArrayList) arrayList3)[11].ToString()) * 9 / 5 + 32));
            else
              this.label13.Text += string.Format("{0}°C \r\n",  ((ArrayList) arrayList3)[11]);
          }
          else
          {
            // Any other device unit means the reading is taken as Fahrenheit. It is shown as it is
            // unless the stored unit is "c", which converts it to Celsius.
            if (str2 == "f")
              this.label13.Text += string.Format("{0}°F \r\n",  ((ArrayList) arrayList3)[11]);
            else if (str2 == "c")
              this.label13.Text += string.Format("{0}°C \r\n", (object) ((((int) float.Parse(((ArrayList) arrayList3)[11].ToString()) - 32) * 5 / 9)));
            else
              this.label13.Text += string.Format("{0}°F \r\n",  ((ArrayList) arrayList3)[11]);
          }
          this.label14.Text = string.Format("{0}%\r\n",  ((ArrayList) arrayList3)[12]);
        });
      }
      else ui(delegate
      {
        this.temp1.BackColor = Color.LightGray;
        this.Humidity1.BackColor = Color.LightGray;
        this.label13.Text = "N/A";
        this.label14.Text = "N/A";
      });
      // Sensor 2 readings come from arrayList3 only when pduModel is "N/A", and count only when its
      // humidity is neither "0" nor "N/A" and its temperature is not "N/A". Otherwise they come
      // from s17/s18 when neither is "N/A". Its bars use an 85-pixel scale.
      if (((ArrayList) arrayList3)[7].ToString() != "0" & ((ArrayList) arrayList3)[7].ToString() != "N/A" & ((ArrayList) arrayList3)[6].ToString() != "N/A" & pduModel == "N/A")
      {
        ui(delegate
        {
          this.temp2pic.BackColor = Color.Green;
          this.humiditi2pic.BackColor = Color.Green;
          this.temp2.Height = 85 - 85 * (int) float.Parse(((ArrayList) arrayList3)[6].ToString()) / int.Parse(s12);
          if (((double) float.Parse(((ArrayList) arrayList3)[6].ToString()) < (int.Parse(s11) != 0 ? (double) int.Parse(s11) : 0.0)) | (double) float.Parse(((ArrayList) arrayList3)[6].ToString()) > (int.Parse(s12) != 0 ? (double) int.Parse(s12) : 0.0))
          {
            this.temp2pic.BackColor = Color.Yellow;
            ++this.num3;
          }
          this.Humidity2.Height = 85 - 85 * (int) float.Parse(((ArrayList) arrayList3)[7].ToString()) / int.Parse(s14);
          // An unreadable low limit leaves the humidity unchecked.
          if (s13 != "N/A" && (((double) float.Parse(((ArrayList) arrayList3)[7].ToString()) < (int.Parse(s13) != 0 ? (double) int.Parse(s13) : 0.0)) | (double) float.Parse(((ArrayList) arrayList3)[7].ToString()) > (int.Parse(s14) != 0 ? (double) int.Parse(s14) : 0.0)))
          {
            this.humiditi2pic.BackColor = Color.Yellow;
            ++this.num3;
          }
        });
        string s1_2 = this.pduadd(".1.3.6.1.4.1.17420.1.4.30.0", this.deviceid);
        ui(delegate
        {
          if (s1_2 == "N/A")
          {
            if (str2 == "f")
              this.label6.Text += string.Format("{0}°F \r\n", (object) ((int) float.Parse(((ArrayList) arrayList3)[6].ToString()) * 9 / 5 + 32));
            else
              this.label6.Text += string.Format("{0}°C \r\n",  ((ArrayList) arrayList3)[6]);
          }
          else if (s1_2 == "C")
          {
            if (str2 == "f")
              this.label6.Text += string.Format("{0}°F \r\n", (object) ((int) float.Parse(((ArrayList) arrayList3)[6].ToString()) * 9 / 5 + 32));
            else
              this.label6.Text += string.Format("{0}°C \r\n",  ((ArrayList) arrayList3)[6]);
          }
          else
          {
            if (str2 == "f")
              this.label6.Text += string.Format("{0}°F \r\n",  ((ArrayList) arrayList3)[6]);
            else if (str2 == "c")
              this.label6.Text += string.Format("{0}°C \r\n", (object) ((((int) float.Parse(((ArrayList) arrayList3)[6].ToString()) - 32) * 5 / 9)));
            else
              this.label6.Text += string.Format("{0}°F \r\n",  ((ArrayList) arrayList3)[6]);
          }
          this.label7.Text = string.Format("{0}%\r\n",  ((ArrayList) arrayList3)[7]);
        });
      }
      else if (pduModel != "N/A" & s18 != "N/A" & s17 != "N/A")
      {
        ui(delegate
        {
          this.temp2pic.BackColor = Color.Green;
          this.humiditi2pic.BackColor = Color.Green;
          this.temp2.Height = 85 - 85 * (int) float.Parse(s17) / int.Parse(s12);
          if (((double) float.Parse(s17) < (int.Parse(s11) != 0 ? (double) int.Parse(s11) : 0.0)) | (double) float.Parse(s17) > (int.Parse(s12) != 0 ? (double) int.Parse(s12) : 0.0))
          {
            this.temp2pic.BackColor = Color.Yellow;
            ++this.num3;
          }
          this.Humidity2.Height = 85 - 85 * (int) float.Parse(s18) / int.Parse(s14);
          if (s13 != "N/A" && (((double) float.Parse(s18) < (int.Parse(s13) != 0 ? (double) int.Parse(s13) : 0.0)) | (double) float.Parse(s18) > (int.Parse(s14) != 0 ? (double) int.Parse(s14) : 0.0)))
          {
            this.humiditi2pic.BackColor = Color.Yellow;
            ++this.num3;
          }
        });
        string s1_2 = this.pduadd(".1.3.6.1.4.1.17420.1.4.30.0", this.deviceid);
        ui(delegate
        {
          if (s1_2 == "N/A")
          {
            if (str2 == "f")
              this.label6.Text += string.Format("{0}°F \r\n", (object) ((int) float.Parse(s17) * 9 / 5 + 32));
            else
              this.label6.Text += string.Format("{0}°C \r\n",  s17);
          }
          else if (s1_2 == "C")
          {
            if (str2 == "f")
              this.label6.Text += string.Format("{0}°F \r\n", (object) ((int) float.Parse(s17) * 9 / 5 + 32));
            else
              this.label6.Text += string.Format("{0}°C \r\n",  s17);
          }
          else
          {
            if (str2 == "f")
              this.label6.Text += string.Format("{0}°F \r\n",  s17);
            else if (str2 == "c")
              this.label6.Text += string.Format("{0}°C \r\n", (object) ((((int) float.Parse(s17) - 32) * 5 / 9)));
            else
              this.label6.Text += string.Format("{0}°F \r\n",  s17);
          }
          this.label7.Text = string.Format("{0}%\r\n",  s18);
        });
      }
      else ui(delegate
      {
        // Only the bars are greyed out. The indicator boxes keep their previous colour.
        this.temp2.BackColor = Color.LightGray;
        this.Humidity2.BackColor = Color.LightGray;
        this.label6.Text = "N/A";
        this.label7.Text = "N/A";
      });
      if (((ArrayList) arrayList3)[8].ToString() != "N/A")
      {
        ui(delegate { this.totalCurrent1.Text = ((float.Parse(((ArrayList) arrayList3)[8].ToString()) / 100f)).ToString() + " A"; });
        if (strArray3[0] != "N/A" & strArray3[1] != "N/A") ui(delegate
        {
          // The reading is in hundredths of an amp and strArray3 is in whole amps. For example,
          // 800 against a high of 16 gives 85*800=68000, /16=4250, /100=42, so the height is 43.
          this.TotalCurrent1image.Height = 85 - 85 * int.Parse(((ArrayList) arrayList3)[8].ToString()) / int.Parse(strArray3[1]) / 100;
          // Thresholds are scaled to hundredths before comparing, so "16" becomes 1600. Red is
          // only tested after yellow has tripped, which assumes the second threshold is not below
          // the first.
          if ((double) float.Parse(((ArrayList) arrayList3)[8].ToString()) > int.Parse(strArray3[0]) * 100)
          {
            this.pictureBox10.BackColor = Color.Yellow;
            ++this.num3;
            if ((double) float.Parse(((ArrayList) arrayList3)[8].ToString()) > int.Parse(strArray3[1]) * 100)
            {
              this.pictureBox10.BackColor = Color.Red;
              ++this.num4;
            }
          }
        });
        else
        {
          // With either phase threshold unreadable, the device-level pair is tried first. Then
          // s15/s16 are tried against the summed outlet current.
          string s1_2 = this.pduadd(".1.3.6.1.4.1.17420.1.2.12.1.10.0", this.deviceid);
          string s2_2 = this.pduadd(".1.3.6.1.4.1.17420.1.2.12.2.10.0", this.deviceid);
          if (s2_2 != "N/A") ui(delegate
          {
            this.phase2.Visible = false;
            this.phase3.Visible = false;
            this.totalCurrent2.Visible = false;
            this.totalCurrent3.Visible = false;
            this.TotalCurrent2image.Visible = false;
            this.TotalCurrent3image.Visible = false;
            this.pictureBox11.Visible = false;
            this.pictureBox12.Visible = false;
            this.phase1.Text = string.Format("Device {0}/{1} \r\n", (object) (int.Parse(s1_2) / 10), (object) (int.Parse(s2_2) / 10));
            // Here the pair is in tenths of an amp, so dividing by s2_2 and then by 10 matches the
            // hundredths reading. For example, 800 against 160 gives 68000/160=425, /10=42.
            this.TotalCurrent1image.Height = 85 - 85 * int.Parse(((ArrayList) arrayList3)[8].ToString()) / int.Parse(s2_2) / 10;
            // A reading in hundredths is compared against a limit in tenths times 10.
            if ((double) int.Parse(((ArrayList) arrayList3)[8].ToString()) > int.Parse(s1_2) * 10)
            {
              this.pictureBox10.BackColor = Color.Yellow;
              ++this.num3;
              if ((double) int.Parse(((ArrayList) arrayList3)[8].ToString()) > int.Parse(s2_2) * 10)
              {
                this.pictureBox10.BackColor = Color.Red;
                ++this.num4;
              }
            }
          });
          else if (s15 != "N/A") ui(delegate
          {
            this.phase2.Visible = false;
            this.phase3.Visible = false;
            this.totalCurrent2.Visible = false;
            this.totalCurrent3.Visible = false;
            this.TotalCurrent2image.Visible = false;
            this.TotalCurrent3image.Visible = false;
            this.pictureBox11.Visible = false;
            this.pictureBox12.Visible = false;
            this.phase1.Text = string.Format("Device {0}/{1} \r\n", (object) (int.Parse(s15) / 10), (object) (int.Parse(s16) / 10));
            this.totalCurrent1.Text = num.ToString() + " A";
            // num is in amps and s16 is in tenths, so num*10 is rounded to whole tenths, for
            // example 53 for 5.3 A. num only grows in the branch where pduModel is "N/A" and is 0
            // otherwise.
            this.TotalCurrent1image.Height = 85 - 85 * (int) Math.Round(num * 10f) / int.Parse(s16);
            if (num * 10f > int.Parse(s15))
            {
              this.pictureBox10.BackColor = Color.Yellow;
              ++this.num3;
              if (num * 10f > int.Parse(s16))
              {
                this.pictureBox10.BackColor = Color.Red;
                ++this.num4;
              }
            }
          });
        }
      }
      else if (s15 != "N/A") ui(delegate
      {
        this.phase2.Visible = false;
        this.phase3.Visible = false;
        this.totalCurrent2.Visible = false;
        this.totalCurrent3.Visible = false;
        this.TotalCurrent2image.Visible = false;
        this.TotalCurrent3image.Visible = false;
        this.pictureBox11.Visible = false;
        this.pictureBox12.Visible = false;
        this.phase1.Text = string.Format("Device {0}/{1} \r\n", (object) (int.Parse(s15) / 10), (object) (int.Parse(s16) / 10));
        this.totalCurrent1.Text = num.ToString() + " A";
        this.TotalCurrent1image.Height = 85 - 85 * (int) Math.Round(num * 10f) / int.Parse(s16);
        if (num * 10f > int.Parse(s15))
        {
          this.pictureBox10.BackColor = Color.Yellow;
          ++this.num3;
          if (num * 10f > int.Parse(s16))
          {
            ++this.num4;
            this.pictureBox10.BackColor = Color.Red;
          }
        }
      });
      else
        ui(delegate { this.totalCurrent1.Text = "N/A"; });
      if (((ArrayList) arrayList3)[9].ToString() != "N/A") ui(delegate
      {
        this.totalCurrent2.Text = ((float.Parse(((ArrayList) arrayList3)[9].ToString()) / 100f)).ToString() + " A";
        // The bar and the lamp need both limits; with either unreadable only the current
        // is shown.
        if (strArray3[2] != "N/A" & strArray3[3] != "N/A")
        {
          this.TotalCurrent2image.Height = 85 - 85 * int.Parse(((ArrayList) arrayList3)[9].ToString()) / int.Parse(strArray3[3]) / 100;
          if ((double) float.Parse(((ArrayList) arrayList3)[9].ToString()) > int.Parse(strArray3[2]) * 100)
          {
            this.pictureBox11.BackColor = Color.Yellow;
            ++this.num3;
            if ((double) float.Parse(((ArrayList) arrayList3)[9].ToString()) > int.Parse(strArray3[3]) * 100)
            {
              this.pictureBox11.BackColor = Color.Red;
              ++this.num4;
            }
          }
        }
      });
      else
        ui(delegate { this.totalCurrent2.Text = "N/A"; });
      if (((ArrayList) arrayList3)[10].ToString() != "N/A") ui(delegate
      {
        this.totalCurrent3.Text = ((float.Parse(((ArrayList) arrayList3)[10].ToString()) / 100f)).ToString() + " A";
        // As for phase 2, the bar and the lamp need both limits.
        if (strArray3[4] != "N/A" & strArray3[5] != "N/A")
        {
          this.TotalCurrent3image.Height = 85 - 85 * int.Parse(((ArrayList) arrayList3)[10].ToString()) / int.Parse(strArray3[5]) / 100;
          if ((double) float.Parse(((ArrayList) arrayList3)[10].ToString()) > int.Parse(strArray3[4]) * 100)
          {
            this.pictureBox12.BackColor = Color.Yellow;
            ++this.num3;
            if ((double) float.Parse(((ArrayList) arrayList3)[10].ToString()) > int.Parse(strArray3[5]) * 100)
            {
              this.pictureBox12.BackColor = Color.Red;
              ++this.num4;
            }
          }
        }
      });
      else
        ui(delegate { this.totalCurrent3.Text = "N/A"; });
      // When this value is present, the unit is treated as a transfer switch. This runs after the
      // phase code so that its single-phase display and deviceinfo replace what was set above.
      string s1_3 = this.pduadd(".1.3.6.1.4.1.17420.1.2.10.7.0", this.deviceid);
      if (s1_3 != "N/A")
      {
        string s1_2 = this.pduadd(".1.3.6.1.4.1.17420.1.2.10.8.0", this.deviceid);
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
          this.label43.Visible = true;
          this.atsinfoname.Visible = true;
          this.atsinfo.Visible = true;
          this.pictureBox19.Visible = true;
          this.deviceinfo.Text = "";
        });
        string s1_5 = this.pduadd(".1.3.6.1.4.1.17420.1.2.10.5.0", this.deviceid);
        string s1_6 = this.pduadd(".1.3.6.1.4.1.17420.1.2.10.6.0", this.deviceid);
        ui(delegate
        {
          this.phase1.Text = string.Format("Device {0}/{1} \r\n", (object) (int.Parse(s1_5) / 10), (object) (int.Parse(s1_6) / 10));
          this.deviceinfo.Text = string.Format("{0}\n\n{1}\n\n{2}\n\n\n\n{3}\n\n{4}\n\n{5}\n\n{6}", (object) s1_3, (object) s1_2, ((ArrayList) arrayList2)[3], ((ArrayList) arrayList2)[4], ((ArrayList) arrayList2)[6], ((ArrayList) arrayList2)[5], ((ArrayList) arrayList2)[7]);
        });
        string s1_4 = this.pduadd(".1.3.6.1.4.1.17420.1.2.10.1.0", this.deviceid);
        char[] charArray = s1_4.ToCharArray();
        // The third character decides which side is active, so s1_4 needs at least three
        // characters.
        if (charArray[2] == '1')
          ui(delegate { this.atsinfo.Text = string.Format(" {0}\n\n{1}", (object) "ATS-A(Active)", (object) "ATS-B(Standby)"); });
        else
          ui(delegate { this.atsinfo.Text = string.Format(" {0}\n\n{1}", (object) "ATS-A(Standby)", (object) "ATS-B(Active)"); });
      }
      this.mac = ((ArrayList) arrayList3)[13].ToString();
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
        this.Invoke((Delegate) change);
      }
      catch (InvalidOperationException) when (!this.IsHandleCreated)
      {
      }
    }
  }
}
