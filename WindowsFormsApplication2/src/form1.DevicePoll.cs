/*
 * Polls one networked outlet-based power device over SNMP on a worker thread and paints its
 * readings into the main window. pduinfothread gets the device address, reads a display
 * temperature unit from a local Access database, probes the device once, and then picks a layout
 * from the device's type and model readings: outlet groups, per-outlet line currents, or the older
 * per-outlet lists. It fills the outlet grid, the power text and the phase, sensor and ATS panels,
 * and raises warningCount and criticalCount when a reading passes its limits. Every control update
 * goes through Invoke, so the worker waits until the UI thread has applied it. The whole poll runs
 * under _lock, so two runs of this method never overlap.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime;
using System.Resources;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.ServiceProcess;
using MySqlX.XDevAPI.Relational;
using MySqlX.XDevAPI;
using MySqlX.XDevAPI.CRUD;
using System.Web;
using System.Net.Sockets;
using System.Net;
using System.Management;
using System.Windows.Forms.DataVisualization.Charting;
using MySqlX.XDevAPI.Common;
using SnmpSharpNet;

namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {



        /// <summary>
        /// The object parameter matches a thread-start or pool callback signature, so the device
        /// arrives untyped and is turned into text with ToString. The body is one outer try. Any
        /// exception, including one thrown inside an Invoke delegate (Control.Invoke rethrows it on
        /// the calling thread), leaves the lock and lands in the outer catch. The poll then stops
        /// part way, and the window keeps whatever had already been written.
        /// </summary>
        private void pduinfothread(object o)
        {
            try
            {
                // A second call waits here until the first has finished every read and UI update.
                // The shared fields deviceid, pduname and mac are written inside this block. The
                // lock statement releases _lock on any exit, including the exception path to the
                // outer catch.
                lock (_lock)
                {
                    // _runPduinfothread is cleared at the end of this block, and by the outer
                    // handler when the poll ends with an exception or is aborted.
                    _runPduinfothread = true;
                    // This method runs on a worker thread: its control reads and writes go to the UI
                    // thread through Invoke, while the SNMP and database reads stay here. The check
                    // is process-wide and stays off for the window's other threads.
                    CheckForIllegalCrossThreadCalls = false;

                    // ipAddress is the caller's object in text form. It becomes deviceid below,
                    // which the direct SNMP target and every pduadd call use.
                    string ipAddress, temperatureUnit;
                    ipAddress = o.ToString();
                    temperatureUnit = "";
                    // The Jet provider opens an Access file at a fixed path, and that file
                    // supplies the display temperature unit. Open sits outside the inner try, so a
                    // missing file or provider throws straight to the outer catch, and the poll
                    // ends before any control is touched.
                    OleDbConnection objConn = new OleDbConnection();
                    objConn.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb";

                    //open the file
                    objConn.Open();
                    // Failures after Open are swallowed here. A missing stmp table or temperature
                    // column therefore only leaves temperatureUnit empty, and polling carries on.
                    try
                    {
                        OleDbCommand objCmdSelect = new OleDbCommand();
                        objCmdSelect.CommandType = System.Data.CommandType.Text;
                        objCmdSelect.Connection = objConn;
                        // Only the first column of each row is read below, so this single-column
                        // query gives the unit value directly.
                        objCmdSelect.CommandText = "SELECT temperature FROM stmp";
                        OleDbDataReader objRead = objCmdSelect.ExecuteReader();
                        //把結果放進Datatable方便處理
                        DataTable dt = new DataTable();
                        int filedCount = objRead.FieldCount;
                        //填入欄位名稱
                        for (int i = 0; i < filedCount; i++)
                        {
                            var name = objRead.GetName(i);  //放每欄欄位名稱
                            dt.Columns.Add(name);
                        }

                        // Only the last row survives, so with several rows in stmp the final one
                        // sets the unit. With no rows, or any error in the query, temperatureUnit stays ""
                        // and the temperature display uses its non-"f"/non-"c" branches.
                        while (objRead.Read())
                        {
                            //放每欄的值，陣列大小為filedCount  
                            string[] ary = new string[filedCount];
                            temperatureUnit = objRead[0].ToString();
                        }
                        //讀取完畢先釋放掉
                        objRead.Close();
                        // The reader, command and connection are released before any network work
                        // starts, so the database is not held open during the SNMP reads.
                        objCmdSelect.Dispose();
                        objConn.Close();
                    }
                    catch (Exception ex)
                    {
                    }

                    // deviceid is a shared field that each pduadd call receives with its OID.
                    // Because it is set inside the lock, another run of this method cannot change
                    // it mid-poll.
                    deviceid = ipAddress;


                    // outletCurrentTotal adds up positive readings only inside the old-generation
                    // outlet loop. It stays 0 for the other layouts, which matters when the
                    // single-device total is shown later.
                    float outletCurrentTotal = 0;


                    // Every display label is cleared first because later steps append to Text
                    // instead of replacing it. Without this reset, each poll would stack its
                    // values under the previous ones. The three phase labels get their caption
                    // back, and the limits are appended after it.
                    Invoke((MethodInvoker)delegate
                    {
                        label13.Text = "";
                        label14.Text = "";
                        label6.Text = "";
                        label7.Text = "";
                        label11.Text = "";
                        label12.Text = "";
                        label15.Text = "";
                        label5.Text = "";
                        powerinfo.Text = "";
                        phase1.Text = "Phase 1    ";
                        phase2.Text = "Phase 2    ";
                        phase3.Text = "Phase 3    ";
                    });

                    // These settings serve only the direct Request calls in this method: SNMP
                    // version 1 GET with the community text "public". pduadd is given just the OID
                    // and deviceid.
                    OctetString community = new OctetString("public");
                    AgentParameters param = new AgentParameters(community);
                    // Set SNMP version to 1
                    param.Version = SnmpVersion.Ver1;
                    // Construct the agent address object
                    // IpAddress class is easy to use here because
                    //  it will try to resolve constructor parameter if it doesn't
                    //  parse to an IP address
                    IpAddress agent = new IpAddress(deviceid);
                    // Construct target
                    UdpTarget target = new UdpTarget((System.Net.IPAddress)agent, 161, 1000, 0);

                    // Pdu class used for all requests
                    Pdu pdu = new Pdu(PduType.Get);
                    // The probe asks for the outlet-count OID that each layout reads again. Only
                    // whether Request throws matters: its response is not read before each branch
                    // sends its own request.
                    pdu.VbList.Add(".1.3.6.1.4.1.17420.1.2.5.0");

                    SnmpV1Packet response;
                    try
                    {
                        // sccess is set to 1 before the call, so a successful Request leaves it at
                        // 1 and a throw replaces it with 2. Either way, any value from an earlier
                        // run is overwritten.
                        sccess = 1;
                        response = (SnmpV1Packet)target.Request(pdu, param);
                    }
                    catch (Exception ex)
                    {
                        sccess = 2;
                    }



                    // When the probe failed, everything up to target.Dispose is skipped and the
                    // labels stay cleared. The _runPduinfothread flag is still reset after this
                    // block.
                    if (sccess == 1)
                    {


                        // pduModel and typ choose the layout. typ "3" is the outlet-group layout, a
                        // pduModel other than "N/A" takes the second branch, and everything else is
                        // read the old way.
                        String pduModel = pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid);  // ipm oid
                        // typ and pduModel are compared below as exact, case-sensitive strings, so
                        // a type of "3" with surrounding spaces would not select the outlet-group
                        // layout.
                        string typ = pduadd(".1.3.6.1.4.1.17420.1.2.1.0", deviceid);

                        if (typ == "3")   // outlet group
                        {
                            // Outlet-group units take the outlet count from a fresh direct
                            // request. The count is the first comma-separated field of the value,
                            // and int.Parse throws to the outer catch if that field is not a
                            // number.
                            pdu = new Pdu(PduType.Get);
                            pdu.VbList.Add(".1.3.6.1.4.1.17420.1.2.5.0");
                            response = (SnmpV1Packet)target.Request(pdu, param);

                            string[] outletCountFields = (response.Pdu.VbList[0].Value).ToString().Split(',');

                            int outletCount = (int.Parse(outletCountFields[0]));

                            // Each group holds eight outlets, and integer division drops the
                            // remainder. With 24 outlets there are 3 groups; with 20 outlets there
                            // are 2, and outlets 17 to 20 get no current here.
                            int groupCount = outletCount / 8;
                            for (int i = 0; i < groupCount; i++)
                            {
                                // Group n is addressed as .31.n.7.0 with n = i + 1, and its value
                                // is a comma list of eight readings. A list shorter than eight
                                // makes currents[j] throw inside the delegate, which ends the
                                // poll.
                                string groupcurrent = pduadd(".1.3.6.1.4.1.17420.1.3.31." + (i + 1).ToString() + ".7.0", deviceid);
                                string[] currents = groupcurrent.Split(',');
                                // The delegate reads the loop variable i. This is sound because
                                // Invoke runs the delegate synchronously on the UI thread before
                                // the loop moves on, so i still holds this group's number.
                                Invoke((MethodInvoker)delegate
                                {
                                    for (int j = 0; j < 8; j++)
                                    {
                                        // Group i owns grid rows i*8 to i*8+7; with i = 1 these
                                        // are rows 8 to 15. The grid must already have these rows,
                                        // or Rows[row] throws.
                                        int row = i * 8 + j;
                                        double currentvalue = 0;


                                        // A field that does not parse leaves the cell with its
                                        // value from the previous poll. Values are hundredths, so
                                        // "250" shows as 2.5 in column 3.
                                        if (double.TryParse(currents[j], out currentvalue))
                                        {
                                            dataGridView1.Rows[row].Cells[3].Value = currentvalue / 100;
                                        }
                                    }
                                });

                            }
                            // The outlet-group layout hides the three phase captions. Its phase
                            // totals are built later from the bank readings.
                            Invoke((MethodInvoker)delegate
                            {
                                phase1.Visible = false;
                                phase2.Visible = false;
                                phase3.Visible = false;
                            });

                        }


                        else if (pduModel != "N/A")
                        {
                            // This branch reads the outlet count through pduadd instead of the
                            // direct Request used by the other two branches. The first comma field
                            // must still be an integer, or int.Parse ends the poll.
                            string outletCountText = pduadd(".1.3.6.1.4.1.17420.1.2.5.0", deviceid);
                            string[] outletCountFields = outletCountText.Split(',');
                            int outletCount = int.Parse(outletCountFields[0]);

                            ArrayList arrList = new ArrayList();
                            for (int j = 1; j <= outletCount; j++)
                            {
                                // Outlet j fills grid row j - 1, and the grid must already have
                                // outletCount rows. The raw value is in hundredths; one that reads
                                // "N/A" shows "N/A".
                                string lineCurrent = pduadd(".1.3.6.1.4.1.17420.2.3." + j + ".2", deviceid);
                                // j is captured by the delegate, and the synchronous Invoke runs
                                // it before j changes, so each outlet writes its own row. These
                                // units fill column 6, not column 3. Text other than "N/A" must
                                // parse as a float: "1234" shows 12.34.
                                Invoke((MethodInvoker)delegate
                                {
                                    dataGridView1.Rows[j - 1].Cells[6].Value = lineCurrent != "N/A" ? (float.Parse(lineCurrent) / 100).ToString() : lineCurrent;
                                });
                            }
                            // These units show no per-phase widgets: the captions, total texts,
                            // bar images and the three status boxes are all hidden. Nothing later
                            // in this method turns them back on for a unit of this kind.
                            Invoke((MethodInvoker)delegate
                            {
                                phase1.Visible = false;
                                phase2.Visible = false;
                                phase3.Visible = false;
                                totalCurrent1.Visible = false;
                                totalCurrent2.Visible = false;
                                totalCurrent3.Visible = false;
                                TotalCurrent1image.Visible = false;
                                TotalCurrent2image.Visible = false;
                                TotalCurrent3image.Visible = false;
                                pictureBox10.Visible = false;
                                pictureBox11.Visible = false;
                                pictureBox12.Visible = false;
                            });

                        }
                        else //OldGen
                        {
                            // Old-generation units repeat the direct outlet-count request. Its
                            // first comma field sets how many per-outlet OIDs are read below and
                            // how many grid rows are filled.
                            pdu = new Pdu(PduType.Get);
                            pdu.VbList.Add(".1.3.6.1.4.1.17420.1.2.5.0");
                            response = (SnmpV1Packet)target.Request(pdu, param);

                            //get infor
                            string[] outletCountFields = (response.Pdu.VbList[0].Value).ToString().Split(',');

                            int outletCount = int.Parse(outletCountFields[0]);
                            ArrayList outletReadings = new ArrayList();
                            // Five reads from the standard SNMP system group (.1.3.6.1.2.1.1.1 to
                            // .5) come first, so the outlet data starts at index 5. Index 4 holds
                            // the sysName value, which is later copied to pduname.
                            outletReadings.Add(pduadd("1.3.6.1.2.1.1.1.0", deviceid));
                            outletReadings.Add(pduadd("1.3.6.1.2.1.1.2.0", deviceid));
                            outletReadings.Add(pduadd("1.3.6.1.2.1.1.3.0", deviceid));
                            outletReadings.Add(pduadd("1.3.6.1.2.1.1.4.0", deviceid));
                            outletReadings.Add(pduadd("1.3.6.1.2.1.1.5.0", deviceid));

                            // The current readings of all outlets arrive as one comma list from a
                            // single read, one field per outlet in outlet order. The loops below
                            // instead issue one read per outlet and per OID.
                            string outletCurrentsText = pduadd(".1.3.6.1.4.1.17420.1.2.6.0", deviceid);
                            string[] outletCurrents = outletCurrentsText.Split(',');

                            // Three passes over the outlets, one per OID suffix, each append
                            // outletCount values. Keeping the passes separate is what makes each
                            // suffix a contiguous block of the list.
                            for (int j = 1; j <= outletCount; j++)
                            {
                                outletReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.9." + j + ".20.0", deviceid));
                            }

         
                            for (int j = 1; j <= outletCount; j++)
                            {
                                outletReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.9." + j + ".15.0", deviceid));
                            }
                            for (int j = 1; j <= outletCount; j++) //power
                            {
                                outletReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.9." + j + ".16.0", deviceid));
                            }

                            // outletReadings holds five system-group values at 0–4, then one block of
                            // outletCount values for each OID suffix .20, .15 and .16. Starting i at 5
                            // makes outletReadings[i], outletReadings[i + outletCount] and
                            // outletReadings[i + outletCount * 2] the three readings of outlet i - 4.
                            // With 8 outlets, outlet 1 uses indices 5, 13 and 21. outletCurrents[i - 5]
                            // is the same outlet's field in the comma list read before these blocks; an
                            // outlet the list lacks shows "N/A".
                            for (int i = 5; i <= outletCount + 4; i++)
                            {
                                string outletCurrent = "N/A";  //current record
                                string k2 = "N/A";   //max
                                string k3 = "N/A";    //min
                                string k4 = "N/A";
                                // A raw field "35" becomes "3.5". A field that is present, not
                                // "N/A" and not a number makes float.Parse throw, so the remaining
                                // outlets are not shown and the poll ends.
                                if (i - 5 < outletCurrents.Length && outletCurrents[i - 5].ToString() != "N/A")
                                {
                                    outletCurrent = (float.Parse(outletCurrents[i - 5].ToString()) / 10).ToString();
                                    if (float.Parse(outletCurrents[i - 5].ToString()) > 0)
                                    {
                                        // outletCurrentTotal adds up only positive outlet readings,
                                        // already divided by 10. Raw fields 12 and 35 give 4.7. The
                                        // single-device checks later compare outletCurrentTotal * 10
                                        // with outlet1WarningLimit and outlet1AlarmLimit, which puts it
                                        // back in the raw units of the outlet fields.
                                        outletCurrentTotal = outletCurrentTotal + (float.Parse(outletCurrents[i - 5].ToString()) / 10);
                                    }
                                }
                                else if (i - 5 < outletCurrents.Length)
                                {
                                    outletCurrent = (outletCurrents[i - 5].ToString());
                                }

                                if (outletReadings[i].ToString() != "Null")
                                {
                                    k4 = outletReadings[i].ToString();
                                }

                                // Only the exact markers "N/A" and "iperror" are kept as text
                                // here. Any other non-numeric reply makes float.Parse throw, which
                                // ends the poll before the later outlets reach the grid. A numeric
                                // "120" becomes "12".
                                if (outletReadings[i + outletCount].ToString() != "N/A" & outletReadings[i + outletCount].ToString() != "iperror")
                                {
                                    k2 = (float.Parse(outletReadings[i + outletCount].ToString()) / 10).ToString();
  
                                }
                                else
                                {
                                    k2 = outletReadings[i + outletCount].ToString();

                                }
                                if (outletReadings[i + outletCount * 2].ToString() != "N/A" & outletReadings[i + outletCount * 2].ToString() != "iperror")
                                {
                                    k3 = (float.Parse(outletReadings[i + outletCount * 2].ToString()) / 10).ToString();
                               
                                }
                                else
                                {
                                    k3 = outletReadings[i + outletCount * 2].ToString();
                                }
                               
                                // An unreadable or negative reading is shown as "N/A" instead of the number.
                                Invoke((MethodInvoker)delegate
                                {
                                    // outletCurrent is already divided by 10, so the
                                    // multiplication only restores the raw value for the sign
                                    // test. A raw "-1" becomes -0.1 and shows "N/A".
                                    if (outletCurrent == "N/A" || (double.Parse(outletCurrent) * 10) < (0))
                                    {
                                        dataGridView1.Rows[i - 5].Cells[3].Value = ("N/A");
                                    }
                                    else//nor
                                    {
                                        dataGridView1.Rows[i - 5].Cells[3].Value = (outletCurrent);
                                    }
                                });

                                // pduname is set to the sysName read on every outlet pass. With an
                                // outlet count of 0, the loop body never runs and pduname keeps
                                // its previous value.
                                pduname = outletReadings[4].ToString();

                            }
                        }

                        // Eight device-wide reads are taken for every layout: outlet 1's .20, .18
                        // and .19 values, two unit values at .2.4.0 and .2.3.0, and the standard
                        // sysContact, sysName and sysLocation. The formats below use entries 1 to
                        // 7.
                        ArrayList deviceInfoValues = new ArrayList();
                        deviceInfoValues.Add(pduadd(".1.3.6.1.4.1.17420.1.2.9.1.20.0", deviceid));
                        deviceInfoValues.Add(pduadd(".1.3.6.1.4.1.17420.1.2.9.1.18.0", deviceid));
                        deviceInfoValues.Add(pduadd(".1.3.6.1.4.1.17420.1.2.9.1.19.0", deviceid));
                        deviceInfoValues.Add(pduadd(".1.3.6.1.4.1.17420.1.2.4.0", deviceid));
                        deviceInfoValues.Add(pduadd(".1.3.6.1.4.1.17420.1.2.3.0", deviceid));
                        deviceInfoValues.Add(pduadd(".1.3.6.1.2.1.1.4.0", deviceid));
                        deviceInfoValues.Add(pduadd(".1.3.6.1.2.1.1.5.0", deviceid));
                        deviceInfoValues.Add(pduadd(".1.3.6.1.2.1.1.6.0", deviceid));

                        // level is a shared field. Only when it equals "2" is deviceinfo rewritten
                        // here; for other values the text keeps what an earlier poll left, unless
                        // the ATS view below replaces it.
                        if (level == "2")
                        {
                            try
                            {
                                // outletCurrents is indexed by the selected tree node. A missing
                                // selection or a short list throws inside this try, and the previous
                                // deviceinfo text stays.
                                string outletCurrentsText = pduadd2(".1.3.6.1.4.1.17420.1.2.6.0", deviceid);
                                string[] outletCurrents = outletCurrentsText.Split(',');

                                // deviceInfoValues entries 5 and 6 are placed in swapped order, so .1.5.0
                                // is shown before .1.4.0. An outlet current that reads "N/A" shows
                                // "N/A".
                                Invoke((MethodInvoker)delegate
                                {
                                    // SelectedNode.Index is the node's position among its
                                    // siblings, and it indexes the comma list of outlet currents.
                                    // With the third node selected and the third field "45", the
                                    // last line shows 4.5.
                                    string outletCurrent = outletCurrents[treeView1.SelectedNode.Index];
                                    this.deviceinfo.Text = string.Format("{0}\n\n{1}\n\n{2}\n\n\n\n{3}\n\n{4}\n\n{5}\n\n{6}\n\n{7}",
                        deviceInfoValues[1].ToString(), deviceInfoValues[2].ToString(), deviceInfoValues[3].ToString(), deviceInfoValues[4].ToString(), deviceInfoValues[6].ToString(), deviceInfoValues[5].ToString(), deviceInfoValues[7].ToString(), outletCurrent != "N/A" ? (float.Parse(outletCurrent) / 10).ToString() : outletCurrent);
                                });
                            }
                            catch
                            {
                            }

                        }











                        // Everything below reads statusReadings by position, so the order of these Add
                        // calls is a contract. Entries 0–7 feed phaseLimits in the non-group branch, and
                        // 6/7 are sensor 2 temperature/humidity. Entries 8–10 are the three phase
                        // totals, 11/12 are sensor 1 temperature/humidity, and 13 becomes mac.
                        // Inserting or moving an entry shifts every later index.
                        ArrayList statusReadings = new ArrayList();
                        // The two layouts differ only at entries 6, 7, 11 and 12. Outlet-group
                        // units read .2.7.3.0 and .2.8.3.0 for 6 and 7, and .2.7.2.0 and .2.7.3.0
                        // for 11 and 12; the last two are replaced further down. Other units read
                        // .7.1.0, .8.1.0, .7.0 and .8.0.
                        if (typ == "3")
                        {
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.12.1.7.0", deviceid));//temp1 current
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.12.2.7.0", deviceid));//temp2 current
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.12.1.8.0", deviceid));//1 high
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.12.2.8.0", deviceid));//2 high
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.12.1.9.0", deviceid));//1 low
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.12.2.9.0", deviceid));//2 low
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.7.3.0", deviceid));
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.8.3.0", deviceid));
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.3.7.0", deviceid));
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.3.17.0", deviceid));
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.3.27.0", deviceid));
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.7.2.0", deviceid));
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.7.3.0", deviceid));
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.3.0", deviceid));

                        }
                        else
                        {
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.12.1.7.0", deviceid));//temp1 current
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.12.2.7.0", deviceid));//temp2 current
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.12.1.8.0", deviceid));//1 high
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.12.2.8.0", deviceid));//2 high
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.12.1.9.0", deviceid));//1 low
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.12.2.9.0", deviceid));//2 low
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.7.1.0", deviceid));
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.8.1.0", deviceid));
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.3.7.0", deviceid));
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.3.17.0", deviceid));
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.3.27.0", deviceid));
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.7.0", deviceid));
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.8.0", deviceid));
                            statusReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.2.3.0", deviceid));

                        }
                        // powerReadings keeps the power values in OID order. groupReadings is a
                        // seven-row table with one column per outlet; its default 7-by-28 size is
                        // replaced for outlet-group units once the outlet count is known.
                        ArrayList powerReadings = new ArrayList();
                        string[,] groupReadings = new string[7, 28];
                        if (typ == "3")
                        {
                            pdu = new Pdu(PduType.Get);
                            pdu.VbList.Add(".1.3.6.1.4.1.17420.1.2.5.0");
                            response = (SnmpV1Packet)target.Request(pdu, param);

                            //get infor
                            string[] outletCountFields = (response.Pdu.VbList[0].Value).ToString().Split(',');

                            int outletCount = int.Parse(outletCountFields[0]);
                            int groupCount = outletCount / 8;
                            // Row r of groupReadings holds reading r for every outlet, and the
                            // column is the outlet index. The per-group OIDs .31.n.1.0 to
                            // .31.n.7.0 fill rows 0 to 6 in that order.
                            groupReadings = new string[7, outletCount];
                            for (int i = 0; i < groupCount; i++)
                            {
                                // Each of the seven reads for group n returns a comma list with
                                // one field per outlet of that group. All seven lists need at
                                // least eight fields, or the copy loop throws.
                                string groupvolt = pduadd(".1.3.6.1.4.1.17420.1.3.31." + (i + 1).ToString() + ".1.0", deviceid);
                                string[] volt = groupvolt.Split(',');

                                string groupcurrent = pduadd(".1.3.6.1.4.1.17420.1.3.31." + (i + 1).ToString() + ".2.0", deviceid);
                                string[] currents = groupcurrent.Split(',');

                                string grouplowcurrent = pduadd(".1.3.6.1.4.1.17420.1.3.31." + (i + 1).ToString() + ".3.0", deviceid);
                                string[] lowcurrent = grouplowcurrent.Split(',');

                                string grouphighcurrent = pduadd(".1.3.6.1.4.1.17420.1.3.31." + (i + 1).ToString() + ".4.0", deviceid);
                                string[] highcurrent = grouphighcurrent.Split(',');

                                string groupstate = pduadd(".1.3.6.1.4.1.17420.1.3.31." + (i + 1).ToString() + ".5.0", deviceid);
                                string[] state = groupstate.Split(',');

                                string grouplowvolt = pduadd(".1.3.6.1.4.1.17420.1.3.31." + (i + 1).ToString() + ".6.0", deviceid);
                                string[] lowvolt = grouplowvolt.Split(',');

                                string grouphighvolt = pduadd(".1.3.6.1.4.1.17420.1.3.31." + (i + 1).ToString() + ".7.0", deviceid);
                                string[] highvolt = grouphighvolt.Split(',');
                                // Group i writes columns i*8 to i*8+7; with 16 outlets, group 1
                                // fills columns 8 to 15. The display later parses the column of
                                // the selected tree node, which must be one of the filled columns.
                                int firstRow = i * 8;
                                for (int j = 0; j < 8; j++)
                                {

                                    int row = firstRow + j;
                                    groupReadings[0, row] = volt[j];
                                    groupReadings[1, row] = currents[j];
                                    groupReadings[2, row] = lowcurrent[j];
                                    groupReadings[3, row] = highcurrent[j];
                                    groupReadings[4, row] = state[j];
                                    groupReadings[5, row] = lowvolt[j];
                                    groupReadings[6, row] = highvolt[j];

                                }
                            }

                            // These 28 reads fill powerReadings for outlet-group units. The display
                            // code below reads only groupReadings for them.
                            for (int i = 1; i <= 28; i++)
                            {
                                // Outlet-group units read .31.1.1.0 to .31.1.28.0, the first
                                // group's entries. Each pass adds exactly one entry, so the list
                                // always holds 28 items.
                                powerReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.3.31.1." + i + ".0", deviceid));
                            }
                        }
                        else
                        {
                            // Each pass adds exactly one entry, whatever the reply, so the list
                            // always holds 28 items and the fixed indices used in the display stay
                            // aligned.
                            for (int i = 1; i <= 28; i++)
                            {
                                powerReadings.Add(pduadd(".1.3.6.1.4.1.17420.1.3." + i + ".0", deviceid));//outlet
                            }
                        }



                        // powerUnits is indexed by display line. Entries 0 to 4 belong to the five
                        // a/b/c lines, and 5 and 6 to the two lines scaled by 1000; for
                        // outlet-group units only entries 5 and 6 are printed.
                        string[] powerUnits = { " V", " Hz", "", " W", " VA", " kWz", " kWz" };
                        // phaseLimits has eight slots, but the phase labels and the limit checks
                        // read only 0 to 5, two per phase.
                        string[] phaseLimits = new string[8];
                        // All text and the phaseLimits array are written on the UI thread. Because
                        // Invoke waits, phaseLimits is complete by the time the worker reads it
                        // for the limit checks further down.
                        Invoke((MethodInvoker)delegate
                        {
                            if (typ == "3")
                            {
                                // Outlet-group units show "N/A" for the first five power lines. phaseLimits
                                // takes outlet 0's values from each groupReadings row.
                                for (int i = 0; i < 5; i++)
                                {
                                    powerinfo.Text = powerinfo.Text + "N/A\n\n";
                                    phaseLimits[i] = groupReadings[i, 0];   //	voltage

                                }
                                for (int i = 5; i < 7; i++)
                                {
                                    // These two lines print the selected outlet's row 5 and row 6
                                    // values divided by 1000, so "1500" shows as 1.5 followed by
                                    // the unit. A null selection or an unfilled column throws
                                    // here, and the poll ends.
                                    powerinfo.Text = powerinfo.Text + float.Parse(groupReadings[i, treeView1.SelectedNode.Index]) / 1000 + powerUnits[i] + "\n\n";
                                    phaseLimits[i] = groupReadings[i, 0];   //	voltage

                                }

                            }

                            else
                            {
                                // powerReadings[k] holds the reading at .1.3.(k+1).0, so offsets 0, 10 and
                                // 20 give three readings of one quantity. Quantity 1 uses .1.3.1,
                                // .1.3.11 and .1.3.21. Each line shows them as a/b/c, in hundredths,
                                // with the unit from powerUnits.
                                for (int i = 1; i <= 5; i++)
                                {
                                    string reading1 = "N/A";  //current record
                                    string reading2 = "N/A";   //max
                                    string reading3 = "N/A";    //min
                                    // A missing first reading still prints "N/A", so every line
                                    // starts with a value. A missing second or third reading
                                    // prints nothing. Raw 23050 and 23100 therefore show as
                                    // "230.5/231" when the third part is unreadable.
                                    if ((powerReadings[i - 1].ToString() != "N/A") & (powerReadings[i - 1].ToString() != "iperror"))
                                    {
                                        reading1 = (float.Parse(powerReadings[i - 1].ToString()) / 100).ToString();
                                        powerinfo.Text = powerinfo.Text + reading1;
                                    }
                                    else
                                    {
                                        powerinfo.Text = powerinfo.Text + reading1;
                                    }


                                    if ((powerReadings[i + 9].ToString() != "N/A") & (powerReadings[i + 9].ToString() != "iperror"))
                                    {
                                        reading2 = (float.Parse(powerReadings[i + 9].ToString()) / 100).ToString();
                                        powerinfo.Text = powerinfo.Text + "/" + reading2;
                                    }
                                    if ((powerReadings[i + 19].ToString() != "N/A") & (powerReadings[i + 19].ToString() != "iperror"))
                                    {
                                        reading3 = (float.Parse(powerReadings[i + 19].ToString()) / 100).ToString();
                                        powerinfo.Text = powerinfo.Text + "/" + reading3;

                                    }
                                    powerinfo.Text = powerinfo.Text + powerUnits[i - 1] + "\n\n";
                                }
                                string k11 = "N/A";  //current record
                              string k22 = "N/A";   //max
                              string k33 = "N/A";    //min
                                string k44 = "N/A";
                                string k55 = "N/A";
                                string k66 = "N/A";
                                // Indices 5, 15 and 25 are divided by 1000, not 100, and share the
                                // powerUnits[5] unit.
                                if (powerReadings[5].ToString() != "N/A")
                                {
                                    k11 = (float.Parse(powerReadings[5].ToString()) / 1000).ToString();
                                    powerinfo.Text = powerinfo.Text + k11;
                                }
                                else
                                {
                                    powerinfo.Text = powerinfo.Text + k11;
                                }


                                if (powerReadings[15].ToString() != "N/A")
                                {
                                    k22 = (float.Parse(powerReadings[15].ToString()) / 1000).ToString();
                                    powerinfo.Text = powerinfo.Text + "/" + k22;
                                }
                                if (powerReadings[25].ToString() != "N/A")
                                {
                                    k33 = (float.Parse(powerReadings[25].ToString()) / 1000).ToString();
                                    powerinfo.Text = powerinfo.Text + "/" + k33;

                                }

                                powerinfo.Text = powerinfo.Text + powerUnits[5] + "\n\n";




                                // The second thousandths line uses indices 7, 17 and 27 and
                                // powerUnits[6]. It prints "N/A" first only when index 7 is
                                // unreadable.
                                if (powerReadings[7].ToString() != "N/A")
                                {

                                    k44 = (float.Parse(powerReadings[7].ToString()) / 1000).ToString();
                                    powerinfo.Text = powerinfo.Text + k44;
                                }
                                else
                                {
                                    powerinfo.Text = powerinfo.Text + k44;
                                }


                                if (powerReadings[17].ToString() != "N/A")
                                {

                                    k55 = (float.Parse(powerReadings[17].ToString()) / 1000).ToString();
                                    powerinfo.Text = powerinfo.Text + k55;
                                }

                                if (powerReadings[27].ToString() != "N/A")
                                {
                                    k66 = (float.Parse(powerReadings[27].ToString()) / 1000).ToString();
                                    powerinfo.Text = powerinfo.Text + k66;

                                }
                                powerinfo.Text = powerinfo.Text + powerUnits[6] + "\n\n";


                                // Integer division by 10 drops the fraction: "253" becomes 25. Each
                                // pair of phaseLimits values is later used as a phase's warning/alarm
                                // limits. Only these limits, 0-5, are converted; 6 and 7 are sensor
                                // readings.
                                for (int i = 0; i <= 5; i++)
                                {
                                    phaseLimits[i] = "N/A";   //	voltage
                                    // Entries are converted in pairs. With statusReadings 0 =
                                    // "160" and 1 = "200", phase 1 later shows 16/20; an
                                    // unreadable entry leaves its slot at "N/A" and skips that
                                    // phase's limit checks.
                                    if ((statusReadings[i].ToString() != "N/A") & (statusReadings[i].ToString() != "iperror"))
                                    {
                                        phaseLimits[i] = (int.Parse(statusReadings[i].ToString()) / 10).ToString();
                                    }
                                }
                            }

                            // Each phase label shows its two limits from phaseLimits: phase 1 uses 0/1,
                            // phase 2 uses 2/3, phase 3 uses 4/5.
                            phase1.Text = phase1.Text + string.Format("{0}/{1} \r\n", phaseLimits[0], phaseLimits[1]);

                            phase2.Text = phase2.Text + string.Format("{0}/{1} \r\n", phaseLimits[2], phaseLimits[3]);

                            phase3.Text = phase3.Text + string.Format("{0}/{1} \r\n", phaseLimits[4], phaseLimits[5]);
                        });


                        // The eight environment limits are read for every layout and shown as
                        // low/high pairs. The sensor checks below run them through int.Parse, so a
                        // sensor that is present needs numeric limits here, or the poll ends at
                        // that check.
                        string temp1Low = pduadd(".1.3.6.1.4.1.17420.1.4.42.0", deviceid);
                        string temp1High = pduadd(".1.3.6.1.4.1.17420.1.4.43.0", deviceid);
                        string humidity1Low = pduadd(".1.3.6.1.4.1.17420.1.4.44.0", deviceid);
                        string humidity1High = pduadd(".1.3.6.1.4.1.17420.1.4.45.0", deviceid);
                        string temp2Low = pduadd(".1.3.6.1.4.1.17420.1.4.46.0", deviceid);
                        string temp2High = pduadd(".1.3.6.1.4.1.17420.1.4.47.0", deviceid);
                        string humidity2Low = pduadd(".1.3.6.1.4.1.17420.1.4.48.0", deviceid);
                        string humidity2High = pduadd(".1.3.6.1.4.1.17420.1.4.49.0", deviceid);
                       
                        // The outlet 1 .15 and .16 values act as the warning and alarm pair for
                        // the single-device view when phase 1 has no limit pair and the device
                        // alarm limit is unreadable.
                        string outlet1WarningLimit = pduadd(".1.3.6.1.4.1.17420.1.2.9.1.15.0", deviceid);
                        string outlet1AlarmLimit = pduadd(".1.3.6.1.4.1.17420.1.2.9.1.16.0", deviceid);


                        // The default reads for non-group units have no ".0" suffix. Outlet-group
                        // units replace them just below with the same OIDs used for statusReadings[6]
                        // and [7].
                        string sensor2Temp = pduadd(".1.3.6.1.4.1.17420.1.2.7.1", deviceid);
                        string sensor2Humidity = pduadd(".1.3.6.1.4.1.17420.1.2.8.1", deviceid);
                        // ats3 is read here to decide panel visibility for non-group units, and
                        // read again before the ATS panel is filled, so the two reads can differ
                        // if the device changes in between.
                        string ats3 = pduadd(".1.3.6.1.4.1.17420.1.2.10.7.0", deviceid);
                        if (typ == "3")
                        {
                            sensor2Temp = pduadd(".1.3.6.1.4.1.17420.1.2.7.3.0", deviceid);
                            sensor2Humidity = pduadd(".1.3.6.1.4.1.17420.1.2.8.3.0", deviceid);
                        }
                        else
                        {
                            Invoke((MethodInvoker)delegate
                            {
                                // A readable ATS value makes the power info and ATS panels
                                // visible; an unreadable one leaves their visibility as it was.
                                if (ats3 != "N/A")
                                {
                                    powerinfoname.Visible = true;  //PDU info
                               powerinfo.Visible = true;  //info
                               atsinfoname.Visible = true;//atsinfo
                             atsinfo.Visible = true;//atsinfo



                                 }
                            });
                         

                           
                        }




                        // Each label gets a caption followed by the low/high pair, appended to the
                        // text cleared at the start. "N/A" limits are shown as they are.
                        Invoke((MethodInvoker)delegate
                        {
                            label11.Text = label11.Text + string.Format("Temp.1   {0}/{1} \r\n", temp1Low, temp1High);
                            label12.Text = label12.Text + string.Format("Humidity.1   {0}/{1} \r\n", humidity1Low, humidity1High);

                            label15.Text = label15.Text + string.Format("Temp.2   {0}/{1} \r\n", temp2Low, temp2High);
                            label5.Text = label5.Text + string.Format("Humidity.2   {0}/{1} \r\n", humidity2Low, humidity2High);
                        });



                        if (typ == "3")
                        {
                            // Outlet-group units read sensor 1 from .7.2.0 and .8.2.0, so entries
                            // 11 and 12 are refreshed here before the presence test below uses
                            // them.
                            statusReadings[11] = pduadd(".1.3.6.1.4.1.17420.1.2.7.2.0", deviceid);
                            statusReadings[12] = pduadd(".1.3.6.1.4.1.17420.1.2.8.2.0", deviceid);
                        }

                        // Sensor 1 counts as present when its humidity entry is neither "0" nor
                        // "N/A" and its temperature at index 11 was read; only then are both used.
                        if (statusReadings[12].ToString() != "0" & statusReadings[12].ToString() != "N/A" & statusReadings[11].ToString() != "N/A")////temp1, humid1
                        {
                            Invoke((MethodInvoker)delegate
                            {
                                // Both boxes start green on each poll and turn yellow only on an
                                // out-of-range reading, so a reading that has recovered resets the
                                // colour on the next poll.
                                temp1pic.BackColor = System.Drawing.Color.Green;
                                humiditi1pic.BackColor = System.Drawing.Color.Green;
                                // Bar height falls as the reading approaches the high limit temp1High.
                                // Reading 25 with temp1High = 50 gives 90 - 2250 / 50 = 45.
                                temp1.Height = 90 - (90 * ((int)float.Parse(statusReadings[11].ToString())) / (int.Parse(temp1High))); //temp
                                // A reading below the low limit temp1Low or above the high limit
                                // temp1High is a warning: the box turns yellow and warningCount grows. warningCount and
                                // criticalCount are only ever incremented in this method, never reset.
                                if ((float.Parse(statusReadings[11].ToString()) < int.Parse(temp1Low) || (float.Parse(statusReadings[11].ToString()) > int.Parse(temp1High))))
                                {
                                    temp1pic.BackColor = Color.Yellow;
                                    warningCount = warningCount + 1;
                                }

                                // Humidity uses the same bar formula against humidity1High: 40%
                                // with a high of 80 gives 90 - 3600 / 80 = 45.
                                Humidity1.Height = 90 - (90 * ((int)float.Parse(statusReadings[12].ToString())) / (int.Parse(humidity1High))); //humidity
                                if ((float.Parse(statusReadings[12].ToString()) < int.Parse(humidity1Low) || (float.Parse(statusReadings[12].ToString()) > int.Parse(humidity1High))))
                                {
                                    humiditi1pic.BackColor = Color.Yellow;
                                    warningCount = warningCount + 1;
                                }
                            });
                            string deviceTempUnit = pduadd(".1.3.6.1.4.1.17420.1.4.30.0", deviceid);
                            // deviceTempUnit is the device-side unit. "N/A" and "C" are treated as Celsius
                            // and anything else as Fahrenheit. temperatureUnit is the unit read from the
                            // local database. The conversions use integer arithmetic that
                            // truncates: 23 °C becomes 207 / 5 + 32 = 73 °F.
                            Invoke((MethodInvoker)delegate
                            {
                                if (deviceTempUnit == "N/A")
                                {
                                    if (temperatureUnit == "f")
                                    {
                                        // The cast truncates before the conversion: 23.9 becomes
                                        // 23, then 23 * 9 = 207, 207 / 5 = 41 and 41 + 32 = 73.
                                        label13.Text = label13.Text + string.Format("{0}°F \r\n", ((int)float.Parse(statusReadings[11].ToString()) * 9 / 5 + 32).ToString());
                                    }
                                    else
                                    {
                                        label13.Text = label13.Text + string.Format("{0}°C \r\n", statusReadings[11]);
                                    }

                                }
                                else if (deviceTempUnit == "C")
                                    {


                                    if (temperatureUnit == "f")
                                    {
                                        label13.Text = label13.Text + string.Format("{0}°F \r\n", ((int)float.Parse(statusReadings[11].ToString()) * 9 / 5 + 32).ToString());
                                    }
                                    else
                                    {
                                        label13.Text = label13.Text + string.Format("{0}°C \r\n", statusReadings[11]);
                                    }

                                  }
                                else
                                    {
                                    if (temperatureUnit == "f")
                                    {
                                        // A reading the device reports in Fahrenheit is shown
                                        // unconverted unless the local unit is exactly "c". An
                                        // empty local unit keeps °F.
                                        label13.Text = label13.Text + string.Format("{0}°F \r\n", statusReadings[11]);
                                    }
                                    else if (temperatureUnit == "c")
                                        {
                                        // 77 °F gives (77 - 32) * 5 / 9 = 225 / 9 = 25 °C. 70 °F
                                        // gives 38 * 5 / 9 = 190 / 9 = 21 after truncation.
                                        label13.Text = label13.Text + string.Format("{0}°C \r\n", (((int)float.Parse(statusReadings[11].ToString()) - 32) * 5 / 9).ToString());
                                        }
                                    else 
                                    {
                                        label13.Text = label13.Text + string.Format("{0}°F \r\n", statusReadings[11]);
                                    }

                                }
                           
                                // Humidity is printed as read, with no scaling, followed by a
                                // percent sign.
                                label14.Text = label14.Text + string.Format("{0}%\r\n", statusReadings[12]);//humidity
                            });
                        }
                        else
                        {
                            Invoke((MethodInvoker)delegate
                            {
                                // With no sensor 1, the bars turn light grey and both texts become
                                // "N/A". The status boxes temp1pic and humiditi1pic keep their
                                // previous colour.
                                temp1.BackColor = System.Drawing.Color.LightGray;
                                Humidity1.BackColor = System.Drawing.Color.LightGray;
                                label13.Text = "N/A";
                                label14.Text = "N/A";
                            });
                        }



                        if (typ == "3")
                        {
                            // For outlet-group units, label14 is replaced, not appended, with a
                            // fresh .8.2.0 read. This runs even when sensor 1 counted as absent,
                            // so it overwrites the "N/A" written above.
                            string humidity1 = pduadd(".1.3.6.1.4.1.17420.1.2.8.2.0", deviceid);
                            Invoke((MethodInvoker)delegate
                            {
                                label14.Text = (humidity1) + "%\r\n";//humidity
                            });
                        }













                        // The statusReadings sensor 2 values are used only when pduModel is "N/A", and
                        // only when both were read. Other units take the sensor2Temp/sensor2Humidity
                        // readings in the next branch, also only when both were read.
                        if (statusReadings[7].ToString() != "0" & statusReadings[7].ToString() != "N/A" & statusReadings[6].ToString() != "N/A" & pduModel == "N/A")////temp2, humid2
                        {

                            Invoke((MethodInvoker)delegate
                            {
                                // As for sensor 1, both boxes are reset to green on every poll
                                // before the range checks decide whether they turn yellow.
                                temp2pic.BackColor = System.Drawing.Color.Green;
                                humiditi2pic.BackColor = Color.Green;
                                // Same scaling as sensor 1, with a 90-pixel bar: 30 with temp2High = 60
                                // gives 90 - 2700 / 60 = 45.
                                temp2.Height = 90 - (90 * ((int)float.Parse(statusReadings[6].ToString())) / (int.Parse(temp2High))); //temp current
                                if ((float.Parse(statusReadings[6].ToString()) < int.Parse(temp2Low) || (float.Parse(statusReadings[6].ToString()) > int.Parse(temp2High))))
                                {
                                    temp2pic.BackColor = Color.Yellow;
                                    warningCount = warningCount + 1;
                                }

                                Humidity2.Height = 90 - (90 * ((int)float.Parse(statusReadings[7].ToString())) / (int.Parse(humidity2High))); //humidity current
                                // An unreadable low limit leaves the humidity unchecked.
                                if (humidity2Low != "N/A" && (float.Parse(statusReadings[7].ToString()) < int.Parse(humidity2Low) || (float.Parse(statusReadings[7].ToString()) > int.Parse(humidity2High))))
                                {
                                    humiditi2pic.BackColor = Color.Yellow;
                                    warningCount = warningCount + 1;
                                }
                            });
                          
                            // The device unit is read again for sensor 2 and applied with the same
                            // rules as sensor 1, writing label6 instead of label13.
                            string deviceTempUnit = pduadd(".1.3.6.1.4.1.17420.1.4.30.0", deviceid);
                            Invoke((MethodInvoker)delegate
                            {
                                if (deviceTempUnit == "N/A")
                                {
                                    if (temperatureUnit == "f")
                                    {
                                        label6.Text = label6.Text + string.Format("{0}°F \r\n", ((int)float.Parse(statusReadings[6].ToString()) * 9 / 5 + 32).ToString());
                                    }
                                    else
                                    {
                                        label6.Text = label6.Text + string.Format("{0}°C \r\n", statusReadings[6]);
                                    }
                                }
                                    else if (deviceTempUnit == "C")
                                {

                                    if (temperatureUnit == "f")
                                    {
                                        label6.Text = label6.Text + string.Format("{0}°F \r\n", ((int)float.Parse(statusReadings[6].ToString()) * 9 / 5 + 32).ToString());
                                    }
                                    else
                                    {
                                        label6.Text = label6.Text + string.Format("{0}°C \r\n", statusReadings[6]);
                                    }
                                }
                                else
                                {
                                    if (temperatureUnit == "f")
                                    {
                                        label6.Text = label6.Text + string.Format("{0}°F \r\n", statusReadings[6]);
                                    }
                                    else if (temperatureUnit == "c")
                                    {
                                        label6.Text = label6.Text + string.Format("{0}°C \r\n", (((int)float.Parse(statusReadings[6].ToString()) - 32) * 5 / 9).ToString());
                                    }
                                    else
                                    {
                                        label6.Text = label6.Text + string.Format("{0}°F \r\n", statusReadings[6]);
                                    }
                                }
                        
                                // label7 shows sensor 2 humidity as read, with a percent sign and
                                // no scaling.
                                label7.Text = label7.Text + string.Format("{0}%\r\n", statusReadings[7]);
                            });
                        }
                        else if (pduModel != "N/A" & sensor2Humidity != "N/A" & sensor2Temp != "N/A")
                        {
                           
                            // This branch runs when the device reports a model and both
                            // sensor2Temp and sensor2Humidity were read. These two strings, not
                            // statusReadings[6] and [7], drive the bars, colours and text.
                            Invoke((MethodInvoker)delegate
                            {
                                temp2pic.BackColor = System.Drawing.Color.Green;
                                humiditi2pic.BackColor = Color.Green;
                                // sensor2Temp is sensor 2 temperature and sensor2Humidity its humidity
                                // here, checked against the same temp2Low/temp2High and
                                // humidity2Low/humidity2High limits.
                                temp2.Height = 90 - (90 * ((int)float.Parse(sensor2Temp.ToString())) / (int.Parse(temp2High))); //temp current
                                if ((float.Parse(sensor2Temp.ToString()) < int.Parse(temp2Low) || (float.Parse(sensor2Temp.ToString()) > int.Parse(temp2High))))
                                {
                                    temp2pic.BackColor = Color.Yellow;
                                    warningCount = warningCount + 1;
                                }

                                Humidity2.Height = 90 - (90 * ((int)float.Parse(sensor2Humidity.ToString())) / (int.Parse(humidity2High))); //humidity current
                                if (humidity2Low != "N/A" && (float.Parse(sensor2Humidity.ToString()) < int.Parse(humidity2Low) || (float.Parse(sensor2Humidity) > int.Parse(humidity2High))))
                                {
                                    humiditi2pic.BackColor = Color.Yellow;
                                    warningCount = warningCount + 1;
                                }
                            });
                            // The same unit rules apply once more, now formatting sensor2Temp.
                            string deviceTempUnit = pduadd(".1.3.6.1.4.1.17420.1.4.30.0", deviceid);
                            Invoke((MethodInvoker)delegate
                            {
                                if (deviceTempUnit == "N/A")
                                {
                                    if (temperatureUnit == "f")
                                    {
                                        label6.Text = label6.Text + string.Format("{0}°F \r\n", ((int)float.Parse(sensor2Temp.ToString()) * 9 / 5 + 32).ToString());
                                    }
                                    else
                                    {
                                        label6.Text = label6.Text + string.Format("{0}°C \r\n", sensor2Temp);
                                    }

                                }
                                else if (deviceTempUnit == "C")
                                {
                                    if (temperatureUnit == "f")
                                    {
                                        label6.Text = label6.Text + string.Format("{0}°F \r\n", ((int)float.Parse(sensor2Temp.ToString()) * 9 / 5 + 32).ToString());
                                    }
                                    else
                                    {
                                        label6.Text = label6.Text + string.Format("{0}°C \r\n", sensor2Temp);
                                    }

                                }
                                else
                                {
                                    if (temperatureUnit == "f")
                                    {
                                        label6.Text = label6.Text + string.Format("{0}°F \r\n", sensor2Temp);
                                    }
                                    else if (temperatureUnit == "c")
                                    {
                                        label6.Text = label6.Text + string.Format("{0}°C \r\n", (((int)float.Parse(sensor2Temp.ToString()) - 32) * 5 / 9).ToString());
                                    }
                                    else
                                    {
                                        label6.Text = label6.Text + string.Format("{0}°F \r\n", sensor2Temp);
                                    }
                                }
                          
                                label7.Text = label7.Text + string.Format("{0}%\r\n", sensor2Humidity);
                            });
                        }
                        else
                        {
                            // Neither source is complete, so the sensor 2 bars turn light grey and
                            // both texts read "N/A". The status box colours are left as they were.
                            Invoke((MethodInvoker)delegate
                            {
                                temp2.BackColor = System.Drawing.Color.LightGray;
                                Humidity2.BackColor = System.Drawing.Color.LightGray;
                                label6.Text = "N/A";
                                label7.Text = "N/A";
                            });
                        }






                        // Outlet-group units skip the per-phase totals here. Their totals are
                        // computed from the bank lists near the end of the method.
                        if (typ == "3")
                        {

                        }
                        else
                        {
                            // statusReadings[8] is the phase 1 total in hundredths, so "1250"
                            // shows 12.5 A. When it is readable, the phase limits decide the bar
                            // and colour; when they are missing, device-wide limits are tried
                            // next.
                            if (statusReadings[8].ToString() != "N/A")//PDU 
                            {
                                Invoke((MethodInvoker)delegate
                                {
                                    totalCurrent1.Text = (float.Parse(statusReadings[8].ToString()) / 100).ToString() + " A";
                                });
                                if (phaseLimits[0] != "N/A" && phaseLimits[1] != "N/A")
                                {
                                    Invoke((MethodInvoker)delegate
                                    {
                                        // Bar height shrinks as the phase total nears the high limit
                                        // phaseLimits[1], in whole amps, while statusReadings[8] is in
                                        // hundredths. Integer arithmetic runs left to right: raw 1000
                                        // (10 A) with phaseLimits[1] = 20 gives 85000 / 20 / 100 = 42,
                                        // so the height is 43.
                                        TotalCurrent1image.Height = 85 - (85 * (int.Parse(statusReadings[8].ToString())) / (int.Parse(phaseLimits[1])) / 100);
                                        // phaseLimits[0] is the warning limit and phaseLimits[1] the
                                        // alarm limit, both in whole amps, so they are scaled by 100 to
                                        // match the raw reading. With limits 16/20, raw 1700 turns
                                        // yellow and raw 2100 turns red. Yellow always adds to warningCount.
                                        // Red also adds to criticalCount, so an alarm counts once in each.
                                        if (float.Parse(statusReadings[8].ToString()) > (int.Parse(phaseLimits[0])) * 100)
                                        {
                                            pictureBox10.BackColor = Color.Yellow;
                                            warningCount = warningCount + 1;
                                            if (float.Parse(statusReadings[8].ToString()) > (int.Parse(phaseLimits[1])) * 100)
                                            {
                                                pictureBox10.BackColor = Color.Red;
                                                criticalCount = criticalCount + 1;
                                            }
                                        }
                                    });


                                }
                                else
                                {
                                    //pdu max current , pdu min current
                                    string deviceWarningLimit = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.10.0", deviceid);
                                    string deviceAlarmLimit = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.10.0", deviceid);
                                    Invoke((MethodInvoker)delegate
                                    {
                                        if (deviceAlarmLimit != "N/A")
                                        {
                                            phase2.Visible = false;
                                            phase3.Visible = false;
                                            totalCurrent2.Visible = false;
                                            totalCurrent3.Visible = false;
                                            TotalCurrent2image.Visible = false;
                                            TotalCurrent3image.Visible = false;
                                            pictureBox11.Visible = false;
                                            pictureBox12.Visible = false;
                                            // The limits are shown divided by 10: 160 and 200 show
                                            // as Device 16/20.
                                            phase1.Text = string.Format("Device {0}/{1} \r\n", (int.Parse(deviceWarningLimit) / 10).ToString(), (int.Parse(deviceAlarmLimit) / 10).ToString());
                                            // deviceWarningLimit/deviceAlarmLimit are in tenths of the
                                            // raw current's hundredths scale, hence * 10. Limit 160
                                            // means a raw value of 1600.
                                            TotalCurrent1image.Height = 85 - (85 * (int.Parse(statusReadings[8].ToString())) / (int.Parse(deviceAlarmLimit)) / 10);
                                            // Raw 1700 against a warning limit of 160 passes 1600
                                            // and turns yellow. Above 200 * 10 = 2000, it turns
                                            // red as well.
                                            if ((int.Parse(statusReadings[8].ToString()) > (int.Parse(deviceWarningLimit)) * 10))
                                            {
                                                pictureBox10.BackColor = Color.Yellow;
                                                warningCount = warningCount + 1;
                                                if (int.Parse(statusReadings[8].ToString()) > (int.Parse(deviceAlarmLimit)) * 10)
                                                {
                                                    pictureBox10.BackColor = Color.Red;
                                                    criticalCount = criticalCount + 1;
                                                }
                                            }

                                        }
                                        else if (outlet1WarningLimit != "N/A")
                                        {
                                            phase2.Visible = false;
                                            phase3.Visible = false;
                                            totalCurrent2.Visible = false;
                                            totalCurrent3.Visible = false;
                                            TotalCurrent2image.Visible = false;
                                            TotalCurrent3image.Visible = false;
                                            pictureBox11.Visible = false;
                                            pictureBox12.Visible = false;
                                            // The outlet 1 limits take over the caption: 100 and
                                            // 160 show as Device 10/16.
                                            phase1.Text = string.Format("Device {0}/{1} \r\n", (int.Parse(outlet1WarningLimit) / 10).ToString(), (int.Parse(outlet1AlarmLimit) / 10).ToString());

                                            // With only outlet1WarningLimit/outlet1AlarmLimit
                                            // available, the total is the sum of positive outlet
                                            // readings collected in the old-generation loop, and 0 if
                                            // that loop did not run.
                                            totalCurrent1.Text = outletCurrentTotal.ToString() + " A";
                                            // The bar uses the rounded total in raw units. 4.7 A
                                            // gives 47, and with an alarm limit of 100 the height
                                            // is 85 - 3995 / 100 = 85 - 39 = 46.
                                            TotalCurrent1image.Height = 85 - (85 * ((int)Math.Round(outletCurrentTotal * 10)) / (int.Parse(outlet1AlarmLimit)));
                                            if (outletCurrentTotal * 10 > (int.Parse(outlet1WarningLimit)))
                                            {
                                                // This is the same two-stage check on the raw-unit
                                                // total: 4.7 A is 47, above a warning limit of 40
                                                // and below an alarm limit of 60, so the box turns
                                                // yellow only.
                                                pictureBox10.BackColor = Color.Yellow;
                                                warningCount = warningCount + 1;
                                                if (outletCurrentTotal * 10 > (int.Parse(outlet1AlarmLimit)))
                                                {
                                                    pictureBox10.BackColor = Color.Red;
                                                    criticalCount = criticalCount + 1;
                                                }
                                            }
                                        }
                                    });
                                }


                            }
                            else
                            {
                                // The phase 1 total is unreadable. The outlet 1 limits and the
                                // summed outlet readings are used when the warning limit exists;
                                // otherwise the total shows "N/A".
                                Invoke((MethodInvoker)delegate
                                {
                                    if (outlet1WarningLimit != "N/A")
                                    {
                                        phase2.Visible = false;
                                        phase3.Visible = false;
                                        totalCurrent2.Visible = false;
                                        totalCurrent3.Visible = false;
                                        TotalCurrent2image.Visible = false;
                                        TotalCurrent3image.Visible = false;
                                        pictureBox11.Visible = false;
                                        pictureBox12.Visible = false;
                                        phase1.Text = string.Format("Device {0}/{1} \r\n", (int.Parse(outlet1WarningLimit) / 10).ToString(), (int.Parse(outlet1AlarmLimit) / 10).ToString());

                                        // Without a phase 1 total reading, the displayed total is
                                        // again the outlet sum, which is 0 when the old-generation
                                        // loop did not run.
                                        totalCurrent1.Text = outletCurrentTotal.ToString() + " A";
                                        TotalCurrent1image.Height = 85 - (85 * ((int)Math.Round(outletCurrentTotal * 10)) / (int.Parse(outlet1AlarmLimit)));
                                        if (outletCurrentTotal * 10 > (int.Parse(outlet1WarningLimit)))
                                        {
                                            pictureBox10.BackColor = Color.Yellow;
                                            warningCount = warningCount + 1;

                                            if (outletCurrentTotal * 10 > (int.Parse(outlet1AlarmLimit)))
                                            {
                                                criticalCount = criticalCount + 1;
                                                pictureBox10.BackColor = Color.Red;
                                            }
                                        }

                                    }

                                    else
                                    {
                                        totalCurrent1.Text = "N/A";
                                    }
                                });
                            }
                        }

                        // Phases 2 and 3 are handled in one UI call and use only their phase limit
                        // pairs. Unlike phase 1, they have no device-wide fallback, so without
                        // limits the bar and box keep their previous state.
                        Invoke((MethodInvoker)delegate
                        {
                            if (typ == "3")
                            {

                            }
                            else
                            {
                                if (statusReadings[9].ToString() != "N/A")
                                {
                                    // Raw "980" shows as 9.8 A.
                                    totalCurrent2.Text = (float.Parse(statusReadings[9].ToString()) / 100).ToString() + " A";
                                    // The same limit scheme as phase 1, using
                                    // phaseLimits[2]/phaseLimits[3] for phase 2.
                                    if (phaseLimits[2] != "N/A" && phaseLimits[3] != "N/A")
                                    {
                                        TotalCurrent2image.Height = 85 - (85 * (int.Parse(statusReadings[9].ToString())) / (int.Parse(phaseLimits[3])) / 100);
                                        if (float.Parse(statusReadings[9].ToString()) > (int.Parse(phaseLimits[2])) * 100)
                                        {
                                            pictureBox11.BackColor = Color.Yellow;
                                            warningCount = warningCount + 1;
                                            if (float.Parse(statusReadings[9].ToString()) > (int.Parse(phaseLimits[3])) * 100)
                                            {
                                                pictureBox11.BackColor = Color.Red;
                                                criticalCount = criticalCount + 1;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    totalCurrent2.Text = "N/A";
                                }
                            }

                            if (typ == "3")
                            {

                            }
                            else
                            {
                                if (statusReadings[10].ToString() != "N/A")
                                {
                                    totalCurrent3.Text = (float.Parse(statusReadings[10].ToString()) / 100).ToString() + " A";
                                    // The same limit scheme as phase 1, using
                                    // phaseLimits[4]/phaseLimits[5] for phase 3.
                                    if (phaseLimits[4] != "N/A" && phaseLimits[5] != "N/A")
                                    {
                                        TotalCurrent3image.Height = 85 - (85 * (int.Parse(statusReadings[10].ToString())) / (int.Parse(phaseLimits[5])) / 100);
                                        if (float.Parse(statusReadings[10].ToString()) > (int.Parse(phaseLimits[4])) * 100)
                                        {
                                            pictureBox12.BackColor = Color.Yellow;
                                            warningCount = warningCount + 1;
                                            if (float.Parse(statusReadings[10].ToString()) > (int.Parse(phaseLimits[5])) * 100)
                                            {
                                                pictureBox12.BackColor = Color.Red;
                                                criticalCount = criticalCount + 1;
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    totalCurrent3.Text = "N/A";
                                }
                            }
                        });

                        // ats3 is re-read so the ATS view reflects the value at this point. Only
                        // non-group units with a readable value switch to the ATS layout.
                        ats3 = pduadd(".1.3.6.1.4.1.17420.1.2.10.7.0", deviceid);
                        if (ats3 != "N/A" && typ != "3")
                        {
                            string ats4 = pduadd(".1.3.6.1.4.1.17420.1.2.10.8.0", deviceid);
                            Invoke((MethodInvoker)delegate
                            {
                                // The ATS layout reuses the phase 1 widgets for a device-wide
                                // view, hides phases 2 and 3, and clears deviceinfo before
                                // refilling it.
                                phase2.Visible = false;
                                phase3.Visible = false;
                                totalCurrent2.Visible = false;
                                totalCurrent3.Visible = false;
                                TotalCurrent2image.Visible = false;
                                TotalCurrent3image.Visible = false;
                                pictureBox11.Visible = false;
                                pictureBox12.Visible = false;
                                label43.Visible = true;
                                atsinfoname.Visible = true;//atsinfo
                                atsinfo.Visible = true;//atsinfo

                                pictureBox19.Visible = true;
                                this.deviceinfo.Text = "";
                            });
                            // A non-numeric ats5 or ats6 throws into this try instead of ending
                            // the poll. Any deviceinfo text already written stays, and phase1
                            // keeps its earlier caption.
                            try
                            {
                                Invoke((MethodInvoker)delegate
                                {
                                    // The ATS view shows ats3 and ats4 first, then
                                    // deviceInfoValues 3 and 4, followed by sysName, sysContact
                                    // and sysLocation.
                                    this.deviceinfo.Text = string.Format("{0}\n\n{1}\n\n{2}\n\n\n\n{3}\n\n{4}\n\n{5}\n\n{6}",
                        ats3, ats4.ToString(), deviceInfoValues[3].ToString(), deviceInfoValues[4].ToString(), deviceInfoValues[6], deviceInfoValues[5], deviceInfoValues[7]);
                                });
                                string ats5 = pduadd(".1.3.6.1.4.1.17420.1.2.10.5.0", deviceid);
                                string ats6 = pduadd(".1.3.6.1.4.1.17420.1.2.10.6.0", deviceid);
                                Invoke((MethodInvoker)delegate
                                {
                                    // Both values are divided by 10 for display: "160" and "200"
                                    // show as Device 16/20.
                                    phase1.Text = string.Format("Device {0}/{1} \r\n", (int.Parse(ats5) / 10).ToString(), (int.Parse(ats6) / 10).ToString());
                                });

                            }
                            catch
                            {
                            }

                            //atsinfo
                            string atsStatus = pduadd(".1.3.6.1.4.1.17420.1.2.10.1.0", deviceid);
                            // The first three characters are status flags, so atsStatus must be at least
                            // three characters long or the outer catch ends the poll. Flag 2 set
                            // means side A is active. Flags 1 and 0 then decide whether the other
                            // side is standby or unavailable. Other combinations leave atsinfo as
                            // it was.
                            char[] atsFlags = atsStatus.ToCharArray();
                            Invoke((MethodInvoker)delegate
                            {
                                if (typ != "3") 
                                {
                                    // Flags are read by position. "101" (positions 0, 1, 2 = '1',
                                    // '0', '1') shows A active and B n/a; "111" shows A active and
                                    // B standby.
                                    if (atsFlags[2] == '1')
                                    {
                                        if (atsFlags[1] == '0' && atsFlags[0] == '1')
                                        {
                                            atsinfo.Text = string.Format(" {0}\n\n{1}", "ATS-A(Active)", "ATS-B(n/a)");
                                        }
                                        else if (atsFlags[1] == '1' && atsFlags[0] == '1')
                                        {
                                            atsinfo.Text = string.Format(" {0}\n\n{1}", "ATS-A(Active)", "ATS-B(Standby)");
                                        }
                                    }
                                    else
                                    {
                                        // With flag 2 not set, "110" shows A standby and B active,
                                        // and "010" shows A n/a and B active.
                                        if (atsFlags[1] == '1' && atsFlags[0] == '1')
                                        {
                                            atsinfo.Text = string.Format(" {0}\n\n{1}", "ATS-A(Standby)", "ATS-B(Active)");
                                        }
                                        else if (atsFlags[1] == '1' && atsFlags[0] == '0')
                                        {
                                            atsinfo.Text = string.Format(" {0}\n\n{1}", "ATS-A(n/a)", "ATS-B(Active)");
                                        }
                                    }
                                }
                            });
                        }

                        if (typ != null && typ == "3")
                        {
                            // The first field of this comma list selects one or three phases. The
                            // list needs at least three fields; otherwise no totals are shown and
                            // no phase 1 limit check is done.
                            string currentArry = pduadd(".1.3.6.1.4.1.17420.1.2.14.0", deviceid).ToString();  //每phase幾條線喔　　1 / 3
                            string[] totalPhase = currentArry.Split(',');

                            if (totalPhase.Length > 2)
                            {
                                // A value other than 1 or 3 skips both total blocks but still runs
                                // the limit check below, with the phase sums at 0.
                                int phaseValue = int.Parse(totalPhase[0].ToString());

                                double phase1_curreunt = 0;
                                double phase2_curreunt = 0;
                                double phase3_curreunt = 0;

                                if (phaseValue == 1)
                                {
                                    //圖的部分
                                    Invoke((MethodInvoker)delegate
                                    {
                                        // With one phase, only the phase 1 bar and total are made
                                        // visible.
                                        TotalCurrent1image.Visible = true;
                                        totalCurrent1.Visible = true;
                                    });

                                    //文字總和　current A
                                    string currentBankCurrent = pduadd(".1.3.6.1.4.1.17420.1.2.6.0", deviceid).ToString();  //當前電流
                                    string[] currentBankCurrentArr = currentBankCurrent.Split(',');

                                    for (int i = 0; i < currentBankCurrentArr.Length; i++)
                                    {
                                        // The phase 1 total adds every field and divides by 10:
                                        // "12,30,8" gives 5 A. A field that reads "N/A" adds nothing.
                                        if (currentBankCurrentArr[i] != "N/A")
                                        {
                                            phase1_curreunt = phase1_curreunt + Double.Parse(currentBankCurrentArr[i].ToString());
                                        }
                                    }
                              
                                    Invoke((MethodInvoker)delegate
                                    {
                                        totalCurrent1.Text = (phase1_curreunt / 10).ToString() + " A";
                                    });

                                }
                                else if (phaseValue == 3)
                                {
                                    Invoke((MethodInvoker)delegate
                                    {
                                        // With three phases, all three bars and totals are made
                                        // visible, and each bank list is summed separately.
                                        TotalCurrent1image.Visible = true;
                                        TotalCurrent2image.Visible = true;
                                        TotalCurrent3image.Visible = true;

                                        totalCurrent1.Visible = true;
                                        totalCurrent2.Visible = true;
                                        totalCurrent3.Visible = true;
                                    });

                                    // Bank n is read from .31.n.7.0 for n = 1 to 3, the same OID
                                    // the outlet grid used for group n.
                                    string currentBankCurrent1 = pduadd(".1.3.6.1.4.1.17420.1.3.31.1.7.0", deviceid).ToString();  //當前電流
                                    string[] currentBankCurrentArr1 = currentBankCurrent1.Split(',');
                                    string currentBankCurrent2 = pduadd(".1.3.6.1.4.1.17420.1.3.31.2.7.0", deviceid).ToString();  //當前電流
                                    string[] currentBankCurrentArr2 = currentBankCurrent2.Split(',');
                                    string currentBankCurrent3 = pduadd(".1.3.6.1.4.1.17420.1.3.31.3.7.0", deviceid).ToString();  //當前電流
                                    string[] currentBankCurrentArr3 = currentBankCurrent3.Split(',');


                                    //總和
                                    for (int i = 0; i < currentBankCurrentArr1.Length; i++)
                                    {
                                        phase1_curreunt = phase1_curreunt + Double.Parse(currentBankCurrentArr1[i].ToString());
                                        phase2_curreunt = phase2_curreunt + Double.Parse(currentBankCurrentArr2[i].ToString());
                                        phase3_curreunt = phase3_curreunt + Double.Parse(currentBankCurrentArr3[i].ToString());
                                    }

                                    // The bank readings are in hundredths, as in the outlet rows
                                    // above: "120,80" gives 2 A.
                                    Invoke((MethodInvoker)delegate
                                    {
                                        totalCurrent1.Text = (phase1_curreunt / 100).ToString() + " A";
                                        totalCurrent2.Text = (phase2_curreunt / 100).ToString() + " A";
                                        totalCurrent3.Text = (phase3_curreunt / 100).ToString() + " A";
                                    });
                                }

                                Invoke((MethodInvoker)delegate
                                {
                                    // For outlet-group units, phaseLimits was filled from column 0
                                    // of groupReadings, so these limits are the first outlet's row
                                    // 0 and row 1 values.
                                    if (phaseLimits[0] != "N/A" && phaseLimits[1] != "N/A")
                                    {

                                        // A zero alarm limit skips only the bar update, which
                                        // would otherwise divide by zero; the colour checks still
                                        // run.
                                        if (int.Parse(phaseLimits[1]) != 0)
                                        {
                                            // The sum times 10 is turned into text and back into
                                            // an int, so it must print as a whole number. A sum of
                                            // 20 gives 200, and with phaseLimits[1] = 10 the
                                            // height is 85 - 17000 / 10 / 100 = 68.
                                            TotalCurrent1image.Height = 85 - (85 * (int.Parse((phase1_curreunt * 10).ToString())) / (int.Parse(phaseLimits[1])) / 100);
                                        }
                                        // The sum times 10 is compared with each limit times 100.
                                        // A sum of 50 gives 500, which is above a warning limit of
                                        // 4 (400) but not above an alarm limit of 6 (600), so the
                                        // box turns yellow only.
                                        if (float.Parse((phase1_curreunt * 10).ToString()) > (int.Parse(phaseLimits[0])) * 100)
                                        {
                                            pictureBox10.BackColor = Color.Yellow;
                                            warningCount = warningCount + 1;
                                            if (float.Parse((phase1_curreunt * 10).ToString()) > (int.Parse(phaseLimits[1])) * 100)
                                            {
                                                pictureBox10.BackColor = Color.Red;
                                                criticalCount = criticalCount + 1;
                                            }
                                        }
                                    }
                                });
                            }
                        }

                        // mac takes the .1.2.3.0 value, the last statusReadings entry in both layouts.
                        mac = statusReadings[13].ToString();

                        // Releases the UDP target used for the direct requests once all readings
                        // are shown.
                        target.Dispose();
                    }
                    // This runs after a complete poll and also after a failed probe, because the
                    // skipped block ends just before it.
                    _runPduinfothread = false;
                }
            }
            catch
            {
                // Any failure clears the flag, so it reads false after a failed poll just as after
                // a complete one. The display keeps whatever the steps before the failure wrote.
                _runPduinfothread = false;

            }

        }
    }
}
