/*
 * Checks one monitored unit and turns its readings into stored states and on-screen status. The
 * argument is split into the unit's address and three tree indices. Each reading and threshold
 * comes from its own pduadd query, and a reply of "N/A" or "iperror" means no value. Temperature
 * and humidity, outlet current, phase current and line current are each classified and stored per
 * address in eventtemp, eventtemp2, eventhumidity, eventhumidity2, eventcurrent and
 * eventpercurrent. Gauges and dataGridView1 change only for the unit held in deviceid, and only
 * when its state changes. The stages run in a fixed order, and the closing block merges every
 * stored state into the unit's dataGridView3 row and the tree icons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;
using System.Data;
using System.Management;
using System.Security.Cryptography;
using System.ServiceProcess;
using MySql;
using MySql.Data.MySqlClient;
using MySql.Data;
using SnmpSharpNet;

namespace WindowsFormsApplication2
{
    public partial class Form3 : Form
    {
        /// <summary>
        /// The object passed in must be non-null, and its text must have at least four
        /// comma-separated fields: the address, then three integers that index treeView1. For
        /// example, "host,1,0,2" gives treeid1 = 1, treeid2 = 0 and treeid3 = 2. A missing field
        /// throws IndexOutOfRangeException, and a field that is not an integer makes int.Parse
        /// throw, both before any query is sent.
        /// </summary>
        private void sendemail(object o)
        {
            // This property is static, so setting it turns off the cross-thread check for every
            // control in the process, not only those touched here. This method itself reads and
            // writes the controls only through ui(), on the UI thread.
            Control.CheckForIllegalCrossThreadCalls = false;

            //初始化邮件相关配置信息变量
            string server = "", userid = "", psw = "", sender = "", email1 = "", email2 = "", email3 = "";

            string deviceinfo = o.ToString();
            string[] deviceinfos = deviceinfo.Split(',');
            // The address is the key into every event dictionary. It is compared with deviceid to
            // decide whether the on-screen gauges and dataGridView1 belong to this unit.
            string deviceipaddress = deviceinfos[0];

            //将配置文件节点树选中节点类型和序号赋值，用于同时修改配置文件节点树颜色和图标状态
            int treeid1 = int.Parse(deviceinfos[1]);
            // The unit appears twice in treeView1: under Nodes[treeid1].Nodes[treeid2] and under
            // Nodes[0].Nodes[treeid3]. Every icon change below is made to both nodes so they stay
            // in step.
            int treeid2 = int.Parse(deviceinfos[2]);
            int treeid3 = int.Parse(deviceinfos[3]);

            //测试设备连通性
            if (pduadd(".1.3.6.1.2.1.1.5.0", deviceipaddress) != "iperror")
            {
                //SMTP服务器设置连接
                OleDbConnection conn = new OleDbConnection();
                // The path and provider are fixed. The Jet 4.0 OLE DB provider is a 32-bit
                // component, so this connection opens only in a 32-bit process.
                conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";   // ACCESS数据库文件            
                // Open runs outside the try block. If the database file cannot be opened, the
                // exception leaves the method and none of the checks below run for this unit.
                conn.Open();

                try
                {
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = conn;
                    // The reader is indexed by position below, so this column order must match
                    // indices 0 to 6.
                    cmd.CommandText = "SELECT server,userid,psw,sender,email1,email2,email3 FROM stmp";
                    // An exception from here to the end of the loop is caught and discarded. The
                    // seven settings then keep whatever values were set before the failure, or
                    // stay empty.
                    OleDbDataReader reader = cmd.ExecuteReader();

                    System.Data.DataTable dt = new System.Data.DataTable();
                    int cols = reader.FieldCount;
                    for (int i = 0; i < cols; i++)
                    {
                        //获取列标题，实际上也可以直接强制转换DataRow对象类型使用
                        string name = reader.GetName(i);
                        dt.Columns.Add(name);
                    }
                    // Every row is read, and each row with a non-empty server (column 0) and
                    // sender (column 3) overwrites all seven settings. For example, if the second
                    // and third rows both qualify, the third row's values are the ones kept. Rows
                    // missing either value are skipped.
                    while (reader.Read())
                    {
                        if (reader[0].ToString() != "" && reader[3].ToString() != "")
                        {
                            server = reader[0].ToString();
                            userid = reader[1].ToString();
                            psw = reader[2].ToString();
                            sender = reader[3].ToString();
                            email1 = reader[4].ToString();
                            email2 = reader[5].ToString();
                            email3 = reader[6].ToString();
                        }
                    }
                }
                catch (Exception ee)
                {

                }

                // Close sits after the catch, so it runs whether or not the read failed.
                conn.Close();

                // Each call below is a separate SNMP request to the same unit. pduadd returns
                // "N/A" or "iperror" in place of a value, and each reading is tested against both
                // before it is parsed. In the range tests, the value whose name ends in Low acts as
                // the lower limit and the one ending in High as the upper limit.
                string temp1Low = pduadd(".1.3.6.1.4.1.17420.1.4.42.0", deviceipaddress);
                string temp1High = pduadd(".1.3.6.1.4.1.17420.1.4.43.0", deviceipaddress);
                string humidity1Low = pduadd(".1.3.6.1.4.1.17420.1.4.44.0", deviceipaddress);
                string humidity1High = pduadd(".1.3.6.1.4.1.17420.1.4.45.0", deviceipaddress);
                string temp2Low = pduadd(".1.3.6.1.4.1.17420.1.4.46.0", deviceipaddress);
                string temp2High = pduadd(".1.3.6.1.4.1.17420.1.4.47.0", deviceipaddress);
                string humidity2Low = pduadd(".1.3.6.1.4.1.17420.1.4.48.0", deviceipaddress);
                string humidity2High = pduadd(".1.3.6.1.4.1.17420.1.4.49.0", deviceipaddress);
                // These two outlet thresholds are read up front because they are the last fallback
                // for the phase A judgement further down.
                string outlet1WarningLimit = pduadd(".1.3.6.1.4.1.17420.1.2.9.1.15.0", deviceipaddress);
                string outlet1AlarmLimit = pduadd(".1.3.6.1.4.1.17420.1.2.9.1.16.0", deviceipaddress);

                // Index layout: 0 to 5 are the warning and overload thresholds of phases A, B and
                // C, in that order. 6 and 7 are a temperature and humidity, 8 to 10 the phase
                // currents, and 11 and 12 the temperature and humidity of the first gauges.
                string[] statusReadings = new string[13];
                // All thirteen readings are fetched before any test, so a unit costs these queries
                // on every pass even when a block later skips them.
                statusReadings[0] = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.7.0", deviceipaddress);
                statusReadings[1] = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.7.0", deviceipaddress);
                statusReadings[2] = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.8.0", deviceipaddress);
                statusReadings[3] = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.8.0", deviceipaddress);
                statusReadings[4] = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.9.0", deviceipaddress);
                statusReadings[5] = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.9.0", deviceipaddress);
                statusReadings[6] = pduadd(".1.3.6.1.4.1.17420.1.2.7.1.0", deviceipaddress); //上次一温度值
                statusReadings[7] = pduadd(".1.3.6.1.4.1.17420.1.2.8.1.0", deviceipaddress); //上次一湿度值
                statusReadings[8] = pduadd(".1.3.6.1.4.1.17420.1.3.7.0", deviceipaddress); //上次A相电流值
                statusReadings[9] = pduadd(".1.3.6.1.4.1.17420.1.3.17.0", deviceipaddress); //上次B相电流值
                statusReadings[10] = pduadd(".1.3.6.1.4.1.17420.1.3.27.0", deviceipaddress); //上次C相电流值
                statusReadings[11] = pduadd(".1.3.6.1.4.1.17420.1.2.7.0", deviceipaddress); //上次二温度值
                statusReadings[12] = pduadd(".1.3.6.1.4.1.17420.1.2.8.0", deviceipaddress); //上次二湿度值
                // The values here are the second sensor's temperature and humidity, judged with
                // the temp2 and humidity2 thresholds in the block after the first sensor.
                string sensor2Temp = pduadd(".1.3.6.1.4.1.17420.1.2.7.1", deviceipaddress); //上次一温度值
                string sensor2Humidity = pduadd(".1.3.6.1.4.1.17420.1.2.8.1", deviceipaddress); //上次一湿度值

                // 判断温湿度是否不正常
                if (statusReadings[11].ToString() != "N/A" & statusReadings[11].ToString() != "iperror" & statusReadings[12].ToString() != "0" & statusReadings[12].ToString() != "N/A" & statusReadings[12].ToString() != "iperror" & temp1Low != "iperror" & temp1Low != "N/A" & temp1High != "iperror" & temp1High != "N/A" & humidity1Low != "iperror" & humidity1Low != "N/A" & humidity1High != "N/A" & humidity1High != "iperror")
                {
                    // Readings are parsed with float.Parse and limits with int.Parse, both using
                    // the current culture. A limit written with a decimal point throws
                    // FormatException, and a reading such as 25.5 parses only where the decimal
                    // separator is a point. With `|`, both comparisons are always evaluated.
                    if (float.Parse(statusReadings[11].ToString()) < int.Parse(temp1Low) | float.Parse(statusReadings[11].ToString()) > int.Parse(temp1High))
                    {
                        // Example: with temp1Low 15 and temp1High 35, a reading of 12.5 satisfies
                        // this test and the stored state becomes "lower".
                        if (float.Parse(statusReadings[11].ToString()) < int.Parse(temp1Low))
                        {
                            // Nothing is done while the stored state already matches. So a reading
                            // that moves but stays in the same band does not redraw the gauge
                            // here.
                            if (eventtemp[deviceipaddress] != "lower")
                            {
                                // The gauge and its colour belong to the unit currently shown, so
                                // only that unit's state change is drawn. Other units still record
                                // their state below.
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    // The cast applies to the reading only, and the division is
                                    // integer division. Example: reading 25.7 with temp1High 40
                                    // gives 90 - 90 * 25 / 40 = 90 - 56 = 34.
                                    this.temp1.Height = 90 - 90 * (int)float.Parse(statusReadings[11].ToString()) / int.Parse(temp1High);
                                    temp1pic.BackColor = Color.Yellow;
                                });
                                // Removing first lets Add insert the new state without meeting a
                                // duplicate key for this address.
                                eventtemp.Remove(deviceipaddress);
                                eventtemp.Add(deviceipaddress, "lower");
                            }
                        }
                        // This is a separate if, not an else. If temp1Low were above temp1High, a
                        // reading between them would meet both tests and end stored as "upper".
                        if (float.Parse(statusReadings[11].ToString()) > int.Parse(temp1High))
                        {
                            if (eventtemp[deviceipaddress] != "upper")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    this.temp1.Height = 90 - 90 * (int)float.Parse(statusReadings[11].ToString()) / int.Parse(temp1High);
                                    temp1pic.BackColor = Color.Yellow;
                                });
                                eventtemp.Remove(deviceipaddress);
                                eventtemp.Add(deviceipaddress, "upper");
                            }
                        }
                    }
                    else
                        if (eventtemp[deviceipaddress] != "normal")
                    {
                        // This branch is reached when temp1Low <= reading <= temp1High. The bounds
                        // count as normal, so a reading of exactly 35 with temp1High 35 is normal.
                        if (deviceipaddress == deviceid) ui(delegate
                        {
                            this.temp1.Height = 90 - 90 * (int)float.Parse(statusReadings[11].ToString()) / int.Parse(temp1High);
                            // Green marks the in-range state. Yellow is used for both "lower" and
                            // "upper", so only the stored state tells them apart.
                            temp1pic.BackColor = Color.Green;
                        });
                        eventtemp.Remove(deviceipaddress);
                        eventtemp.Add(deviceipaddress, "normal");
                    }

                    // Humidity follows the same three-way rule with humidity1Low and
                    // humidity1High. The "0" exclusion in the guard means a humidity reading of
                    // exactly "0" skips both the temperature and the humidity test for this
                    // sensor.
                    if (float.Parse(statusReadings[12].ToString()) < int.Parse(humidity1Low) | float.Parse(statusReadings[12].ToString()) > int.Parse(humidity1High))
                    {
                        if (float.Parse(statusReadings[12].ToString()) < int.Parse(humidity1Low))
                        {
                            if (eventhumidity[deviceipaddress] != "lower")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    // The gauge is scaled by the upper limit. Example: humidity 45
                                    // with humidity1High 80 gives 90 - 4050 / 80 = 90 - 50 = 40.
                                    Humidity1.Height = 90 - 90 * (int)float.Parse(statusReadings[12].ToString()) / int.Parse(humidity1High);
                                    humiditi1pic.BackColor = Color.Yellow;
                                });
                                eventhumidity.Remove(deviceipaddress);
                                eventhumidity.Add(deviceipaddress, "lower");
                            }
                        }
                        if (float.Parse(statusReadings[12].ToString()) > int.Parse(humidity1High))
                        {
                            if (eventhumidity[deviceipaddress] != "upper")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    Humidity1.Height = 90 - 90 * (int)float.Parse(statusReadings[12].ToString()) / int.Parse(humidity1High);
                                    humiditi1pic.BackColor = Color.Yellow;
                                });
                                eventhumidity.Remove(deviceipaddress);
                                eventhumidity.Add(deviceipaddress, "upper");
                            }
                        }
                    }
                    else
                        if (eventhumidity[deviceipaddress] != "normal")
                    {
                        if (deviceipaddress == deviceid) ui(delegate
                        {
                            // This redraw happens only on the transition into "normal". A normal
                            // reading that follows another normal reading leaves the gauge as it
                            // was.
                            Humidity1.Height = 90 - 90 * (int)float.Parse(statusReadings[12].ToString()) / int.Parse(humidity1High);
                            humiditi1pic.BackColor = Color.Green;
                        });
                        eventhumidity.Remove(deviceipaddress);
                        eventhumidity.Add(deviceipaddress, "normal");
                    }
                }
                // The second sensor's temperature is tested against temp2Low and temp2High, and
                // its humidity against humidity2Low and humidity2High. Results go to
                // eventtemp2, eventhumidity2 and the second pair of gauges.
                if (sensor2Humidity != "N/A" & sensor2Humidity != "0" & sensor2Humidity != "iperror" & sensor2Temp != "N/A" & sensor2Temp != "iperror" & temp2Low != "N/A" & temp2Low != "iperror" & temp2High != "N/A" & temp2High != "iperror" & humidity2Low != "N/A" & humidity2Low != "iperror" & humidity2High != "N/A" & humidity2High != "iperror")
                {
                    // The same classification as the first sensor, using sensor2Temp with temp2Low
                    // and temp2High. It runs only when all six values and both thresholds were
                    // read and the humidity is not "0".
                    if (float.Parse(sensor2Temp) < int.Parse(temp2Low) | float.Parse(sensor2Temp) > int.Parse(temp2High))
                    {
                        if (float.Parse(sensor2Temp) < int.Parse(temp2Low))
                        {
                            if (eventtemp2[deviceipaddress] != "lower")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    // Example: sensor2Temp 30 with temp2High 50 gives 90 - 2700 /
                                    // 50 = 90 - 54 = 36.
                                    temp2.Height = 90 - 90 * (int)float.Parse(sensor2Temp) / int.Parse(temp2High);
                                    temp2pic.BackColor = Color.Yellow;
                                });
                                eventtemp2.Remove(deviceipaddress);
                                eventtemp2.Add(deviceipaddress, "lower");
                            }
                        }
                        if (float.Parse(sensor2Temp) > int.Parse(temp2High))
                        {
                            if (eventtemp2[deviceipaddress] != "upper")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    temp2.Height = 90 - 90 * (int)float.Parse(sensor2Temp) / int.Parse(temp2High);
                                    temp2pic.BackColor = Color.Yellow;
                                });
                                eventtemp2.Remove(deviceipaddress);
                                eventtemp2.Add(deviceipaddress, "upper");
                            }
                        }
                    }
                    else
                        if (eventtemp2[deviceipaddress] != "normal")
                    {
                        if (deviceipaddress == deviceid) ui(delegate
                        {
                            // The normal-state gauge uses the same formula, so the height shows
                            // the reading as a share of temp2High whatever the colour.
                            temp2.Height = 90 - 90 * (int)float.Parse(sensor2Temp) / int.Parse(temp2High);
                            temp2pic.BackColor = Color.Green;
                        });
                        eventtemp2.Remove(deviceipaddress);
                        eventtemp2.Add(deviceipaddress, "normal");
                    }

                    // Humidity for the second sensor uses humidity2Low and humidity2High. Outside
                    // that range gives "lower" or "upper", and inside it, bounds included, gives
                    // "normal".
                    if (float.Parse(sensor2Humidity) < int.Parse(humidity2Low) | float.Parse(sensor2Humidity) > int.Parse(humidity2High))
                    {
                        if (float.Parse(sensor2Humidity) < int.Parse(humidity2Low))
                        {
                            if (eventhumidity2[deviceipaddress] != "lower")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    // Example: sensor2Humidity 60 with humidity2High 90 gives 90 -
                                    // 5400 / 90 = 90 - 60 = 30.
                                    Humidity2.Height = 90 - 90 * (int)float.Parse(sensor2Humidity) / int.Parse(humidity2High);
                                    humiditi2pic.BackColor = Color.Yellow;
                                });
                                eventhumidity2.Remove(deviceipaddress);
                                eventhumidity2.Add(deviceipaddress, "lower");
                            }
                        }
                        if (float.Parse(sensor2Humidity) > int.Parse(humidity2High))
                        {
                            if (eventhumidity2[deviceipaddress] != "upper")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    Humidity2.Height = 90 - 90 * (int)float.Parse(sensor2Humidity) / int.Parse(humidity2High);
                                    humiditi2pic.BackColor = Color.Yellow;
                                });
                                eventhumidity2.Remove(deviceipaddress);
                                eventhumidity2.Add(deviceipaddress, "upper");
                            }
                        }
                    }
                    else
                        if (eventhumidity2[deviceipaddress] != "normal")
                    {
                        if (deviceipaddress == deviceid) ui(delegate
                        {
                            Humidity2.Height = 90 - 90 * (int)float.Parse(sensor2Humidity) / int.Parse(humidity2High);
                            humiditi2pic.BackColor = Color.Green;
                        });
                        eventhumidity2.Remove(deviceipaddress);
                        eventhumidity2.Add(deviceipaddress, "normal");
                    }
                }
                // This block writes the same state entries and gauges as the previous one, using
                // statusReadings[6] and statusReadings[7]. When both blocks run, the later result is
                // the one left stored and shown.
                if (statusReadings[6].ToString() != "N/A" & statusReadings[6].ToString() != "iperror" & statusReadings[7].ToString() != "0" & statusReadings[7].ToString() != "N/A" & statusReadings[7].ToString() != "iperror" & temp2Low != "N/A" & temp2Low != "iperror" & temp2High != "N/A" & temp2High != "iperror" & humidity2Low != "N/A" & humidity2Low != "iperror" & humidity2High != "N/A" & humidity2High != "iperror")
                {
                    // statusReadings[6] is tested here exactly as sensor2Temp was above. A state
                    // already stored by the previous block counts as unchanged, so no second
                    // redraw happens when both blocks agree.
                    if (float.Parse(statusReadings[6].ToString()) < int.Parse(temp2Low) | float.Parse(statusReadings[6].ToString()) > int.Parse(temp2High))
                    {
                        if (float.Parse(statusReadings[6].ToString()) < int.Parse(temp2Low))
                        {
                            if (eventtemp2[deviceipaddress] != "lower")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    // Example: statusReadings[6] "18.9" with temp2High 40 gives
                                    // (int)18.9 = 18, then 90 - 1620 / 40 = 90 - 40 = 50.
                                    temp2.Height = 90 - 90 * (int)float.Parse(statusReadings[6].ToString()) / int.Parse(temp2High);
                                    temp2pic.BackColor = Color.Yellow;
                                });
                                eventtemp2.Remove(deviceipaddress);
                                eventtemp2.Add(deviceipaddress, "lower");
                            }
                        }
                        if (float.Parse(statusReadings[6].ToString()) > int.Parse(temp2High))
                        {
                            if (eventtemp2[deviceipaddress] != "upper")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    temp2.Height = 90 - 90 * (int)float.Parse(statusReadings[6].ToString()) / int.Parse(temp2High);
                                    temp2pic.BackColor = Color.Yellow;
                                });
                                eventtemp2.Remove(deviceipaddress);
                                eventtemp2.Add(deviceipaddress, "upper");
                            }
                        }
                    }
                    else
                        if (eventtemp2[deviceipaddress] != "normal")
                    {
                        if (deviceipaddress == deviceid) ui(delegate
                        {
                            temp2.Height = 90 - 90 * (int)float.Parse(statusReadings[6].ToString()) / int.Parse(temp2High);
                            temp2pic.BackColor = Color.Green;
                        });
                        eventtemp2.Remove(deviceipaddress);
                        eventtemp2.Add(deviceipaddress, "normal");
                    }

                    // The humidity in statusReadings[7] uses the same bands. A value of exactly
                    // "0" for it skips this whole block, as in the first two.
                    if (float.Parse(statusReadings[7].ToString()) < int.Parse(humidity2Low) | float.Parse(statusReadings[7].ToString()) > int.Parse(humidity2High))
                    {
                        if (float.Parse(statusReadings[7].ToString()) < int.Parse(humidity2Low))
                        {
                            if (eventhumidity2[deviceipaddress] != "lower")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    Humidity2.Height = 90 - 90 * (int)float.Parse(statusReadings[7].ToString()) / int.Parse(humidity2High);
                                    humiditi2pic.BackColor = Color.Yellow;
                                });
                                eventhumidity2.Remove(deviceipaddress);
                                eventhumidity2.Add(deviceipaddress, "lower");
                            }
                        }
                        if (float.Parse(statusReadings[7].ToString()) > int.Parse(humidity2High))
                        {
                            if (eventhumidity2[deviceipaddress] != "upper")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    Humidity2.Height = 90 - 90 * (int)float.Parse(statusReadings[7].ToString()) / int.Parse(humidity2High);
                                    humiditi2pic.BackColor = Color.Yellow;
                                });
                                eventhumidity2.Remove(deviceipaddress);
                                eventhumidity2.Add(deviceipaddress, "upper");
                            }
                        }
                    }
                    else
                        if (eventhumidity2[deviceipaddress] != "normal")
                    {
                        if (deviceipaddress == deviceid) ui(delegate
                        {
                            // Same scale as the other humidity gauges. Example: 72 with
                            // humidity2High 90 gives 90 - 72 = 18.
                            Humidity2.Height = 90 - 90 * (int)float.Parse(statusReadings[7].ToString()) / int.Parse(humidity2High);
                            humiditi2pic.BackColor = Color.Green;
                        });
                        eventhumidity2.Remove(deviceipaddress);
                        eventhumidity2.Add(deviceipaddress, "normal");
                    }
                }
                // 获得PDU设备插孔数量
                string outletCountText = pduadd(".1.3.6.1.4.1.17420.1.2.5.0", deviceipaddress);
                // outletCurrentTotal adds up outlet current with each raw reading divided by 10.
                // Example: readings "52,31" give outletCurrentTotal = 5.2 + 3.1 = 8.3.
                float outletCurrentTotal = 0;
                // These counters start at 0 and are read after the outlet loop. If the outlet
                // block is skipped, they stay 0 and decide nothing.
                int normalnum = 0;
                int alarmnum = 0;
                int warningnum = 0;
                int criticalnum = 0;

                // When the outlet count cannot be read, the block is skipped and
                // outletCurrentTotal stays 0. The total-current fallback further down then sees 0
                // and can only reach "normal".
                if (outletCountText != "N/A" & outletCountText != "iperror")
                {
                    // Only the first comma field is used as the count. For example, "8,x" gives
                    // "8".
                    string[] outletCountFields = outletCountText.Split(',');

                    // If this query fails, Split returns the one-element array { "iperror" }. The
                    // count is then capped at 1 and that entry is skipped by the loop below.
                    string outletCurrentsText = pduadd(".1.3.6.1.4.1.17420.1.2.6.0", deviceipaddress);
                    string[] outletCurrents = outletCurrentsText.Split(',');

                    // 插孔数量不超过设备返回的电流值个数
                    int outletCount;
                    // A count that is not an integer, or is negative, becomes 0. With 0, the loops
                    // do nothing and the state chain below can only choose "normal".
                    if (!int.TryParse(outletCountFields[0], out outletCount) || outletCount < 0)
                    {
                        outletCount = 0;
                    }
                    // The cap keeps every index below within outletCurrents. Example: a count of 8
                    // with currents "52,31" gives Math.Min(8, 2) = 2 outlets.
                    outletCount = Math.Min(outletCount, outletCurrents.Length);
                    // Slots start at 0 and keep that value for any entry that was not read, so
                    // such an outlet is later judged as drawing 0.
                    int[] rawOutletCurrents = new int[outletCount];
                    // The index starts at 5 only to be shifted back, so entries 0 to outletCount - 1
                    // are read. An "N/A" or "iperror" entry leaves its slot at 0 and adds nothing
                    // to outletCurrentTotal.
                    for (int i = 5; i < outletCount + 5; i++)
                    {
                        // An entry that passes this test must be an integer for int.Parse. A value
                        // such as "5.2" throws FormatException and stops the method.
                        if (outletCurrents[i - 5].ToString() != "N/A" & outletCurrents[i - 5].ToString() != "iperror")
                        {
                            // Raw tenths are kept in rawOutletCurrents and compared directly with the
                            // per-outlet thresholds.
                            rawOutletCurrents[i - 5] = int.Parse(outletCurrents[i - 5].ToString());
                            // Example: entries "52" and "31" add 5.2 and then 3.1, so
                            // outletCurrentTotal becomes 8.3.
                            outletCurrentTotal = outletCurrentTotal + float.Parse(outletCurrents[i - 5].ToString()) / 10;
                        }
                    }

                    // 设备插孔各种告警类型数量计算
                    normalnum = 0;
                    alarmnum = 0;
                    warningnum = 0;
                    criticalnum = 0;
                    // Each outlet costs two more queries. The outlet number i + 1 is placed inside
                    // the OID. For example, i = 0 builds ".1.3.6.1.4.1.17420.1.2.9.1.15.0" and
                    // ".1.3.6.1.4.1.17420.1.2.9.1.16.0", the same pair read into
                    // outlet1WarningLimit and outlet1AlarmLimit.
                    for (int i = 0; i < outletCount; i++)
                    {
                        // 获得插孔电流高警告门限值
                        string outletWarningLimit = pduadd(".1.3.6.1.4.1.17420.1.2.9." + (i + 1).ToString() + ".15.0", deviceipaddress);
                        // 获得插孔电流高告警门限值
                        string outletAlarmLimit = pduadd(".1.3.6.1.4.1.17420.1.2.9." + (i + 1).ToString() + ".16.0", deviceipaddress);
                        // rawOutletCurrents[i] is an int, so its text is never "N/A" or "iperror". Only
                        // the two thresholds can fail this test, and an outlet that could not be read
                        // is judged as 0.
                        if (rawOutletCurrents[i].ToString() != "N/A" & rawOutletCurrents[i].ToString() != "iperror" & outletWarningLimit != "N/A" & outletAlarmLimit != "N/A" & outletWarningLimit != "iperror" & outletAlarmLimit != "iperror")
                        {
                            //插孔电流不正常情况发生，界面更改设备电流栏节点图标
                            if (rawOutletCurrents[i] < 0) ui(delegate
                            {
                                // The counters change only inside the delegates passed to ui. The
                                // totals tested after the loop therefore reflect only the
                                // delegates that have run by then.
                                criticalnum += 1;
                                // Child i of both tree nodes stands for outlet i. Each node needs
                                // at least outletCount children, or the indexer throws.
                                treeView1.Nodes[treeid1].Nodes[treeid2].Nodes[i].ImageIndex = 3;
                                treeView1.Nodes[treeid1].Nodes[treeid2].Nodes[i].SelectedImageIndex = 3;
                                treeView1.Nodes[0].Nodes[treeid3].Nodes[i].ImageIndex = 3;
                                treeView1.Nodes[0].Nodes[treeid3].Nodes[i].SelectedImageIndex = 3;
                                // 界面插孔电流状态栏已选设备关联改变
                                if (deviceipaddress == deviceid)
                                {
                                    // dataGridView1 rows follow outlet order, so the grid needs at
                                    // least outletCount rows.
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                                    // A negative raw current is the only case marked Critical.
                                    // Cell 3 gets "N/A" in that case only.
                                    dataGridView1.Rows[i].Cells[2].Value = "Critical";
                                    dataGridView1.Rows[i].Cells[3].Value = "N/A";
                                }
                            });
                            else
                                if (rawOutletCurrents[i] > int.Parse(outletAlarmLimit)) ui(delegate
                            {
                                // The test is strictly greater than the alarm limit. Both values
                                // are in the device's raw units. Example: raw 165 with a limit of
                                // 160 is Overload, and raw 160 is not.
                                alarmnum += 1;
                                treeView1.Nodes[treeid1].Nodes[treeid2].Nodes[i].ImageIndex = 3;
                                treeView1.Nodes[treeid1].Nodes[treeid2].Nodes[i].SelectedImageIndex = 3;
                                treeView1.Nodes[0].Nodes[treeid3].Nodes[i].ImageIndex = 3;
                                treeView1.Nodes[0].Nodes[treeid3].Nodes[i].SelectedImageIndex = 3;
                                // 界面插孔电流状态栏已选设备关联改变
                                if (deviceipaddress == deviceid)
                                {
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                                    dataGridView1.Rows[i].Cells[2].Value = "Overload";
                                }
                            });
                            else
                                if (rawOutletCurrents[i] > int.Parse(outletWarningLimit)) ui(delegate
                            {
                                // Reached only when the current is at or below the alarm limit and
                                // strictly above the warning limit. Example: raw 130 with limits
                                // 120 and 160 gives Warning.
                                warningnum += 1;
                                treeView1.Nodes[treeid1].Nodes[treeid2].Nodes[i].ImageIndex = 2;
                                treeView1.Nodes[treeid1].Nodes[treeid2].Nodes[i].SelectedImageIndex = 2;
                                treeView1.Nodes[0].Nodes[treeid3].Nodes[i].ImageIndex = 2;
                                treeView1.Nodes[0].Nodes[treeid3].Nodes[i].SelectedImageIndex = 2;
                                // 界面插孔电流状态栏已选设备关联改变
                                if (deviceipaddress == deviceid)
                                {
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Orange;
                                    dataGridView1.Rows[i].Cells[2].Value = "Warning";
                                }
                            });
                            else
                                    if (eventpercurrent[deviceipaddress] != "normal") ui(delegate
                            {
                                // An outlet within its limits is counted and redrawn only while
                                // the stored eventpercurrent entry is not "normal". Once the unit
                                // is stored as normal, normalnum stays below outletCount and the
                                // state is left as it is.
                                normalnum += 1;
                                treeView1.Nodes[treeid1].Nodes[treeid2].Nodes[i].ImageIndex = 0;
                                treeView1.Nodes[treeid1].Nodes[treeid2].Nodes[i].SelectedImageIndex = 0;
                                treeView1.Nodes[0].Nodes[treeid3].Nodes[i].ImageIndex = 0;
                                treeView1.Nodes[0].Nodes[treeid3].Nodes[i].SelectedImageIndex = 0;
                                if (deviceipaddress == deviceid)
                                {
                                    // 界面插孔电流状态栏已选设备关联改变
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                                    dataGridView1.Rows[i].Cells[2].Value = "Normal";
                                }
                            });
                        }
                    }
                    //设备电源线状态，实时刷新设备电流图标状态
                    if (criticalnum != 0)
                    {
                        // The stored outlet state takes the most severe class found, in the order
                        // critical, overload, warning, normal. For example, one critical outlet
                        // among seven warnings gives "critical".
                        if (eventpercurrent[deviceipaddress] != "critical")
                        {
                            eventpercurrent.Remove(deviceipaddress);
                            eventpercurrent.Add(deviceipaddress, "critical");
                        }
                    }
                    else
                        if (alarmnum != 0)
                    {
                        if (eventpercurrent[deviceipaddress] != "overload")
                        {
                            eventpercurrent.Remove(deviceipaddress);
                            eventpercurrent.Add(deviceipaddress, "overload");
                        }
                    }
                    else
                            if (warningnum != 0)
                    {
                        if (eventpercurrent[deviceipaddress] != "warning")
                        {
                            eventpercurrent.Remove(deviceipaddress);
                            eventpercurrent.Add(deviceipaddress, "warning");
                        }
                    }
                    else
                                if (normalnum == outletCount)
                    {
                        // "normal" is stored only when every outlet was counted normal on this
                        // pass. With outletCount 0, the test 0 == 0 also stores "normal".
                        if (eventpercurrent[deviceipaddress] != "normal")
                        {
                            eventpercurrent.Remove(deviceipaddress);
                            eventpercurrent.Add(deviceipaddress, "normal");
                        }
                    }

                }

                //总电流的各种阀值与相应情况的变更
                string[] phaseLimits = new string[8];
                // Each raw threshold is divided by 10 in integer arithmetic, dropping the
                // remainder. Example: "325" becomes "32", and the tests below multiply it back by
                // 100, so phase A is overloaded above 3200. Only the thresholds, indices 0 to 5,
                // are converted; 6 and 7 are sensor readings.
                for (int i = 0; i <= 5; i++)
                {
                    // Every threshold starts as "N/A", so one that was not read stays "N/A". The
                    // phase tests check for that before any int.Parse.
                    phaseLimits[i] = "N/A";
                    if (statusReadings[i].ToString() != "N/A" & statusReadings[i].ToString() != "iperror")
                    {
                        // The raw threshold must be an integer here, or int.Parse throws.
                        phaseLimits[i] = (int.Parse(statusReadings[i].ToString()) / 10).ToString();
                    }
                }

                // 当第一个线路电流不为空，通过提前获得的所有阀值来判断，否则直接通过电源端的阀值进行判断突出状态栏
                if (statusReadings[8].ToString() != "N/A" & statusReadings[8].ToString() != "iperror")
                {
                    //判断界面上线路1电流状态
                    if (phaseLimits[0] != "N/A" & phaseLimits[0] != "iperror" & phaseLimits[1] != "N/A" & phaseLimits[1] != "iperror")
                    {
                        // phaseLimits[0] is phase A's warning limit and phaseLimits[1] its overload limit;
                        // overload is tested first.
                        if (float.Parse(statusReadings[8].ToString()) > int.Parse(phaseLimits[1]) * 100)
                        {
                            // Only a change of state is acted on, as with temperature. The outcome
                            // stored here can still be replaced by phases B and C below.
                            if (eventcurrent[deviceipaddress] != "overload")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    // Example: reading 2500 with phaseLimits[1] "32" gives 85 *
                                    // 2500 = 212500, / 32 = 6640, / 100 = 66, so the height is 85
                                    // - 66 = 19.
                                    TotalCurrent1image.Height = 85 - 85 * int.Parse(statusReadings[8].ToString()) / int.Parse(phaseLimits[1]) / 100;
                                    pictureBox10.BackColor = Color.Red;
                                });
                                eventcurrent.Remove(deviceipaddress);
                                eventcurrent.Add(deviceipaddress, "overload");
                            }
                        }
                        else
                            if (float.Parse(statusReadings[8].ToString()) > int.Parse(phaseLimits[0]) * 100)
                        {
                            // Reached when the reading is at most overload * 100 and above warning
                            // * 100. Example: a reading of 2600 with a warning limit of "25" is a
                            // warning.
                            if (eventcurrent[deviceipaddress] != "warning")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    TotalCurrent1image.Height = 85 - 85 * int.Parse(statusReadings[8].ToString()) / int.Parse(phaseLimits[1]) / 100;
                                    pictureBox10.BackColor = Color.Yellow;
                                });
                                eventcurrent.Remove(deviceipaddress);
                                eventcurrent.Add(deviceipaddress, "warning");
                            }
                        }
                        else
                                if (eventcurrent[deviceipaddress] != "normal")
                        {
                            // Normal means the reading is at or below phaseLimits[0] * 100. The
                            // gauge is still scaled by the overload limit in phaseLimits[1].
                            if (deviceipaddress == deviceid) ui(delegate
                            {
                                TotalCurrent1image.Height = 85 - 85 * int.Parse(statusReadings[8].ToString()) / int.Parse(phaseLimits[1]) / 100;
                                pictureBox10.BackColor = Color.Green;
                            });
                            eventcurrent.Remove(deviceipaddress);
                            eventcurrent.Add(deviceipaddress, "normal");
                        }
                    }
                    else
                    {
                        //当线路为指定前提下，判断界面上线路1电流状态
                        string deviceWarningLimit = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.10.0", deviceipaddress);
                        // Used when the per-phase thresholds cannot be read. Here the reading is
                        // compared with the threshold times 10, with deviceAlarmLimit as the overload
                        // limit and deviceWarningLimit as the warning limit. Example: deviceAlarmLimit
                        // = 32 means overload above 320.
                        string deviceAlarmLimit = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.10.0", deviceipaddress);

                        if (deviceAlarmLimit != "N/A" & deviceAlarmLimit != "iperror" & deviceWarningLimit != "N/A" & deviceWarningLimit != "iperror")
                        {
                            // This branch parses the reading with int.Parse, while the per-phase
                            // tests use float.Parse. Here the reading must be an integer.
                            if (int.Parse(statusReadings[8].ToString()) > int.Parse(deviceAlarmLimit) * 10)
                            {
                                if (eventcurrent[deviceipaddress] != "overload")
                                {
                                    if (deviceipaddress == deviceid) ui(delegate
                                    {
                                        // Example: reading 250 with deviceAlarmLimit 32 gives 85 *
                                        // 250 = 21250, / 32 = 664, / 10 = 66, so the height is 19.
                                        TotalCurrent1image.Height = 85 - 85 * int.Parse(statusReadings[8].ToString()) / int.Parse(deviceAlarmLimit) / 10;
                                        pictureBox10.BackColor = Color.Red;
                                    });
                                    eventcurrent.Remove(deviceipaddress);
                                    eventcurrent.Add(deviceipaddress, "overload");
                                }
                            }
                            else
                                if (int.Parse(statusReadings[8].ToString()) > int.Parse(deviceWarningLimit) * 10)
                            {
                                if (eventcurrent[deviceipaddress] != "warning")
                                {
                                    if (deviceipaddress == deviceid) ui(delegate
                                    {
                                        TotalCurrent1image.Height = 85 - 85 * int.Parse(statusReadings[8].ToString()) / int.Parse(deviceAlarmLimit) / 10;
                                        pictureBox10.BackColor = Color.Yellow;
                                    });
                                    eventcurrent.Remove(deviceipaddress);
                                    eventcurrent.Add(deviceipaddress, "warning");
                                }
                            }
                            else
                        if (eventcurrent[deviceipaddress] != "normal")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    TotalCurrent1image.Height = 85 - 85 * int.Parse(statusReadings[8].ToString()) / int.Parse(deviceAlarmLimit) / 10;
                                    pictureBox10.BackColor = Color.Green;
                                });
                                eventcurrent.Remove(deviceipaddress);
                                eventcurrent.Add(deviceipaddress, "normal");
                            }
                        }
                        else
                        //当阀值既为空、线路电流也为空情况下，对界面上线路1电流状态进行判断更改
                            if (outlet1WarningLimit != "N/A" & outlet1WarningLimit != "iperror" & outlet1AlarmLimit != "N/A" & outlet1AlarmLimit != "iperror")
                        {

                            // Last fallback: the summed outlet current, scaled back to tenths, is
                            // judged with outlet1AlarmLimit as the overload limit and
                            // outlet1WarningLimit as the warning limit. Example: outletCurrentTotal =
                            // 8.3 gives 83.
                            if (outletCurrentTotal * 10 > int.Parse(outlet1AlarmLimit))
                            {
                                // Example: outletCurrentTotal 8.3 gives 83, which is overload when
                                // outlet1AlarmLimit is below 83.
                                if (eventcurrent[deviceipaddress] != "overload")
                                {
                                    if (deviceipaddress == deviceid) ui(delegate
                                    {
                                        // Rounding instead of truncating keeps a float product
                                        // just under a whole number from losing one. Example: 83
                                        // with outlet1AlarmLimit 100 gives 85 - 7055 / 100 = 85 -
                                        // 70 = 15.
                                        TotalCurrent1image.Height = 85 - 85 * (int)Math.Round(outletCurrentTotal * 10) / int.Parse(outlet1AlarmLimit);
                                        pictureBox10.BackColor = Color.Red;
                                    });
                                    eventcurrent.Remove(deviceipaddress);
                                    eventcurrent.Add(deviceipaddress, "overload");
                                }
                            }
                            else
                                if (outletCurrentTotal * 10 > int.Parse(outlet1WarningLimit))
                            {
                                if (eventcurrent[deviceipaddress] != "warning")
                                {
                                    if (deviceipaddress == deviceid) ui(delegate
                                    {
                                        TotalCurrent1image.Height = 85 - 85 * (int)Math.Round(outletCurrentTotal * 10) / int.Parse(outlet1AlarmLimit);
                                        pictureBox10.BackColor = Color.Yellow;
                                    });
                                    eventcurrent.Remove(deviceipaddress);
                                    eventcurrent.Add(deviceipaddress, "warning");
                                }
                            }
                            else
                                if (eventcurrent[deviceipaddress] != "normal")
                            {
                                if (deviceipaddress == deviceid) ui(delegate
                                {
                                    TotalCurrent1image.Height = 85 - 85 * (int)Math.Round(outletCurrentTotal * 10) / int.Parse(outlet1AlarmLimit);
                                    pictureBox10.BackColor = Color.Green;
                                });
                                eventcurrent.Remove(deviceipaddress);
                                eventcurrent.Add(deviceipaddress, "normal");
                            }
                        }
                    }
                }
                else
                //当指定阀值为空的情况下，通过总电流问题单直接进行判断
                    if (outlet1WarningLimit != "N/A" & outlet1WarningLimit != "iperror" & outlet1AlarmLimit != "N/A" & outlet1AlarmLimit != "iperror")
                {
                    // Reached when the phase A reading itself was not read. The summed outlet
                    // current is then the only basis. If the outlet stage was skipped, that sum is
                    // 0.
                    if (outletCurrentTotal * 10 > int.Parse(outlet1AlarmLimit))
                    {
                        if (eventcurrent[deviceipaddress] != "overload")
                        {
                            if (deviceipaddress == deviceid) ui(delegate
                            {
                                // Same scale as the fallback inside the phase A branch. Example:
                                // total 8.3 with outlet1AlarmLimit 80 gives 85 - 7055 / 80 = 85 -
                                // 88 = -3.
                                TotalCurrent1image.Height = 85 - 85 * (int)Math.Round(outletCurrentTotal * 10) / int.Parse(outlet1AlarmLimit);
                                pictureBox10.BackColor = Color.Red;
                            });
                            eventcurrent.Remove(deviceipaddress);
                            eventcurrent.Add(deviceipaddress, "overload");
                        }
                    }
                    else
                        if (outletCurrentTotal * 10 > int.Parse(outlet1WarningLimit))
                    {
                        if (eventcurrent[deviceipaddress] != "warning")
                        {
                            if (deviceipaddress == deviceid) ui(delegate
                            {
                                TotalCurrent1image.Height = 85 - 85 * (int)Math.Round(outletCurrentTotal * 10) / int.Parse(outlet1AlarmLimit);
                                pictureBox10.BackColor = Color.Yellow;
                            });
                            eventcurrent.Remove(deviceipaddress);
                            eventcurrent.Add(deviceipaddress, "warning");
                        }
                    }
                    else
                        if (eventcurrent[deviceipaddress] != "normal")
                    {
                        if (deviceipaddress == deviceid) ui(delegate
                        {
                            TotalCurrent1image.Height = 85 - 85 * (int)Math.Round(outletCurrentTotal * 10) / int.Parse(outlet1AlarmLimit);
                            pictureBox10.BackColor = Color.Green;
                        });
                        eventcurrent.Remove(deviceipaddress);
                        eventcurrent.Add(deviceipaddress, "normal");
                    }
                }

                // 更改界面上B相电流状态，调节波动条上图标大小。通过阀值直接判断是否正常
                if (statusReadings[9].ToString() != "N/A" & statusReadings[9].ToString() != "iperror" & phaseLimits[2] != "N/A" & phaseLimits[3] != "N/A")
                {
                    // Phases A, B and C all write the same eventcurrent entry, so the last phase
                    // evaluated decides what is stored. For example, a normal phase C replaces an
                    // overload found on phase A. phaseLimits[2] and phaseLimits[3] are phase B's warning
                    // and overload limits.
                    if (float.Parse(statusReadings[9].ToString()) > int.Parse(phaseLimits[3]) * 100)
                    {
                        // Example: phaseLimits[3] "32" and phaseLimits[2] "25" make phase B
                        // overload above 3200 and warning above 2500.
                        if (eventcurrent[deviceipaddress] != "overload")
                        {
                            if (deviceipaddress == deviceid) ui(delegate
                            {
                                // Same formula as phase A, using phase B's overload limit.
                                // Example: reading 1600 with "32" gives 85 - 136000 / 32 / 100 =
                                // 85 - 42 = 43.
                                TotalCurrent2image.Height = 85 - 85 * int.Parse(statusReadings[9].ToString()) / int.Parse(phaseLimits[3]) / 100;
                                pictureBox11.BackColor = Color.Red;
                            });
                            eventcurrent.Remove(deviceipaddress);
                            eventcurrent.Add(deviceipaddress, "overload");
                        }
                    }
                    else
                        if (float.Parse(statusReadings[9].ToString()) > int.Parse(phaseLimits[2]) * 100)
                    {
                        if (eventcurrent[deviceipaddress] != "warning")
                        {
                            if (deviceipaddress == deviceid) ui(delegate
                            {
                                TotalCurrent2image.Height = 85 - 85 * int.Parse(statusReadings[9].ToString()) / int.Parse(phaseLimits[3]) / 100;
                                pictureBox11.BackColor = Color.Yellow;
                            });
                            eventcurrent.Remove(deviceipaddress);
                            eventcurrent.Add(deviceipaddress, "warning");
                        }
                    }
                    else
                        if (eventcurrent[deviceipaddress] != "normal")
                    {
                        if (deviceipaddress == deviceid) ui(delegate
                        {
                            TotalCurrent2image.Height = 85 - 85 * int.Parse(statusReadings[9].ToString()) / int.Parse(phaseLimits[3]) / 100;
                            pictureBox11.BackColor = Color.Green;
                        });
                        eventcurrent.Remove(deviceipaddress);
                        eventcurrent.Add(deviceipaddress, "normal");
                    }
                }

                // 更改界面上C相电流状态，调节波动条上图标大小。通过阀值直接判断是否正常
                if (statusReadings[10].ToString() != "N/A" & statusReadings[10].ToString() != "iperror" & phaseLimits[4] != "N/A" & phaseLimits[5] != "N/A")
                {
                    // phaseLimits[4] and phaseLimits[5] are phase C's warning and overload limits.
                    if (float.Parse(statusReadings[10].ToString()) > int.Parse(phaseLimits[5]) * 100)
                    {
                        // Phase C is tested last. Whenever its reading and both its limits were
                        // read, its result is what eventcurrent holds at the end.
                        if (eventcurrent[deviceipaddress] != "overload")
                        {
                            if (deviceipaddress == deviceid) ui(delegate
                            {
                                // Example: reading 3400 with phaseLimits[5] "32" gives 85 - 289000
                                // / 32 / 100 = 85 - 90 = -5.
                                TotalCurrent3image.Height = 85 - 85 * int.Parse(statusReadings[10].ToString()) / int.Parse(phaseLimits[5]) / 100;
                                pictureBox12.BackColor = Color.Red;
                            });
                            eventcurrent.Remove(deviceipaddress);
                            eventcurrent.Add(deviceipaddress, "overload");
                        }
                    }
                    else
                        if (float.Parse(statusReadings[10].ToString()) > int.Parse(phaseLimits[4]) * 100)
                    {
                            if (eventcurrent[deviceipaddress] != "warning")
                            {
                            if (deviceipaddress == deviceid) ui(delegate
                                {
                                TotalCurrent3image.Height = 85 - 85 * int.Parse(statusReadings[10].ToString()) / int.Parse(phaseLimits[5]) / 100;
                                pictureBox12.BackColor = Color.Yellow;
                                });
                            eventcurrent.Remove(deviceipaddress);
                                eventcurrent.Add(deviceipaddress, "warning");
                            }
                    }
                    else
                        if (eventcurrent[deviceipaddress] != "normal")
                        {
                            if (deviceipaddress == deviceid) ui(delegate
                            {
                                TotalCurrent3image.Height = 85 - 85 * int.Parse(statusReadings[10].ToString()) / int.Parse(phaseLimits[5]) / 100;
                                pictureBox12.BackColor = Color.Green;
                            });
                            eventcurrent.Remove(deviceipaddress);
                            eventcurrent.Add(deviceipaddress, "normal");
                        }
                }

                // These counters drive the second decision on eventpercurrent below. They stay 0
                // when pduModel cannot be read, and then that decision changes nothing.
                int normalpernum = 0;
                int alarmpernum = 0;
                int warningpernum = 0;

                // This query only gates the per-line stage. Its value is not used in any test.
                string pduModel = pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceipaddress);
                if (pduModel != "N/A" & pduModel != "iperror")
                {
                    normalpernum = 0;
                    warningpernum = 0;

                    alarmpernum = 0;
                    // Exactly twelve lines are queried, numbered 1 to 12 inside the OIDs. That is
                    // three queries per line, whatever the outlet count was.
                    for (int i = 1; i <= 12; i++)
                    {
                        // i is an int, so the concatenation writes it in decimal. For example, i =
                        // 3 builds ".1.3.6.1.4.1.17420.2.3.3.2".
                        string lineCurrent = pduadd(".1.3.6.1.4.1.17420.2.3." + i + ".2", deviceipaddress);
                        string lineWarningLimit = pduadd(".1.3.6.1.4.1.17420.2.2.10." + i, deviceipaddress);
                        string lineAlarmLimit = pduadd(".1.3.6.1.4.1.17420.2.2.11." + i, deviceipaddress);
                        if (lineCurrent != "N/A" & lineCurrent != "iperror" & lineWarningLimit != "N/A" & lineAlarmLimit != "N/A" & lineWarningLimit != "iperror" & lineAlarmLimit != "iperror")
                        {
                            // The line current is divided by 10, but the limits are not. Example:
                            // "165" gives 16.5, which is above a limit of "16", so the line is
                            // Overload.
                            if (float.Parse(lineCurrent) / 10 > int.Parse(lineAlarmLimit)) ui(delegate
                            {
                                alarmpernum += 1;
                                // Line i uses child i - 1, the same children the outlet stage
                                // used. When both stages run, the later icon is the one left.
                                treeView1.Nodes[treeid1].Nodes[treeid2].Nodes[i - 1].ImageIndex = 3;
                                treeView1.Nodes[treeid1].Nodes[treeid2].Nodes[i - 1].SelectedImageIndex = 3;
                                treeView1.Nodes[0].Nodes[treeid3].Nodes[i - 1].ImageIndex = 3;
                                treeView1.Nodes[0].Nodes[treeid3].Nodes[i - 1].SelectedImageIndex = 3;
                                // 界面插孔电流状态栏已选设备关联改变
                                if (deviceipaddress == deviceid)
                                {
                                    dataGridView1.Rows[i - 1].DefaultCellStyle.BackColor = Color.Red;
                                    // Line results go to column 8 of dataGridView1. The outlet
                                    // stage uses column 2.
                                    dataGridView1.Rows[i - 1].Cells[8].Value = "Overload";
                                }
                            });
                            else
                                if (float.Parse(lineCurrent) / 10 > int.Parse(lineWarningLimit)) ui(delegate
                            {
                                // Reached when lineCurrent / 10 is at most the alarm limit and
                                // above the warning limit. Example: "125" with limits "12" and
                                // "16" gives Warning.
                                warningpernum += 1;
                                treeView1.Nodes[treeid1].Nodes[treeid2].Nodes[i - 1].ImageIndex = 2;
                                treeView1.Nodes[treeid1].Nodes[treeid2].Nodes[i - 1].SelectedImageIndex = 2;
                                treeView1.Nodes[0].Nodes[treeid3].Nodes[i - 1].ImageIndex = 2;
                                treeView1.Nodes[0].Nodes[treeid3].Nodes[i - 1].SelectedImageIndex = 2;
                                // 界面插孔电流状态栏已选设备关联改变
                                if (deviceipaddress == deviceid)
                                {
                                    dataGridView1.Rows[i - 1].DefaultCellStyle.BackColor = Color.Orange;
                                    dataGridView1.Rows[i - 1].Cells[8].Value = "Warning";
                                }
                            });
                            else
                                    if (eventpercurrent[deviceipaddress] != "normal") ui(delegate
                            {
                                // As in the outlet stage, this branch runs only while
                                // eventpercurrent is not "normal", so normalpernum counts only
                                // lines drawn on this pass.
                                normalpernum += 1;
                                treeView1.Nodes[treeid1].Nodes[treeid2].Nodes[i - 1].ImageIndex = 0;
                                treeView1.Nodes[treeid1].Nodes[treeid2].Nodes[i - 1].SelectedImageIndex = 0;
                                treeView1.Nodes[0].Nodes[treeid3].Nodes[i - 1].ImageIndex = 0;
                                treeView1.Nodes[0].Nodes[treeid3].Nodes[i - 1].SelectedImageIndex = 0;
                                if (deviceipaddress == deviceid)
                                {
                                    // 界面插孔电流状态栏已选设备关联改变
                                    dataGridView1.Rows[i - 1].DefaultCellStyle.BackColor = Color.White;
                                    dataGridView1.Rows[i - 1].Cells[8].Value = "Normal";
                                }
                            });
                        }
                    }
                }
                // 重新判断设备的状态
                if (alarmpernum != 0)
                {
                    // This decision comes after the outlet stage's and replaces it whenever a line
                    // is over a limit. For example, a "critical" stored for a negative outlet
                    // current becomes "overload" if any line counted an overload.
                    if (eventpercurrent[deviceipaddress] != "overload")
                    {
                        eventpercurrent.Remove(deviceipaddress);
                        eventpercurrent.Add(deviceipaddress, "overload");
                    }
                }
                else
                    if (warningpernum != 0)
                {
                    if (eventpercurrent[deviceipaddress] != "warning")
                    {
                        eventpercurrent.Remove(deviceipaddress);
                        eventpercurrent.Add(deviceipaddress, "warning");
                    }
                }
                else
                    if (normalpernum == 12)
                {
                    // Twelve normal lines are required. Fewer normal lines, with no overload or
                    // warning, leave the outlet stage's result in place.
                    if (eventpercurrent[deviceipaddress] != "normal")
                    {
                        eventpercurrent.Remove(deviceipaddress);
                        eventpercurrent.Add(deviceipaddress, "normal");
                    }
                }

                // The closing stages are tested in order of severity, and only the first match is
                // applied. Critical and overload draw the same row colour and icons and differ
                // only in the status text.
                if (eventcurrent[deviceipaddress] == "critical" | eventpercurrent[deviceipaddress] == "critical") ui(delegate
                {
                    DataGridViewRowCollection rows = dataGridView3.Rows;
                    foreach (DataGridViewRow dr in dataGridView3.Rows)
                    {
                        // Rows are matched by comparing the text of cell 2 with the address. Every
                        // matching row in dataGridView3 is updated.
                        if (deviceipaddress == dr.Cells[2].Value.ToString())
                        {
                            // The status text keeps its leading space in each of the four states.
                            dr.Cells[3].Value = " Critical";
                            dr.Cells[0].Value = WindowsFormsApplication2.Properties.Resources.verload;
                            dr.DefaultCellStyle.BackColor = Color.Red;
                        }
                    }
                    //树状列表返回页面报警图标同步
                    treeView1.Nodes[0].ImageIndex = 3;
                    // Index 3 is the icon this method uses for critical and overload. It is set on
                    // the root, the group and both of the unit's nodes, for both normal and
                    // selected display.
                    treeView1.Nodes[treeid1].ImageIndex = 3;
                    treeView1.Nodes[0].Nodes[treeid3].ImageIndex = 3;
                    treeView1.Nodes[treeid1].Nodes[treeid2].ImageIndex = 3;
                    treeView1.Nodes[0].SelectedImageIndex = 3;
                    treeView1.Nodes[treeid1].SelectedImageIndex = 3;
                    treeView1.Nodes[0].Nodes[treeid3].SelectedImageIndex = 3;
                    treeView1.Nodes[treeid1].Nodes[treeid2].SelectedImageIndex = 3;
                });
                else
                    if (eventcurrent[deviceipaddress] == "overload" | eventpercurrent[deviceipaddress] == "overload") ui(delegate
                {
                    // Reached when neither entry is "critical" and either eventcurrent or
                    // eventpercurrent is "overload".
                    DataGridViewRowCollection rows = dataGridView3.Rows;
                    foreach (DataGridViewRow dr in dataGridView3.Rows)
                    {
                        if (deviceipaddress == dr.Cells[2].Value.ToString())
                        {
                            dr.Cells[3].Value = " Overload";
                            dr.Cells[0].Value = WindowsFormsApplication2.Properties.Resources.verload;
                            dr.DefaultCellStyle.BackColor = Color.Red;
                        }
                    }
                    //树状列表返回页面报警图标同步
                    treeView1.Nodes[0].ImageIndex = 3;
                    treeView1.Nodes[treeid1].ImageIndex = 3;
                    treeView1.Nodes[0].Nodes[treeid3].ImageIndex = 3;
                    treeView1.Nodes[treeid1].Nodes[treeid2].ImageIndex = 3;
                    treeView1.Nodes[0].SelectedImageIndex = 3;
                    treeView1.Nodes[treeid1].SelectedImageIndex = 3;
                    treeView1.Nodes[0].Nodes[treeid3].SelectedImageIndex = 3;
                    treeView1.Nodes[treeid1].Nodes[treeid2].SelectedImageIndex = 3;
                });
                else
                if (eventpercurrent[deviceipaddress] == "warning" | eventcurrent[deviceipaddress] == "warning" | eventtemp[deviceipaddress] == "upper" | eventtemp2[deviceipaddress] == "upper" | eventtemp[deviceipaddress] == "lower" | eventtemp2[deviceipaddress] == "lower" | eventhumidity[deviceipaddress] == "upper" | eventhumidity2[deviceipaddress] == "upper" | eventhumidity[deviceipaddress] == "lower" | eventhumidity2[deviceipaddress] == "lower") ui(delegate
                {
                    // A warning comes from either current state being "warning", or from any of
                    // the four temperature and humidity states being "lower" or "upper". An
                    // out-of-range temperature alone therefore marks the row as Warning.
                    DataGridViewRowCollection rows = dataGridView3.Rows;
                    foreach (DataGridViewRow dr in dataGridView3.Rows)
                    {
                        if (deviceipaddress == dr.Cells[2].Value.ToString())
                        {
                            dr.Cells[3].Value = " Warning";
                            dr.Cells[0].Value = WindowsFormsApplication2.Properties.Resources.warning;
                            dr.DefaultCellStyle.BackColor = Color.Orange;
                        }
                    }
                    //树状列表返回页面报警图标同步
                    // The unit's own nodes show the warning. The root and group take it only when
                    // the root does not already show 3, so one unit's warning never downgrades
                    // another unit's overload.
                    treeView1.Nodes[0].Nodes[treeid3].ImageIndex = 2;
                    treeView1.Nodes[treeid1].Nodes[treeid2].ImageIndex = 2;
                    treeView1.Nodes[0].Nodes[treeid3].SelectedImageIndex = 2;
                    treeView1.Nodes[treeid1].Nodes[treeid2].SelectedImageIndex = 2;
                    if (!(treeView1.Nodes[0].ImageIndex == 3) & !(treeView1.Nodes[0].SelectedImageIndex == 3))
                    {
                        treeView1.Nodes[0].ImageIndex = 2;
                        treeView1.Nodes[treeid1].ImageIndex = 2;
                        treeView1.Nodes[0].SelectedImageIndex = 2;
                        treeView1.Nodes[treeid1].SelectedImageIndex = 2;
                    }
                });
                else
                    if (eventpercurrent[deviceipaddress] == "normal" | eventcurrent[deviceipaddress] == "normal" | eventtemp[deviceipaddress] == "normal" | eventtemp2[deviceipaddress] == "normal" | eventhumidity[deviceipaddress] == "normal" | eventhumidity2[deviceipaddress] == "normal") ui(delegate
                {
                    // Reached only when nothing above matched and at least one of the six entries
                    // is "normal". The unit's row is reset to white even if other entries never
                    // reached "normal".
                    DataGridViewRowCollection rows = dataGridView3.Rows;
                    foreach (DataGridViewRow dr in dataGridView3.Rows)
                    {
                        if (deviceipaddress == dr.Cells[2].Value.ToString())
                        {
                            dr.Cells[3].Value = " Normal";
                            dr.Cells[0].Value = WindowsFormsApplication2.Properties.Resources.normal;
                            dr.DefaultCellStyle.BackColor = Color.White;
                        }
                    }
                    //树状列表返回页面报警图标同步
                    if (!(treeView1.Nodes[0].ImageIndex == 3) & !(treeView1.Nodes[0].ImageIndex == 2) & !(treeView1.Nodes[0].SelectedImageIndex == 3) & !(treeView1.Nodes[0].SelectedImageIndex == 2))
                    {
                        // The unit's own nodes go back to index 0 only while the root shows
                        // neither 2 nor 3. This method never sets the root or group back to 0, so
                        // their raised icons stay until changed elsewhere.
                        treeView1.Nodes[0].Nodes[treeid3].ImageIndex = 0;
                        treeView1.Nodes[treeid1].Nodes[treeid2].ImageIndex = 0;
                        treeView1.Nodes[0].Nodes[treeid3].SelectedImageIndex = 0;
                        treeView1.Nodes[treeid1].Nodes[treeid2].SelectedImageIndex = 0;
                    }
                });
            }
            else ui(delegate
            {
                // The unreachable branch changes only the row image and the tree icons. The event
                // dictionaries keep their last states, so earlier states are still stored for the
                // address when the unit answers again.
                DataGridViewRowCollection rows = dataGridView3.Rows;
                foreach (DataGridViewRow dr in dataGridView3.Rows)
                {
                    if (deviceipaddress == dr.Cells[2].Value.ToString())
                    {
                        dr.Cells[0].Value = WindowsFormsApplication2.Properties.Resources.unreachable;
                    }
                }
                // Index 1 is the icon this method uses for a unit that did not answer. The unit's
                // two nodes take it unconditionally.
                treeView1.Nodes[0].Nodes[treeid3].ImageIndex = 1;
                treeView1.Nodes[treeid1].Nodes[treeid2].ImageIndex = 1;
                treeView1.Nodes[0].Nodes[treeid3].SelectedImageIndex = 1;
                treeView1.Nodes[treeid1].Nodes[treeid2].SelectedImageIndex = 1;

                if (!(treeView1.Nodes[0].ImageIndex == 3) & !(treeView1.Nodes[0].ImageIndex == 2) & !(treeView1.Nodes[0].SelectedImageIndex == 3) & !(treeView1.Nodes[0].SelectedImageIndex == 2))
                {
                    // The root and group show index 1 only when no warning or alarm icon is on the
                    // root, so an unreachable unit never hides another unit's alarm.
                    treeView1.Nodes[0].ImageIndex = 1;
                    treeView1.Nodes[treeid1].ImageIndex = 1;
                    treeView1.Nodes[0].SelectedImageIndex = 1;
                    treeView1.Nodes[treeid1].SelectedImageIndex = 1;
                }
            });
        }
    }
}
