/*
 * Drives the monitoring form's periodic status refresh and its language switching. Each timer2
 * tick zeroes the status counters, unless a mail run or a form load is in progress. It then reads
 * the active groups and their comma-separated device addresses from an Access database and polls
 * each device through the SNMP helpers. It also starts a sendemail thread per device and tallies
 * the device as unreachable, critical, warning or normal from the shared per-address event maps.
 * The worst state of each group and of all groups is shown as tree-node icons, and the language
 * handlers rebuild the form's controls under a new culture before rerunning form1_Load.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using SnmpSharpNet;
using System.Net.NetworkInformation;
using System.Net.Mail;



namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {

     /// <summary>
     /// While _runmailThread or _form_load is true, a tick does nothing beyond the one-time picker
     /// setup.
     /// </summary>
     private void timer2_Tick(object sender, EventArgs e)
        {

            if (frist == true)
            {
                setDateTimePicker();
               
            }

            if ((_runmailThread == false) && (_form_load == false))
            { 
                if (starsendemail != null)
                {
                    // Aborts the sendemail thread kept from the previous tick before new ones
                    // start. starsendemail holds only the last thread started, because each device
                    // overwrites it.
                    starsendemail.Abort();
                }

                // Totals the previous tick's counts before the labels are reset. For example, 5
                // normal, 2 warning and 1 critical gives 8. Unreachable devices have their own
                // label and are not in this sum.
                sumstatu = int.Parse(normal.Text) + int.Parse(warninglable.Text) + int.Parse(criticallable.Text);


                // Counters restart at zero so that each tick's totals describe only this pass. The
                // three labels are raised as devices are checked, while unreachableCount is
                // written once at the end.
                criticallable.Text = "0";
                warninglable.Text = "0";
                normal.Text = "0";
                alljj = 0;
                normalCount = 0;
                unreachableCount = 0;
                warningCount = 0;
                criticalCount = 0;
          

           
                OleDbConnection accessconn = new OleDbConnection();
                accessconn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                // Open sits outside the try, so a failure to open the database escapes this
                // handler instead of reaching the message box.
                accessconn.Open();
                


                try
                {
                    

                    // Tree node 0 is the overall node, so group nodes are numbered from 1 in the
                    // order the query returns them.
                    indexnum = 1;
                    // The worst state of all groups, for the overall icon.
                    int allimage = 0;

                    OleDbCommand cmd = new OleDbCommand();
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = accessconn;

                    // Only rows whose statu is '1' are monitored. Each row's groupname picks a
                    // tree node, and its devicename lists the group's addresses separated by
                    // commas.
                    cmd.CommandText = "SELECT groupname,devicename FROM userinfo where statu = '1' ";
                    OleDbDataReader dr = cmd.ExecuteReader();
                    DataTable dt = new DataTable();

                    int fieldCount = dr.FieldCount;
                    for (int i = 0; i < fieldCount; ++i)
                    {
                        string title = dr.GetName(i);
                        dt.Columns.Add(title);
                    }

                    string[] rowData;
                    string[] result;

                    while (dr.Read())
                    {


                        rowData = new string[fieldCount];

                        // A local, so a tick does not replace the group the user selected.
                        string groupname = dr[0].ToString();
                        // devicename is a form field, so after the tick it holds the last row
                        // read.
                        devicename = dr[1].ToString();


                        // Rows with an empty group name are skipped and take no node index. A
                        // group with an empty device list still advances indexnum.
                        if (groupname != "")
                        {


                        if (devicename != "")
                        {

                            // For example, "a,b" gives two addresses: indexjj numbers them 0 and 1
                            // within the group, while alljj keeps counting across groups.
                            result = devicename.Split(new Char[] { ',' });
                            indexjj = 0;

                            bool pingweb=false;
                            // Image indexes used here: 0 normal, 1 unreachable, 2 warning, 3
                            // critical. image is the group's worst state: "image < 1" raises the
                            // value to unreachable without lowering a higher one.
                            int image=0;

                            foreach (string s in result)
                            {
                                // ip is a form field, so after the loop it holds the last address
                                // polled.
                                ip = s;
                                String ds1 = pduadd(".1.3.6.1.4.1.17420.1.4.42.0", ip);


                                // An "iperror" reply raises the group to at least unreachable,
                                // even when the same device later counts as critical or warning.
                                if (ds1 == "iperror")
                                {
                                    if (image < 1) image = 1;
                                    pingweb = true;
                                }
                              
                                    try
                                    {
                                        // The first time an address is seen, it gets "normal" in
                                        // all six event maps. For a known address, Add throws
                                        // ArgumentException, which is ignored, so states already
                                        // stored are kept.
                                        eventtemp.Add(ip, "normal");
                                        eventtemp2.Add(ip, "normal");
                                        eventhumidity.Add(ip, "normal");
                                        eventhumidity2.Add(ip, "normal");
                                        eventcurrent.Add(ip, "normal");
                                        eventpercurrent.Add(ip, "normal");
                                    }
                                    catch (ArgumentException)
                                    {

                                    }



                                    SnmpSharpNet.OctetString community = new SnmpSharpNet.OctetString("public");
                                    SnmpSharpNet.AgentParameters param = new SnmpSharpNet.AgentParameters(community);
                                    param.Version = SnmpSharpNet.SnmpVersion.Ver1;
                                    SnmpSharpNet.IpAddress agent = new SnmpSharpNet.IpAddress(ip);
                                    SnmpSharpNet.UdpTarget target = new SnmpSharpNet.UdpTarget((System.Net.IPAddress)agent, 161, 300, 0);
                                    SnmpSharpNet.Pdu pdu = new SnmpSharpNet.Pdu(PduType.Get);
                                    pdu.VbList.Add("1.3.6.1.2.1.1.1.0");

                                    /*開始sendemail 的thread*/
                                    try
                                    {
                                        // Each device starts its own sendemail thread with one
                                        // string "ip,group index,index in group,running index".
                                        // For example, "a,2,0,5" is the first device of group 2
                                        // after five devices in earlier groups.
                                        ParameterizedThreadStart pts = new ParameterizedThreadStart(sendemail);
                                        this.starsendemail = new Thread(pts);
                                        starsendemail.Start((ip+","+indexnum.ToString()+","+indexjj.ToString()+","+alljj.ToString()));
                                    }
                                    catch (Exception ex) { }


                                    target.Dispose();



                                    // A device counts as unreachable only if the second poll fails
                                    // and the four checked states are normal. The single &
                                    // evaluates every operand, so pduadd2 always runs.
                                    // eventhumidity2 and eventpercurrent take no part in this
                                    // test.
                                    if (pduadd2("1.3.6.1.2.1.1.1.0", ip) == "iperror" & eventtemp[ip] == "normal" & eventtemp2[ip] == "normal" & eventhumidity[ip] == "normal" & eventcurrent[ip] == "normal")
                                    {

                                        if (image < 1) image = 1;


                                        unreachableCount++;
                                    }
                                    else
                                    {


                                        //critical報警
										
                                        if (eventcurrent[ip] == "overload" | eventpercurrent[ip] == "overload" | eventcurrent[ip] == "critical" | eventpercurrent[ip] == "critical")
                                        {
                                            // Critical is tested first and sets image straight to
                                            // 3, the highest value, so each device adds to at most
                                            // one of the three labels.
                                            image = 3;
                                            criticallable.Text = (int.Parse(criticallable.Text) + 1).ToString();

                                        }

                                        //---------warning報警----------
                                        else if (eventpercurrent[ip] == "warning" | eventcurrent[ip] == "warning" |
                                            eventtemp[ip] == "upper" | eventtemp2[ip] == "upper" | eventtemp[ip] == "lower" | eventtemp2[ip] == "lower" |
                                            eventhumidity[ip] == "upper" | eventhumidity2[ip] == "upper" | eventhumidity[ip] == "lower" | eventhumidity2[ip] == "lower")
                                        {

                                            // Warning covers current warnings and temperature or
                                            // humidity beyond either limit, and it never lowers a
                                            // critical group.
                                            if (image < 2) image = 2;
                                            warninglable.Text = (int.Parse(warninglable.Text) + 1).ToString();

                                        }


                                        else if (eventpercurrent[ip] == "normal" | eventcurrent[ip] == "normal" |
                                           eventtemp[ip] == "normal" | eventtemp2[ip] == "normal" |
                                           eventhumidity[ip] == "normal" | eventhumidity2[ip] == "normal")
                                        {
                                           

                                            // Reached when no critical or warning state holds and
                                            // at least one map says normal. It raises the label
                                            // but leaves image unchanged. A device whose states
                                            // match none of these words is counted nowhere.
                                            normal.Text = (int.Parse(normal.Text) + 1).ToString();

                                        }

                                    



                                    }

                        

                                // indexjj restarts for each group, while alljj is reset only at
                                // the start of a tick.
                                indexjj++;
                                alljj++;

                            }

         

                            // Nodes[indexnum] must exist for each counted group. An out-of-range
                            // index is caught below and shown in a message box, which ends the
                            // rest of this tick. The group shows its worst device and the overall
                            // icon the worst group so far.
                            if (allimage < image) allimage = image;
                            this.treeView1.Nodes[0].ImageIndex = allimage;
                            this.treeView1.Nodes[int.Parse(indexnum.ToString())].ImageIndex = image;
                            this.treeView1.Nodes[0].SelectedImageIndex = allimage;
                            this.treeView1.Nodes[int.Parse(indexnum.ToString())].SelectedImageIndex = image;


                     
                        }
                        indexnum++;
                     }
               
                    }

                    // Written once after all rows, unlike the other three labels.
                    unreachable.Text = unreachableCount.ToString();     

                    dr.Close();
                    cmd.Dispose();

                    accessconn.Close();
                  
                }
                catch (System.Exception ex)
                {
                    //Show the exception.
                    MessageBox.Show(ex.Message);
                }
                finally { accessconn.Close(); }

            }





           


        }


      /// <summary>
      /// Runs on the first timer2 tick only. The log and event queries cut the pickers' Text by
      /// position (yyyy, MM, dd), so their format is fixed here.
      /// </summary>
      private void setDateTimePicker()
      {
          // Cleared first so that later ticks skip this setup.
          frist = false;
          dateTimePicker5.Format = DateTimePickerFormat.Custom;
          dateTimePicker5.CustomFormat = "yyyy/MM/dd";
          dateTimePicker6.Format = DateTimePickerFormat.Custom;
          dateTimePicker6.CustomFormat = "yyyy/MM/dd";
          dateTimePicker7.Format = DateTimePickerFormat.Custom;
          dateTimePicker7.CustomFormat = "yyyy/MM";
          dateTimePicker8.Format = DateTimePickerFormat.Custom;
          dateTimePicker8.CustomFormat = "yyyy/MM/dd";
          dateTimePicker9.Format = DateTimePickerFormat.Custom;
          dateTimePicker9.CustomFormat = "yyyy/MM/dd";
          dateTimePicker10.Format = DateTimePickerFormat.Custom;
          dateTimePicker10.CustomFormat = "yyyy/MM";
      }

     private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
     {
        // The window is minimized, then Application.Exit closes the application's forms and ends
        // the message loop.
        this.WindowState = FormWindowState.Minimized; 
         Application.Exit();

     }

     /// <summary>
     /// Standard designer disposal: components, which holds the timers and other non-control parts,
     /// is disposed only on explicit disposal, and the base then releases the controls.
     /// </summary>
     protected override void Dispose(bool disposing)
     {
        if (disposing && (components != null))
         {
            components.Dispose();
         }
        base.Dispose(disposing);
     }


      private void contextMenuStrip4_Opening(object sender, CancelEventArgs e)
    {

    }




      private void button17_Click(object sender, EventArgs e)
      {
          MessageBox.Show("asd");
      }

      private void button17_Click_1(object sender, EventArgs e)
      {
          MessageBox.Show("button");
      }

      private void button7_Click(object sender, EventArgs e)
      {
        
      }

      private void removePerOutletDataLogToolStripMenuItem_Click(object sender, EventArgs e)
      {
          // Opens the removiepo window as a separate top-level, non-modal form, so this form keeps
          // polling while it is open.
          removiepo setremovip = new removiepo();
          setremovip.TopLevel = true;
          setremovip.Show();

      }

      private void languageToolStripMenuItem_Click(object sender, EventArgs e)
      {

          // A running pduinfo thread is aborted before the rebuild. A thread that has ended or was
          // never started is left alone.
          if (threadpduinfo != null && threadpduinfo.IsAlive)
          {

              threadpduinfo.Abort();
          }
          
          // An empty name is the invariant culture, so the default resources load.
          System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("");
          System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("");
          // As in the load's rebuild, deviceid is cleared: the rebuilt outlet grid is empty.
          deviceid = "";
          // The old timers (and menus) go with their container, so only the new ones poll.
          this.components.Dispose();
          // Controls are cleared before InitializeComponent so that the new set, created under the
          // current UI culture, does not stack on the old one.
          this.Controls.Clear();
          this.InitializeComponent();
          this.form1_Load(sender, e);//重新調用計載窗口事件函數，方法名根據你自己定義的來
      
      }

      private void 中文ToolStripMenuItem_Click(object sender, EventArgs e)
      {
          if (threadpduinfo != null && threadpduinfo.IsAlive)
          {

              threadpduinfo.Abort();
          }
          
          // Same rebuild as the default-language handler, using the Chinese (Taiwan) culture for
          // both resources and formatting.
          System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-TW");
          System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-TW");
          deviceid = "";
          this.components.Dispose();
          this.Controls.Clear();
          this.InitializeComponent();
          this.form1_Load(sender, e);//重新調用計載窗口事件函數，方法名根據你自己定義的來

      }

      private void 日本語ToolStripMenuItem_Click(object sender, EventArgs e)
      {
          if (threadpduinfo != null && threadpduinfo.IsAlive)
          {

              threadpduinfo.Abort();
          }
          
          // Same rebuild, using the Japanese culture.
          System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ja");
          System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ja");
          deviceid = "";
          this.components.Dispose();
          this.Controls.Clear();
          this.InitializeComponent();
          this.form1_Load(sender, e);//重新調用計載窗口事件函數，方法名根據你自己定義的來
      }


      private void rUSSIANToolStripMenuItem_Click(object sender, EventArgs e)
      {

          if (threadpduinfo != null && threadpduinfo.IsAlive)
          {

              threadpduinfo.Abort();
          }
        
          // Same rebuild, using the Russian culture.
          System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ru");
          System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru");
          deviceid = "";
          this.components.Dispose();
          this.Controls.Clear();
          this.InitializeComponent();
          this.form1_Load(sender, e);//重新調用計載窗口事件函數，方法名根據你自己定義的來
      }

      private void languagesToolStripMenuItem_Click(object sender, EventArgs e)
      {
          languages language = new languages();
          language.TopLevel = true;
          language.Show();
          // form1_Load reruns when the languages window closes. It fits FormClosedEventHandler
          // because FormClosedEventArgs derives from EventArgs.
          language.FormClosed += new FormClosedEventHandler(form1_Load);
      }

      private void dataGridView3_CellContentClick(object sender, DataGridViewCellEventArgs e)
      {

      }

    }
}
