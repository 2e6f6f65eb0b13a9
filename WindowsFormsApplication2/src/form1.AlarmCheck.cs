/*
 * Polls one unit named by the argument string, reading mail settings from a local Jet database and
 * then the unit's limits and readings through pduadd. Each reading is compared with its limits,
 * and the result is kept per unit in the event dictionaries, which the rest of the form shares,
 * keyed by the unit id. Later checks overwrite the same entries, so their order decides the stored
 * state. Gauges and dataGridView1 change only for the unit on screen. Tree images and the unit's
 * dataGridView3 row change for every unit, and a final pass turns the stored states into one
 * overall status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using SnmpSharpNet;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Management;
using MySql.Data.MySqlClient;

namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {
        /// <summary>
        /// Polls one unit, updates its stored states and updates the display. The argument is a
        /// comma string "devid,a,b,c". The values a and b locate the unit's node as
        /// treeView1.Nodes[a].Nodes[b], and c locates its second node under treeView1.Nodes[0].
        /// Each of those nodes must already have one child per branch. Every state dictionary
        /// indexed below must already contain devid, because the indexer throws on a missing key.
        /// </summary>
        private void sendemail(Object o)
        {
            // Runs are serialised so that polls of different units do not interleave their writes
            // to the shared state dictionaries and controls.
            lock (_sendemailLock)
            try
            {
                // Set inside the lock, and the finally block that clears it also runs inside the
                // lock, because the try is the lock's body. A second caller waiting on the lock
                // therefore sets the flag only after the first run has cleared it.
                _runmailThread = true;
                // The property is static, so turning it off stops the debugger check on
                // cross-thread control access for every control in the process, not just this
                // form. The checks below still send their control updates through Invoke.
                Control.CheckForIllegalCrossThreadCalls = false;
                // The mail fields start empty and are overwritten only by a qualifying row from
                // the settings table, so any read failure below leaves them as empty strings
                // rather than null.
                string email = "", emailp = "", smtpsender = "", emailsender = "", emailto1 = "", emailto2 = "", emailto3 = "", devid;
                // o must not be null, since ToString is called on it. Split always yields at least
                // one element, so devid is set even when the text holds no comma. The tree updates
                // later index fields 1 to 3, so they need all four fields.
                string deviceinfo = o.ToString();
                string[] deviceinfos = deviceinfo.Split(',');
                // devid is the key into every event dictionary and is compared as exact text with
                // deviceid and with column 2 of dataGridView3, so "07" and "7" are different
                // units.
                devid = deviceinfos[0];
                try
                {
                    // A failure to open is caught by the bare catch after the inner block, so
                    // polling continues without mail settings. Close is then skipped, since the
                    // connection never opened.
                    OleDbConnection oleDbConnection = new OleDbConnection();
                    oleDbConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                    oleDbConnection.Open();
                    try
                    {
                        OleDbCommand oleDbCommand = new OleDbCommand();
                        oleDbCommand.CommandType = CommandType.Text;
                        oleDbCommand.Connection = oleDbConnection;
                        // The reader is indexed by position below, so the column order in this
                        // SELECT fixes which value lands in which variable: 0 server, 1 userid, 2
                        // psw, 3 sender, and 4 to 6 the three recipients.
                        oleDbCommand.CommandText = "SELECT server,userid,psw,sender,email1,email2,email3 FROM stmp";
                        OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                        // dt gets one column per field name, in reader order. No rows are added to
                        // it, because the loop below reads straight from the reader.
                        DataTable dt = new DataTable();
                        int fields = oleDbDataReader.FieldCount;
                        for (int i = 0; i < fields; i++)
                        {
                            string col = oleDbDataReader.GetName(i);
                            dt.Columns.Add(col);
                        }
                        // The last row with both a server and a sender wins. If the file or table
                        // cannot be read, the mail fields stay empty strings.
                        while (oleDbDataReader.Read())
                        {
                            // A DBNull column converts to an empty string through ToString, so a
                            // row with a null server or sender is skipped like one with empty
                            // text. With three rows whose server and sender are set, blank and
                            // set, the third row's values are kept.
                            if (oleDbDataReader[0].ToString() != "" && oleDbDataReader[3].ToString() != "")
                            {
                                smtpsender = oleDbDataReader[0].ToString();
                                // Columns 1 and 2 go to email and emailp without any check, so
                                // they may be empty even when the row qualifies.
                                email = oleDbDataReader[1].ToString();
                                emailp = oleDbDataReader[2].ToString();
                                emailsender = oleDbDataReader[3].ToString();
                                emailto1 = oleDbDataReader[4].ToString();
                                emailto2 = oleDbDataReader[5].ToString();
                                emailto3 = oleDbDataReader[6].ToString();
                            }

                        }
                    }
                    catch (Exception)
                    {

                    }
                    // Reached whether or not the query succeeded, because the inner catch swallows
                    // errors from the command and the reader.
                    oleDbConnection.Close();
                }
                catch
                {
                }

                // This first read also serves as a reachability test. On "iperror" the run skips
                // every limit check and goes to the unreachable branch at the end. Every later
                // value from pduadd is compared with "N/A" and "iperror" before it is parsed.
                string activepdu = pduadd(".1.3.6.1.2.1.1.5.0", devid);
                // Only the exact text "iperror" leads to the unreachable branch. An "N/A" reply
                // here still runs every check, and each check then skips whatever values failed to
                // read.
                if (activepdu != "iperror")
                {
                    // All limits and the type are read here on this worker thread. The UI-thread
                    // blocks below only compare and paint, so no device read runs while the UI
                    // thread is held.
                    string temp1Low = pduadd(".1.3.6.1.4.1.17420.1.4.42.0", devid);
                    string temp1High = pduadd(".1.3.6.1.4.1.17420.1.4.43.0", devid);
                    string humidity1Low = pduadd(".1.3.6.1.4.1.17420.1.4.44.0", devid);
                    string humidity1High = pduadd(".1.3.6.1.4.1.17420.1.4.45.0", devid);
                    string temp2Low = pduadd(".1.3.6.1.4.1.17420.1.4.46.0", devid);
                    string temp2High = pduadd(".1.3.6.1.4.1.17420.1.4.47.0", devid);
                    string humidity2Low = pduadd(".1.3.6.1.4.1.17420.1.4.48.0", devid);
                    string humidity2High = pduadd(".1.3.6.1.4.1.17420.1.4.49.0", devid);
                    // The limits for branch 1 are kept apart because the fallbacks further down
                    // also use them as the trunk limits for the summed branch current. The branch
                    // loop reads branch 1's limits again for its own check.
                    string outlet1WarningLimit = pduadd(".1.3.6.1.4.1.17420.1.2.9.1.15.0", devid);
                    string outlet1AlarmLimit = pduadd(".1.3.6.1.4.1.17420.1.2.9.1.16.0", devid);
                    // Compared as exact text with "3", so a reply such as " 3" or "N/A" takes the
                    // default layout.
                    string typ = pduadd(".1.3.6.1.4.1.17420.1.2.1.0", devid);
                    // Slot layout as used below. Pairs 0/1, 2/3 and 4/5 hold the warning and
                    // overload limits for the phase readings in slots 8, 9 and 10. Slots 6/7 and
                    // 11/12 hold the temperature and humidity readings for sensor pairs 2 and 1.
                    string[] statusReadings = new string[13];
                    // Unit type "3" takes slots 6, 7, 11 and 12 from different objects than other
                    // types.
                    if (typ == "3")
                    {
                        // Slots 0 to 5 and 8 to 10 are read from the same objects in both layouts.
                        // Only the sensor slots differ between the two branches.
                        statusReadings[0] = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.7.0", devid);
                        statusReadings[1] = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.7.0", devid);
                        statusReadings[2] = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.8.0", devid);
                        statusReadings[3] = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.8.0", devid);
                        statusReadings[4] = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.9.0", devid);
                        statusReadings[5] = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.9.0", devid);
                        statusReadings[6] = pduadd(".1.3.6.1.4.1.17420.1.2.7.3.0", devid);
                        statusReadings[7] = pduadd(".1.3.6.1.4.1.17420.1.2.8.3.0", devid);
                        // Slots 8, 9 and 10 are the three phase readings, compared later against
                        // the phaseLimits pairs 0/1, 2/3 and 4/5.
                        statusReadings[8] = pduadd(".1.3.6.1.4.1.17420.1.3.7.0", devid);
                        statusReadings[9] = pduadd(".1.3.6.1.4.1.17420.1.3.17.0", devid);
                        statusReadings[10] = pduadd(".1.3.6.1.4.1.17420.1.3.27.0", devid);
                        statusReadings[11] = pduadd(".1.3.6.1.4.1.17420.1.2.7.2.0", devid);
                        statusReadings[12] = pduadd(".1.3.6.1.4.1.17420.1.2.7.3.0", devid);
                    }
                    else
                    {
                        statusReadings[0] = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.7.0", devid);
                        statusReadings[1] = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.7.0", devid);
                        statusReadings[2] = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.8.0", devid);
                        statusReadings[3] = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.8.0", devid);
                        statusReadings[4] = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.9.0", devid);
                        statusReadings[5] = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.9.0", devid);
                        // For types other than "3", slots 6, 7, 11 and 12 come from these objects
                        // and are not read again further down.
                        statusReadings[6] = pduadd(".1.3.6.1.4.1.17420.1.2.7.1.0", devid);
                        statusReadings[7] = pduadd(".1.3.6.1.4.1.17420.1.2.8.1.0", devid);
                        statusReadings[8] = pduadd(".1.3.6.1.4.1.17420.1.3.7.0", devid);
                        statusReadings[9] = pduadd(".1.3.6.1.4.1.17420.1.3.17.0", devid);
                        statusReadings[10] = pduadd(".1.3.6.1.4.1.17420.1.3.27.0", devid);
                        statusReadings[11] = pduadd(".1.3.6.1.4.1.17420.1.2.7.0", devid);
                        statusReadings[12] = pduadd(".1.3.6.1.4.1.17420.1.2.8.0", devid);
                    }
                    // Read for every type and checked in the second climate block against the
                    // pair-2 limits.
                    string sensor2Temp = pduadd(".1.3.6.1.4.1.17420.1.2.7.1", devid);
                    string sensor2Humidity = pduadd(".1.3.6.1.4.1.17420.1.2.8.1", devid);
                    // For type "3", slots 11 and 12 are assigned again here. These later values
                    // are the ones checked below.
                    if (typ == "3")
                    {
                        statusReadings[11] = pduadd(".1.3.6.1.4.1.17420.1.2.7.2.0", devid);
                        statusReadings[12] = pduadd(".1.3.6.1.4.1.17420.1.2.8.2.0", devid);
                    }

                    // The checks that update the gauges, the grid and the tree run on the UI thread,
                    // which owns those controls; the SNMP reads stay on this thread.
                    // Sensor pair 1 is checked only when both readings and all four limits were
                    // read. A humidity reading of "0" counts as no sensor fitted and skips the
                    // whole pair.
                    Invoke((MethodInvoker)delegate
                    {
                        // Slot 11 is not compared with "0", so a temperature of 0 is still
                        // checked. Any reply that is neither a number nor a sentinel makes a parse
                        // below throw. Invoke rethrows that exception on this thread, this method
                        // does not catch it, and the finally block still runs.
                        if (statusReadings[11].ToString() != "N/A" && statusReadings[11].ToString() != "iperror" && statusReadings[12].ToString() != "0" && statusReadings[12].ToString() != "N/A" && statusReadings[12].ToString() != "iperror" && temp1Low != "iperror" && temp1Low != "N/A" && temp1High != "iperror" && temp1High != "N/A" && humidity1Low != "iperror" && humidity1Low != "N/A" && humidity1High != "N/A" && humidity1High != "iperror")//temp1
                        {
                            // Readings are parsed as float but limits as int, so a limit must be a
                            // whole number or int.Parse throws.
                            if (float.Parse(statusReadings[11].ToString()) < int.Parse(temp1Low) || float.Parse(statusReadings[11].ToString()) > int.Parse(temp1High))
                            {
                                // The low and high tests are separate ifs, not else-if. If the
                                // limits are the wrong way round, say low 30 and high 20, a
                                // reading of 25 is both below low and above high, so the state
                                // passes through "lower" and ends as "upper".
                                if (float.Parse(statusReadings[11].ToString()) < int.Parse(temp1Low))
                                {
                                    // The stored state, gauge and colour change only on a transition.
                                    // A reading that moves within the same state leaves the gauge
                                    // height as it was.
                                    if (eventtemp[devid] != "lower")
                                    {
                                        // Gauges belong to the unit currently on screen (deviceid).
                                        // Other units only have their stored state updated.
                                        if (devid == deviceid)
                                        {
                                            // The bar height counts down from 90 as the reading
                                            // approaches the upper limit, using integer division. For
                                            // example, a reading of 30 against a limit of 60 gives 90
                                            // - 2700/60 = 45.
                                            temp1.Height = 90 - ((90 * (int)float.Parse(statusReadings[11].ToString())) / int.Parse(temp1High));
                                            // Both out-of-range sides use yellow, so the colour
                                            // alone does not tell low from high. Only the stored
                                            // state does.
                                            temp1pic.BackColor = Color.Yellow;
                                        }
                                        // Remove then Add replaces the stored state, whereas Add alone
                                        // would throw on the existing key.
                                        eventtemp.Remove(devid);
                                        eventtemp.Add(devid, "lower");
                                    }
                                }
                                if (float.Parse(statusReadings[11].ToString()) > int.Parse(temp1High))
                                {
                                    if (eventtemp[devid] != "upper")
                                    {
                                        if (devid == deviceid)
                                        {
                                            // The gauge always scales by the high limit, even on
                                            // the low side. The float is cut to an int first, so
                                            // 59.9 counts as 59. A reading of 70 against a high
                                            // limit of 60 gives 90 - 6300/60 = 90 - 105 = -15.
                                            temp1.Height = 90 - ((90 * (int)float.Parse(statusReadings[11].ToString())) / int.Parse(temp1High));
                                            temp1pic.BackColor = Color.Yellow;
                                        }
                                        eventtemp.Remove(devid);
                                        eventtemp.Add(devid, "upper");
                                    }
                                }
                            }
                            else
                            {
                                // This branch covers readings between the limits inclusive, so a
                                // reading exactly equal to temp1Low or temp1High counts as normal.
                                if (eventtemp[devid] != "normal")
                                {
                                    if (devid == deviceid)
                                    {
                                        // A high limit of 0 makes this integer division throw
                                        // DivideByZeroException, which Invoke carries back to this
                                        // thread. This happens only for the unit on screen and
                                        // only on a transition.
                                        temp1.Height = 90 - ((90 * (int)float.Parse(statusReadings[11].ToString())) / int.Parse(temp1High));
                                        temp1pic.BackColor = Color.Green;
                                    }
                                    eventtemp.Remove(devid);
                                    eventtemp.Add(devid, "normal");
                                }

                            }
                            // Humidity follows the same scheme with its own entry in
                            // eventhumidity, so the temperature and humidity of pair 1 change
                            // state independently of each other.
                            if (float.Parse(statusReadings[12].ToString()) < int.Parse(humidity1Low) || float.Parse(statusReadings[12].ToString()) > int.Parse(humidity1High))
                            {

                                if (float.Parse(statusReadings[12].ToString()) < int.Parse(humidity1Low))
                                {
                                    if (eventhumidity[devid] != "lower")
                                    {
                                        if (devid == deviceid)
                                        {
                                            // Humidity1 is scaled by humidity1High. A reading of
                                            // 45 against 90 gives 90 - 4050/90 = 45.
                                            Humidity1.Height = 90 - ((90 * (int)float.Parse(statusReadings[12].ToString())) / int.Parse(humidity1High));
                                            humiditi1pic.BackColor = Color.Yellow;
                                        }
                                        eventhumidity.Remove(devid);
                                        eventhumidity.Add(devid, "lower");
                                    }
                                }
                                if (float.Parse(statusReadings[12].ToString()) > int.Parse(humidity1High))
                                {
                                    if (eventhumidity[devid] != "upper")
                                    {
                                        if (devid == deviceid)
                                        {
                                            Humidity1.Height = 90 - ((90 * (int)float.Parse(statusReadings[12].ToString())) / int.Parse(humidity1High));
                                            humiditi1pic.BackColor = Color.Yellow;
                                        }
                                        eventhumidity.Remove(devid);
                                        eventhumidity.Add(devid, "upper");
                                    }
                                }
                            }
                            else
                            {
                                if (eventhumidity[devid] != "normal")
                                {
                                    if (devid == deviceid)
                                    {
                                        Humidity1.Height = 90 - ((90 * (int)float.Parse(statusReadings[12].ToString())) / int.Parse(humidity1High));
                                        humiditi1pic.BackColor = Color.Green;
                                    }
                                    eventhumidity.Remove(devid);
                                    eventhumidity.Add(devid, "normal");
                                }
                            }
                        }
                    });
                    // Sensor pair 2 from the main readings, checked against the pair-2 limits. A
                    // humidity reading of "0" skips it.
                    Invoke((MethodInvoker)delegate
                    {
                        // Unlike pair 1, every reading and limit here is checked against both
                        // sentinels. A sensor2Humidity of "0" skips both the temperature and the
                        // humidity check for this pair.
                        if (sensor2Humidity != "N/A" && sensor2Humidity != "0" && sensor2Humidity != "iperror" && sensor2Temp != "N/A" && sensor2Temp != "iperror" && temp2Low != "N/A" && temp2Low != "iperror" && temp2High != "N/A" && temp2High != "iperror" && humidity2Low != "N/A" && humidity2Low != "iperror" && humidity2High != "N/A" && humidity2High != "iperror")
                        {
                            // The same pattern as pair 1: separate low and high ifs inside an
                            // out-of-range test, and an inclusive normal band.
                            if (float.Parse(sensor2Temp) < int.Parse(temp2Low) || float.Parse(sensor2Temp) > int.Parse(temp2High))
                            {
                                if (float.Parse(sensor2Temp) < int.Parse(temp2Low))
                                {

                                    if (eventtemp2[devid] != "lower")
                                    {
                                        if (devid == deviceid)
                                        {
                                            // temp2 is scaled by temp2High. A reading of 20
                                            // against 40 gives 90 - 1800/40 = 90 - 45 = 45.
                                            temp2.Height = 90 - ((90 * (int)float.Parse(sensor2Temp)) / int.Parse(temp2High));
                                            temp2pic.BackColor = Color.Yellow;
                                        }
                                        eventtemp2.Remove(devid);
                                        eventtemp2.Add(devid, "lower");
                                    }
                                }
                                if (float.Parse(sensor2Temp) > int.Parse(temp2High))
                                {
                                    if (eventtemp2[devid] != "upper")
                                    {
                                        if (devid == deviceid)
                                        {
                                            temp2.Height = 90 - ((90 * (int)float.Parse(sensor2Temp)) / int.Parse(temp2High));
                                            temp2pic.BackColor = Color.Yellow;
                                        }
                                        eventtemp2.Remove(devid);  
                                        eventtemp2.Add(devid, "upper");    
                                    }
                                }
                            }
                            else
                            {
                                if (eventtemp2[devid] != "normal")
                                {
                                    if (devid == deviceid)
                                    {
                                        temp2.Height = 90 - ((90 * (int)float.Parse(sensor2Temp)) / int.Parse(temp2High));
                                        temp2pic.BackColor = Color.Green;
                                    }
                                    eventtemp2.Remove(devid);
                                    eventtemp2.Add(devid, "normal"); 
                                }
                             }
                            // Pair-2 humidity goes into eventhumidity2, the same entry the slot 7
                            // block writes next.
                            if (float.Parse(sensor2Humidity) < int.Parse(humidity2Low) || float.Parse(sensor2Humidity) > int.Parse(humidity2High))
                            {
                                if (float.Parse(sensor2Humidity) < int.Parse(humidity2Low))
                                {
                                    if (eventhumidity2[devid] != "lower")
                                    {
                                        if (devid == deviceid)
                                        {
                                            Humidity2.Height = 90 - ((90 * (int)float.Parse(sensor2Humidity)) / int.Parse(humidity2High));
                                            humiditi2pic.BackColor = Color.Yellow;
                                        }
                                        eventhumidity2.Remove(devid);
                                        eventhumidity2.Add(devid, "lower");
                                    }
                                }
                                if (float.Parse(sensor2Humidity) > int.Parse(humidity2High))
                                {
                                    if (eventhumidity2[devid] != "upper")
                                    {
                                        if (devid == deviceid)
                                        {
                                            Humidity2.Height = 90 - ((90 * (int)float.Parse(sensor2Humidity)) / int.Parse(humidity2High));
                                            humiditi2pic.BackColor = Color.Yellow;
                                        }
                                        eventhumidity2.Remove(devid);
                                        eventhumidity2.Add(devid, "upper");
                                    }
                                }
                            }
                            else
                            {
                                if (eventhumidity2[devid] != "normal")
                                {
                                    if (devid == deviceid)
                                    {
                                        Humidity2.Height = 90 - ((90 * (int)float.Parse(sensor2Humidity)) / int.Parse(humidity2High));
                                        humiditi2pic.BackColor = Color.Green;
                                    }
                                    eventhumidity2.Remove(devid);
                                    eventhumidity2.Add(devid, "normal");
                                }
                            }
                        }
                    });
                    // The same pair-2 limits are applied to slots 6 and 7. This block runs after
                    // the one above and writes the same eventtemp2 and eventhumidity2 entries, so
                    // when both pass, these readings decide the stored state.
                    Invoke((MethodInvoker)delegate
                    {
                        // When slot 7 is "0" this block is skipped, and whatever the previous
                        // block stored stands. When slot 6 is "N/A" but sensor2Temp was valid, the
                        // result from sensor2Temp stands.
                        if (statusReadings[6].ToString() != "N/A" && statusReadings[6].ToString() != "iperror" && statusReadings[7].ToString() != "0" && statusReadings[7].ToString() != "N/A" && statusReadings[7].ToString() != "iperror" && temp2Low != "N/A" && temp2Low != "iperror" && temp2High != "N/A" && temp2High != "iperror" && humidity2Low != "N/A" && humidity2Low != "iperror" && humidity2High != "N/A" && humidity2High != "iperror")
                        {
                            if (float.Parse(statusReadings[6].ToString()) < int.Parse(temp2Low) || float.Parse(statusReadings[6].ToString()) > int.Parse(temp2High))
                            {
                                if (float.Parse(statusReadings[6].ToString()) < int.Parse(temp2Low))
                                {
                                    // The previous block may have just set eventtemp2, so a
                                    // transition here is judged against that new value. If both
                                    // readings are out of range on the same side, this block
                                    // changes nothing, and the gauge keeps the height drawn from
                                    // sensor2Temp.
                                    if (eventtemp2[devid] != "lower")
                                    {
                                        if (devid == deviceid)
                                        {
                                            temp2.Height = 90 - ((90 * (int)float.Parse(statusReadings[6].ToString())) / int.Parse(temp2High));
                                            temp2pic.BackColor = Color.Yellow;
                                        }
                                        eventtemp2.Remove(devid);
                                        eventtemp2.Add(devid, "lower");
                                    }
                                }
                                if (float.Parse(statusReadings[6].ToString()) > int.Parse(temp2High))
                                {
                                    if (eventtemp2[devid] != "upper")
                                    {
                                        if (devid == deviceid)
                                        {
                                            temp2.Height = 90 - ((90 * (int)float.Parse(statusReadings[6].ToString())) / int.Parse(temp2High));
                                            temp2pic.BackColor = Color.Yellow;
                                        }
                                        eventtemp2.Remove(devid);
                                        eventtemp2.Add(devid, "upper");
                                    }
                                }
                            }
                            else
                            {
                                if (eventtemp2[devid] != "normal")
                                {
                                    if (devid == deviceid)
                                    {
                                        temp2.Height = 90 - ((90 * (int)float.Parse(statusReadings[6].ToString())) / int.Parse(temp2High));
                                        temp2pic.BackColor = Color.Green;
                                    }
                                    eventtemp2.Remove(devid);
                                    eventtemp2.Add(devid, "normal");
                                }
                            }
                            if (float.Parse(statusReadings[7].ToString()) < int.Parse(humidity2Low) || float.Parse(statusReadings[7].ToString()) > int.Parse(humidity2High))
                            {
                                if (float.Parse(statusReadings[7].ToString()) < int.Parse(humidity2Low))
                                {
                                    if (eventhumidity2[devid] != "lower")
                                    {
                                        if (devid == deviceid)
                                        {
                                            Humidity2.Height = 90 - ((90 * (int)float.Parse(statusReadings[7].ToString())) / int.Parse(humidity2High));
                                            humiditi2pic.BackColor = Color.Yellow;
                                        }
                                        eventhumidity2.Remove(devid);
                                        eventhumidity2.Add(devid, "lower");
                                    }
                                }
                                if (float.Parse(statusReadings[7].ToString()) > int.Parse(humidity2High))
                                {
                                    if (eventhumidity2[devid] != "upper")
                                    {
                                        if (devid == deviceid)
                                        {
                                            Humidity2.Height = 90 - ((90 * (int)float.Parse(statusReadings[7].ToString())) / int.Parse(humidity2High));
                                            humiditi2pic.BackColor = Color.Yellow;
                                        }
                                        eventhumidity2.Remove(devid);
                                        eventhumidity2.Add(devid, "upper");
                                    }
                                }
                            }
                            else
                            {
                                if (eventhumidity2[devid] != "normal")
                                {
                                    if (devid == deviceid)
                                    {
                                        Humidity2.Height = 90 - ((90 * (int)float.Parse(statusReadings[7].ToString())) / int.Parse(humidity2High));
                                        humiditi2pic.BackColor = Color.Green;
                                    }
                                    eventhumidity2.Remove(devid);
                                    eventhumidity2.Add(devid, "normal");
                                }
                            }
                        }
                    });

                    // The first comma-separated field of this reply is the branch count.
                    string outletCountText = pduadd(".1.3.6.1.4.1.17420.1.2.5.0", devid);
                    // The total and the counters are declared outside the branch check so that the
                    // trunk fallbacks below can read outletCurrentTotal even when the branch count
                    // was not read. In that case the total stays 0.
                    float outletCurrentTotal = 0;
                    int criticaldevice = 0;
                    int overloaddevice = 0;
                    int warningdevice = 0;
                    int normaldevice = 0;
                    if (outletCountText != "N/A" && outletCountText != "iperror")
                    {
                        // The branch currents come back as one comma list in branch order.
                        string[] outletCountFields = outletCountText.Split(',');
                        // A reply of "8" or "8,..." gives 8 branches. A non-numeric first field
                        // makes int.Parse throw here, outside any Invoke, and this method does not
                        // catch that exception.
                        int outletCount = int.Parse(outletCountFields[0]);
                        // Entries that are never filled (read as "N/A" or "iperror", or missing from a
                        // list shorter than outletCount) stay 0 and therefore classify as normal below.
                        int[] rawOutletCurrents = new int[outletCount];
                        // This reply is split without a sentinel check. An "N/A" or "iperror"
                        // reply becomes a one-element list holding that text, which the loop below
                        // skips.
                        string[] outletCurrents = pduadd(".1.3.6.1.4.1.17420.1.2.6.0", devid).Split(',');

                        // Starting at 5 only shifts the index, so i - 5 walks entries 0 to outletCount-1.
                        // Currents are in tenths: readings 123 and 45 add 16.8 to outletCurrentTotal.
                        // Negative values are kept in rawOutletCurrents but not added to the total.
                        for (int i = 5; i <= (outletCount + 4); i++)
                        {
                            // The length test comes first, and && stops before the index is used,
                            // so a list shorter than outletCount is never read past its end.
                            if (i - 5 < outletCurrents.Length && outletCurrents[i - 5].ToString() != "N/A" && outletCurrents[i - 5].ToString() != "iperror")
                            {
                                // The same text is parsed both as int and as float. A value with a
                                // decimal point, such as "12.5", makes int.Parse throw before the
                                // float parse runs, so branch currents must come back as whole
                                // numbers.
                                rawOutletCurrents[i - 5] = int.Parse(outletCurrents[i - 5].ToString());
                                float outletCurrent = float.Parse(outletCurrents[i - 5].ToString());
                                if (outletCurrent > 0)
                                {
                                    outletCurrentTotal += outletCurrent / 10;
                                }
                            }
                        }
                        // The delegates below increment these counters on the UI thread. Each
                        // Invoke returns only after its delegate has run, so the totals read after
                        // the loop include every branch.
                        criticaldevice = 0;
                        overloaddevice = 0;
                        warningdevice = 0;
                        normaldevice = 0;
                        for (int i = 0; i < outletCount; i++)
                        {
                            // Each branch has its own limit objects, addressed by branch number i
                            // + 1.
                            string outletWarningLimit = pduadd(".1.3.6.1.4.1.17420.1.2.9." + (i + 1) + ".15.0", devid);
                            string outletAlarmLimit = pduadd(".1.3.6.1.4.1.17420.1.2.9." + (i + 1) + ".16.0", devid);
                            // Invoke waits for the delegate to finish, so the captured loop
                            // variable i still holds this iteration's value when the delegate
                            // reads it.
                            Invoke((MethodInvoker)delegate
                            {
                                // A branch whose limits failed to read is skipped entirely. It is
                                // neither counted nor repainted, which also keeps normaldevice
                                // below outletCount.
                                if (rawOutletCurrents[i].ToString() != "N/A" && rawOutletCurrents[i].ToString() != "iperror" && outletWarningLimit != "N/A" && outletAlarmLimit != "N/A" && outletWarningLimit != "iperror" && outletAlarmLimit != "iperror")
                                {
                                    // Branches are classified in this order: a negative current is
                                    // critical, above the high limit is overload, above the low limit
                                    // is warning, and anything else is normal. Child i of each of the
                                    // unit's two tree nodes and row i of dataGridView1 stand for
                                    // branch i.
                                    if (rawOutletCurrents[i] < 0)
                                    {
                                        criticaldevice += 1;
                                        // Tree image indices used throughout: 0 normal, 1 unreachable,
                                        // 2 warning, 3 overload or critical.
                                        treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].Nodes[i].ImageIndex = 3;
                                        treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].Nodes[i].SelectedImageIndex = 3;
                                        // The branch's child under the group node and its child
                                        // under Nodes[0] are painted together with the same index.
                                        treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].Nodes[i].ImageIndex = 3;
                                        treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].Nodes[i].SelectedImageIndex = 3;
                                        if (devid == deviceid)
                                        {
                                            // Grid rows are touched only for the unit on screen,
                                            // and row i must then exist. A critical branch also
                                            // sets column 3 to "N/A", which the other states leave
                                            // as it was.
                                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                                            dataGridView1.Rows[i].Cells[2].Value = "Critical";
                                            dataGridView1.Rows[i].Cells[3].Value = "N/A";
                                        }

                                    }
                                    else if (rawOutletCurrents[i] > int.Parse(outletAlarmLimit))
                                    {
                                        // The raw reading is compared with the branch limits
                                        // without scaling. A raw current of 180 counts as overload
                                        // against an alarm limit of 160, and as warning against a
                                        // warning limit of 150 with an alarm limit of 200.
                                        overloaddevice += 1;
                                        treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].Nodes[i].ImageIndex = 3;
                                        treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].Nodes[i].SelectedImageIndex = 3;
                                        treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].Nodes[i].ImageIndex = 3;
                                        treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].Nodes[i].SelectedImageIndex = 3;
                                        if (devid == deviceid)
                                        {
                                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                                            dataGridView1.Rows[i].Cells[2].Value = "Overload";
                                        }
                                    }
                                    else if (rawOutletCurrents[i] > int.Parse(outletWarningLimit))
                                    {
                                        warningdevice += 1;
                                        treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].Nodes[i].ImageIndex = 2;
                                        treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].Nodes[i].SelectedImageIndex = 2;
                                        treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].Nodes[i].ImageIndex = 2;
                                        treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].Nodes[i].SelectedImageIndex = 2;
                                        if (devid == deviceid)
                                        {
                                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Orange;
                                            // Warning rows turn orange and show "Warning" in
                                            // column 2. Column 3 keeps whatever an earlier
                                            // critical run wrote there.
                                            dataGridView1.Rows[i].Cells[2].Value = "Warning";
                                        }
                                    }
                                    else if (rawOutletCurrents[i] <= int.Parse(outletWarningLimit))
                                    {
                                        // A normal branch is repainted, and counted in normaldevice,
                                        // only while the unit's stored branch state is not yet
                                        // "normal".
                                        if (eventpercurrent[devid] != "normal")
                                        {
                                            // normaldevice counts only the branches repainted
                                            // here. When the stored state is "normal", none are
                                            // counted, so the test normaldevice == outletCount
                                            // fails for any outletCount above 0 and the state
                                            // simply stays "normal".
                                            normaldevice += 1;
                                            treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].Nodes[i].ImageIndex = 0;
                                            treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].Nodes[i].SelectedImageIndex = 0;
                                            treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].Nodes[i].ImageIndex = 0;
                                            treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].Nodes[i].SelectedImageIndex = 0;
                                            if (devid == deviceid)
                                            {
                                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                                                // The white background and "Normal" text come back
                                                // only together with the tree images. A normal
                                                // branch on a unit whose stored state is already
                                                // "normal" keeps whatever colour its row had.
                                                dataGridView1.Rows[i].Cells[2].Value = "Normal";
                                            }
                                        }


                                    }
                                }
                            });
                        }
                        // The worst branch wins: critical, then overload, then warning. "normal"
                        // is stored only when every branch was counted normal; otherwise the
                        // previous state stays.
                        if (criticaldevice != 0)
                        {
                            if (eventpercurrent[devid] != "critical")
                            {
                                eventpercurrent.Remove(devid);
                                eventpercurrent.Add(devid, "critical");
                            }
                        }
                        else if (overloaddevice != 0)
                        {
                            if (eventpercurrent[devid] != "overload")
                            {
                                eventpercurrent.Remove(devid);
                                eventpercurrent.Add(devid, "overload");
                            }
                        }
                        else if (warningdevice != 0)
                        {
                            if (eventpercurrent[devid] != "warning")
                            {
                                eventpercurrent.Remove(devid);
                                eventpercurrent.Add(devid, "warning");
                            }
                        }
                        else if (normaldevice == outletCount)
                        {
                            // With outletCount 0 the loop never runs, normaldevice equals 0, and
                            // the unit is stored as normal. With 8 branches, seven counted normal
                            // and one whose limits failed to read, 7 != 8 and the state is kept.
                            if (eventpercurrent[devid] != "normal")
                            {
                                eventpercurrent.Remove(devid);
                                eventpercurrent.Add(devid, "normal");
                            }
                        }
                    }
                    // The limit slots 0 to 5 are scaled down by ten with integer division, so "165"
                    // becomes "16"; 6 and 7 are sensor readings. Slots that were not read stay "N/A".
                    string[] phaseLimits = new string[8];
                    for (int i = 0; i <= 5; i++)
                    {
                        phaseLimits[i] = "N/A";
                        if (statusReadings[i].ToString() != "N/A" && statusReadings[i].ToString() != "iperror")
                        {
                            // Integer division truncates, and a slot holding a decimal value makes
                            // int.Parse throw. A slot of 9 becomes 0 and so a threshold of 0,
                            // which any positive reading exceeds.
                            phaseLimits[i] = (int.Parse(statusReadings[i].ToString()) / 10).ToString();
                        }
                    }
                    // Phase 1 uses its own limits when they were read. Otherwise it uses the
                    // separate total-current limits, and failing those, the trunk limits against
                    // the summed branch current.
                    if (statusReadings[8].ToString() != "N/A" && statusReadings[8].ToString() != "iperror")
                    {
                        // Phase 1 needs both its warning slot 0 and its overload slot 1. When
                        // either is missing, it falls back to the unit-wide limits read next.
                        if (phaseLimits[0] != "N/A" && phaseLimits[0] != "iperror" && phaseLimits[1] != "N/A")
                        {
                            // Limits are scaled back up by 100 after the cut by ten. A limit slot
                            // of 165 gives 16 and a threshold of 1600, so its last digit is
                            // dropped.
                            Invoke((MethodInvoker)delegate
                            {
                                // Overload is tested before warning, so a reading above both
                                // thresholds stores "overload". A warning slot of 120 and an
                                // overload slot of 200 give thresholds of 1200 and 2000, and a
                                // reading of 1500 gives warning.
                                if (float.Parse(statusReadings[8].ToString()) > ((int.Parse(phaseLimits[1]) * 100)))
                                {
                                    if (eventcurrent[devid] != "overload")
                                    {
                                        if (devid == deviceid)
                                        {
                                            // For example, a reading of 800 against an overload slot
                                            // of 16 gives 85 - (68000/16)/100 = 85 - 42 = 43.
                                            TotalCurrent1image.Height = 85 - ((85 * int.Parse(statusReadings[8].ToString())) / int.Parse(phaseLimits[1]) / 100);
                                            pictureBox10.BackColor = Color.Red;
                                        }
                                        eventcurrent.Remove(devid);
                                        eventcurrent.Add(devid, "overload");
                                    }

                                }
                                else if (float.Parse(statusReadings[8].ToString()) > (int.Parse(phaseLimits[0]) * 100))
                                {
                                    // Warning uses phaseLimits[0]. The tests are strict, so a
                                    // reading equal to the threshold, such as 1200 against 1200,
                                    // is normal.
                                    if (eventcurrent[devid] != "warning")
                                    {
                                        if (devid == deviceid)
                                        {
                                            // The warning and normal states draw the gauge on the
                                            // same overload-based scale, so its height never
                                            // depends on the warning limit.
                                            TotalCurrent1image.Height = 85 - ((85 * int.Parse(statusReadings[8].ToString())) / int.Parse(phaseLimits[1]) / 100);
                                            pictureBox10.BackColor = Color.Yellow;
                                        }
                                        eventcurrent.Remove(devid);
                                        eventcurrent.Add(devid, "warning");
                                    }

                                }
                                else
                                {
                                    if (eventcurrent[devid] != "normal")
                                    {
                                        if (devid == deviceid)
                                        {
                                            TotalCurrent1image.Height = 85 - ((85 * int.Parse(statusReadings[8].ToString())) / int.Parse(phaseLimits[1]) / 100);
                                            pictureBox10.BackColor = Color.Green;
                                        }
                                        eventcurrent.Remove(devid);
                                        eventcurrent.Add(devid, "normal");


                                    }
                                }
                            });
                        }
                        else
                        {
                            // These two reads happen only when phase 1's own limits are missing,
                            // and they run on this thread before the Invoke.
                            string deviceWarningLimit = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.10.0", devid);
                            string deviceAlarmLimit = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.10.0", devid);
                            Invoke((MethodInvoker)delegate
                            {
                                // When these limits are also missing, the trunk limits of branch 1
                                // are tried. When those fail as well, phase 1 leaves eventcurrent
                                // unchanged.
                                if (deviceAlarmLimit != "N/A" && deviceAlarmLimit != "iperror" && deviceWarningLimit != "N/A" && deviceWarningLimit != "iperror")
                                {
                                    // These limits are in whole units and the reading is in tenths, so
                                    // a limit of 16 trips above 160.
                                    if (int.Parse(statusReadings[8].ToString()) > int.Parse(deviceAlarmLimit) * 10)
                                    {
                                        if (eventcurrent[devid] != "overload")
                                        {
                                            if (devid == deviceid)
                                            {
                                                // A reading of 80 against an alarm limit of 16 gives
                                                // 85 - (6800/16)/10 = 85 - 425/10 = 85 - 42 = 43.
                                                TotalCurrent1image.Height = 85 - ((85 * int.Parse(statusReadings[8].ToString())) / int.Parse(deviceAlarmLimit) / 10);
                                                pictureBox10.BackColor = Color.Red;
                                            }
                                            eventcurrent.Remove(devid);
                                            eventcurrent.Add(devid, "overload");
                                        }
                                    }
                                    else if (int.Parse(statusReadings[8].ToString()) > int.Parse(deviceWarningLimit) * 10)
                                    {
                                        // Slot 8 is parsed with int.Parse on this path, unlike the
                                        // float parse in the phase-limit path, so a decimal
                                        // reading here throws.
                                        if (eventcurrent[devid] != "warning")
                                        {
                                            if (devid == deviceid)
                                            {
                                                TotalCurrent1image.Height = 85 - ((85 * int.Parse(statusReadings[8].ToString())) / int.Parse(deviceAlarmLimit) / 10);
                                                pictureBox10.BackColor = Color.Yellow;
                                            }
                                            eventcurrent.Remove(devid);
                                            eventcurrent.Add(devid, "warning");
                                        }
                                    }
                                    else
                                    {
                                        if (eventcurrent[devid] != "normal")
                                        {
                                            if (devid == deviceid)
                                            {
                                                TotalCurrent1image.Height = 85 - ((85 * int.Parse(statusReadings[8].ToString())) / int.Parse(deviceAlarmLimit) / 10);
                                                pictureBox10.BackColor = Color.Green;
                                            }
                                            eventcurrent.Remove(devid);
                                            eventcurrent.Add(devid, "normal");
                                        }
                                    }
                                }
                                else if (outlet1WarningLimit != "N/A" && outlet1WarningLimit != "iperror" && outlet1AlarmLimit != "N/A" && outlet1AlarmLimit != "iperror")
                                {
                                    // The summed branch current is scaled back by ten before the
                                    // comparison. A total of 16.8 becomes 168 and is compared directly
                                    // with the trunk limits.
                                    if (outletCurrentTotal * 10 > int.Parse(outlet1AlarmLimit))
                                    {
                                        if (eventcurrent[devid] != "overload")
                                        {
                                            if (devid == deviceid)
                                            {
                                                // Math.Round with no mode rounds a midpoint to the
                                                // even neighbour before the cast. A total of 16.8
                                                // gives 168, and against an alarm limit of 200 the
                                                // height is 85 - 14280/200 = 85 - 71 = 14.
                                                TotalCurrent1image.Height = 85 - ((85 * (int)Math.Round(outletCurrentTotal * 10)) / int.Parse(outlet1AlarmLimit));
                                                pictureBox10.BackColor = Color.Red;
                                            }
                                            eventcurrent.Remove(devid);
                                            eventcurrent.Add(devid, "overload");
                                        }
                                    }
                                    else if (outletCurrentTotal * 10 > int.Parse(outlet1WarningLimit))
                                    {
                                        if (eventcurrent[devid] != "warning")
                                        {
                                            if (devid == deviceid)
                                            {
                                                TotalCurrent1image.Height = 85 - ((85 * (int)Math.Round(outletCurrentTotal * 10)) / int.Parse(outlet1AlarmLimit));
                                                pictureBox10.BackColor = Color.Yellow;
                                            }
                                            eventcurrent.Remove(devid);
                                            eventcurrent.Add(devid, "warning");
                                        }
                                    }
                                    else
                                    {
                                        if (eventcurrent[devid] != "normal")
                                        {
                                            if (devid == deviceid)
                                            {
                                                TotalCurrent1image.Height = 85 - ((85 * (int)Math.Round(outletCurrentTotal * 10)) / int.Parse(outlet1AlarmLimit));
                                                pictureBox10.BackColor = Color.Green;
                                            }
                                            eventcurrent.Remove(devid);
                                            eventcurrent.Add(devid, "normal");
                                        }
                                    }
                                }
                            });
                        }
                    }
                    else if (outlet1WarningLimit != "N/A" && outlet1WarningLimit != "iperror" && outlet1AlarmLimit != "N/A" && outlet1AlarmLimit != "iperror")
                    {
                        // When the phase 1 reading is missing, the unit's current state comes from
                        // the summed branch current against the trunk limits.
                        Invoke((MethodInvoker)delegate
                        {
                            // The comparison is done in float, so fractions survive. A total of
                            // 16.85 gives 168.5, which exceeds a limit of 168.
                            if (outletCurrentTotal * 10 > int.Parse(outlet1AlarmLimit))
                            {
                                if (eventcurrent[devid] != "overload")
                                {
                                    if (devid == deviceid)
                                    {
                                        TotalCurrent1image.Height = 85 - ((85 * (int)Math.Round(outletCurrentTotal * 10)) / int.Parse(outlet1AlarmLimit));
                                        pictureBox10.BackColor = Color.Red;
                                    }
                                    eventcurrent.Remove(devid);
                                    eventcurrent.Add(devid, "overload");
                                }
                            }
                            else if (outletCurrentTotal * 10 > int.Parse(outlet1WarningLimit))
                            {
                                if (eventcurrent[devid] != "warning")
                                {
                                    if (devid == deviceid)
                                    {
                                        TotalCurrent1image.Height = 85 - ((85 * (int)Math.Round(outletCurrentTotal * 10)) / int.Parse(outlet1AlarmLimit));
                                        pictureBox10.BackColor = Color.Yellow;
                                    }
                                    eventcurrent.Remove(devid);
                                    eventcurrent.Add(devid, "warning");
                                }
                            }
                            else
                            {
                                if (eventcurrent[devid] != "normal")
                                {
                                    if (devid == deviceid)
                                    {
                                        TotalCurrent1image.Height = 85 - ((85 * (int)Math.Round(outletCurrentTotal * 10)) / int.Parse(outlet1AlarmLimit));
                                        pictureBox10.BackColor = Color.Green;
                                    }
                                    eventcurrent.Remove(devid);
                                    eventcurrent.Add(devid, "normal");
                                }
                            }
                        });
                    }

                    // Phases 2 and 3 write the same eventcurrent entry as phase 1, in that order.
                    // The last phase with a valid reading and limits therefore decides the stored
                    // state, and a normal later phase replaces an earlier overload.
                    Invoke((MethodInvoker)delegate
                    {
                        // Phase 2 uses slot 9 with limit slots 2 and 3 and paints
                        // TotalCurrent2image and pictureBox11. Unlike phase 1, it has no fallback
                        // when its limits are missing.
                        if (statusReadings[9].ToString() != "N/A" && statusReadings[9].ToString() != "iperror" && phaseLimits[2] != "N/A" && phaseLimits[3] != "N/A")
                        {
                            // If phase 1 stored "overload" and phase 2 is also over its limit, the
                            // transition test fails, and the phase 2 gauge is not redrawn on this
                            // run.
                            if (float.Parse(statusReadings[9].ToString()) > ((int.Parse(phaseLimits[3]) * 100)))
                            {
                                if (eventcurrent[devid] != "overload")
                                {
                                    if (devid == deviceid)
                                    {
                                        TotalCurrent2image.Height = 85 - ((85 * int.Parse(statusReadings[9].ToString())) / int.Parse(phaseLimits[3]) / 100);
                                        pictureBox11.BackColor = Color.Red;
                                    }
                                    eventcurrent.Remove(devid);
                                    eventcurrent.Add(devid, "overload");
                                }
                            }
                            else if (float.Parse(statusReadings[9].ToString()) > (int.Parse(phaseLimits[2]) * 100))
                            {
                                if (eventcurrent[devid] != "warning")
                                {
                                    if (devid == deviceid)
                                    {
                                        TotalCurrent2image.Height = 85 - ((85 * int.Parse(statusReadings[9].ToString())) / int.Parse(phaseLimits[3]) / 100);
                                        pictureBox11.BackColor = Color.Yellow;
                                    }
                                    eventcurrent.Remove(devid);
                                    eventcurrent.Add(devid, "warning");
                                }
                            }
                            else
                            {
                                if (eventcurrent[devid] != "normal")
                                {
                                    if (devid == deviceid)
                                    {
                                        TotalCurrent2image.Height = 85 - ((85 * int.Parse(statusReadings[9].ToString())) / int.Parse(phaseLimits[3]) / 100);
                                        pictureBox11.BackColor = Color.Green;
                                    }
                                    eventcurrent.Remove(devid);
                                    eventcurrent.Add(devid, "normal");
                                }
                            }
                        }
                    });
                    Invoke((MethodInvoker)delegate
                    {
                        // Phase 3 mirrors phase 2 with slot 10, limit slots 4 and 5,
                        // TotalCurrent3image and pictureBox12.
                        if (statusReadings[10].ToString() != "N/A" && statusReadings[10].ToString() != "iperror" && phaseLimits[4] != "N/A" && phaseLimits[5] != "N/A")
                        {
                            if (float.Parse(statusReadings[10].ToString()) > ((int.Parse(phaseLimits[5]) * 100)))
                            {
                                if (eventcurrent[devid] != "overload")
                                {
                                    if (devid == deviceid)
                                    {
                                        // A reading of 1000 against an overload slot of 20 gives
                                        // 85 - (85000/20)/100 = 85 - 4250/100 = 85 - 42 = 43.
                                        TotalCurrent3image.Height = 85 - ((85 * int.Parse(statusReadings[10].ToString())) / int.Parse(phaseLimits[5]) / 100);
                                        pictureBox12.BackColor = Color.Red;
                                    }
                                    eventcurrent.Remove(devid);
                                    eventcurrent.Add(devid, "overload");
                                }
                            }
                            else if (float.Parse(statusReadings[10].ToString()) > (int.Parse(phaseLimits[4]) * 100))
                            {
                                if (eventcurrent[devid] != "warning")
                                {
                                    if (devid == deviceid)
                                    {
                                        TotalCurrent3image.Height = 85 - ((85 * int.Parse(statusReadings[10].ToString())) / int.Parse(phaseLimits[5]) / 100);
                                        pictureBox12.BackColor = Color.Yellow;
                                    }
                                    eventcurrent.Remove(devid);
                                    eventcurrent.Add(devid, "warning");
                                }
                            }
                            else
                            {
                                if (eventcurrent[devid] != "normal")
                                {
                                    if (devid == deviceid)
                                    {
                                        TotalCurrent3image.Height = 85 - ((85 * int.Parse(statusReadings[10].ToString())) / int.Parse(phaseLimits[5]) / 100);
                                        pictureBox12.BackColor = Color.Green;
                                    }
                                    eventcurrent.Remove(devid);
                                    eventcurrent.Add(devid, "normal");
                                }
                            }
                        }
                    });
                    // Counters for the rack-sensor pass. The delegates below add to them, and they
                    // are read after the loop.
                    int branchcounterror = 0;
                    int branchcountwarning = 0;
                    int normalbranchcount = 0;
                    // Rack sensors are handled only if the count object answers. The loop then
                    // always checks 12 slots. Slot i maps to tree child i-1 and grid row i-1, with
                    // its status in column 8.
                    string sensorfetch = pduadd(".1.3.6.1.4.1.17420.2.2.9.1", devid);// check count of rack sensor
			        if(sensorfetch != "N/A" && sensorfetch != "iperror")
                    {
                        branchcounterror = 0;
                        branchcountwarning = 0;
                        branchcountwarning = 0;
                        for (int i = 1; i <= 12; i++)
                        {
                            // Three reads per slot make 36 reads in a full pass, all on this
                            // thread, each done before that slot's Invoke. The slot number is
                            // appended to each object path as it stands.
                            string lineCurrent = pduadd(".1.3.6.1.4.1.17420.2.3." + i + ".2", devid);
                            string lineWarningLimit = pduadd(".1.3.6.1.4.1.17420.2.2.10." + i, devid);
                            string lineAlarmLimit = pduadd(".1.3.6.1.4.1.17420.2.2.11." + i, devid);
                            // As in the branch loop, the synchronous Invoke lets the delegate read
                            // this iteration's i.
                            Invoke((MethodInvoker)delegate
                            {
                                if (lineCurrent != "N/A" && lineCurrent != "iperror" && lineWarningLimit != "N/A" && lineAlarmLimit != "N/A" && lineWarningLimit != "iperror" && lineAlarmLimit != "iperror")
                                {
                                    // Readings are in tenths and limits in whole units, so 175 is 17.5
                                    // and exceeds a limit of 17.
                                    if ((float.Parse(lineCurrent) / 10) > int.Parse(lineAlarmLimit))
                                    {
                                        // Tree child i-1 and grid row i-1 must exist for every
                                        // slot that passes the check. Column 8 holds the slot
                                        // status apart from the branch status in column 2, but
                                        // both share the row background, so this later pass
                                        // overwrites the colour the branch pass set.
                                        branchcounterror += 1;
                                        treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].Nodes[i-1].ImageIndex = 3;
                                        treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].Nodes[i-1].SelectedImageIndex = 3;
                                        treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].Nodes[i-1].ImageIndex = 3;
                                        treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].Nodes[i-1].SelectedImageIndex = 3;
                                        if (devid == deviceid)
                                        {
                                            dataGridView1.Rows[i-1].DefaultCellStyle.BackColor = Color.Red;
                                            dataGridView1.Rows[i-1].Cells[8].Value = "Overload";
                                        }
                                    }
                                    else if ((float.Parse(lineCurrent) / 10) > int.Parse(lineWarningLimit))
                                    {
                                        branchcountwarning += 1;
                                        treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].Nodes[i - 1].ImageIndex = 2;
                                        treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].Nodes[i - 1].SelectedImageIndex = 2;
                                        treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].Nodes[i - 1].ImageIndex = 2;
                                        treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].Nodes[i - 1].SelectedImageIndex = 2;
                                        if (devid == deviceid)
                                        {
                                            dataGridView1.Rows[i - 1].DefaultCellStyle.BackColor = Color.Orange;
                                            dataGridView1.Rows[i - 1].Cells[8].Value = "Warning";
                                        }
                                    }
                                    else if (eventpercurrent[devid] != "normal")
                                    {
                                        // As with branches, a normal slot is repainted and counted
                                        // only while the stored branch state is not "normal".
                                        normalbranchcount += 1;
                                        treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].Nodes[i - 1].ImageIndex = 0;
                                        treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].Nodes[i - 1].SelectedImageIndex = 0;
                                        treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].Nodes[i - 1].ImageIndex = 0;
                                        treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].Nodes[i - 1].SelectedImageIndex = 0;
                                        if (devid == deviceid)
                                        {
                                            dataGridView1.Rows[i - 1].DefaultCellStyle.BackColor = Color.White;
                                            dataGridView1.Rows[i - 1].Cells[8].Value = "Normal";
                                        }
                                    }

                                }
                            });
                        }
                        // The same worst-wins rule as for branches applies here, without a
                        // critical level. "normal" needs all 12 slots counted normal. This runs
                        // after the branch pass, so whenever one of its cases applies, it replaces
                        // the branch result in eventpercurrent.
                        if (branchcounterror != 0)
                        {
                            // This test compares only against "overload", so a slot overload also
                            // replaces a "critical" that the branch pass stored.
                            if (eventpercurrent[devid] != "overload")
                            {
                                eventpercurrent.Remove(devid);
                                eventpercurrent.Add(devid, "overload");
                            }
                        }
                        else if (branchcountwarning != 0)
                        {
                            if (eventpercurrent[devid] != "warning")
                            {
                                eventpercurrent.Remove(devid);
                                eventpercurrent.Add(devid, "warning");
                            }
                        }
                        else if (normalbranchcount == 12)
                        {
                            if (eventpercurrent[devid] != "normal")
                            {
                                eventpercurrent.Remove(devid);
                                eventpercurrent.Add(devid, "normal");
                            }
                        }
                    }
                    //===========================================get event for treeview==================

                    Invoke((MethodInvoker)delegate
                    {
                        // Both eventcurrent and eventpercurrent are read with the indexer, so both
                        // must hold devid. A critical in either one ranks above everything else.
                        if (eventcurrent[devid] == "critical" || eventpercurrent[devid] == "critical")
                        {
                            // Overall status for the unit, in order: critical, then overload, then
                            // warning from any current or climate entry, then normal. The unit's row
                            // in dataGridView3 is matched by the id in column 2. The status text in
                            // column 3 keeps its leading space.
                            foreach (DataGridViewRow item in this.dataGridView3.Rows)
                            {
                                // Every row's column 2 must hold a value, because ToString is
                                // called on it. The match is exact text against devid, and every
                                // matching row is updated.
                                if (devid == item.Cells[2].Value.ToString())
                                {
                                    item.Cells[3].Value = " Critical";
                                    // Column 0 shows an image from the project resources. Critical
                                    // and overload use the same resource and differ only in the
                                    // text in column 3.
                                    item.Cells[0].Value = Properties.Resources.verload;
                                    item.DefaultCellStyle.BackColor = Color.Red;
                                }
                            }
                            // Critical and overload paint the root, the group and both unit nodes with
                            // image 3, regardless of what other units set.
                            treeView1.Nodes[0].ImageIndex = 3;
                            // The fields of deviceinfos are parsed again at each node access. An
                            // index that is out of range throws inside the delegate, and Invoke
                            // carries the exception to this thread.
                            treeView1.Nodes[int.Parse(deviceinfos[1])].ImageIndex = 3;
                            treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].ImageIndex = 3;
                            treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].ImageIndex = 3;
                            treeView1.Nodes[0].SelectedImageIndex = 3;
                            treeView1.Nodes[int.Parse(deviceinfos[1])].SelectedImageIndex = 3;
                            treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].SelectedImageIndex = 3;
                            treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].SelectedImageIndex = 3;
                        }
                        else
                        {
                            // Overload here may come from either the phase checks or the branch
                            // and slot passes, and it paints the same nodes as critical.
                            if (eventcurrent[devid] == "overload" || eventpercurrent[devid] == "overload")
                            {
                                foreach (DataGridViewRow item in this.dataGridView3.Rows)
                                {
                                    if (devid == item.Cells[2].Value.ToString())
                                    {

                                        item.Cells[3].Value = " Overload";
                                        item.Cells[0].Value = Properties.Resources.verload;
                                        item.DefaultCellStyle.BackColor = Color.Red;
                                    }
                                }
                                treeView1.Nodes[0].ImageIndex = 3;
                                treeView1.Nodes[int.Parse(deviceinfos[1])].ImageIndex = 3;
                                treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].ImageIndex = 3;
                                treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].ImageIndex = 3;
                                treeView1.Nodes[0].SelectedImageIndex = 3;
                                treeView1.Nodes[int.Parse(deviceinfos[1])].SelectedImageIndex = 3;
                                treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].SelectedImageIndex = 3;
                                treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].SelectedImageIndex = 3;
                            }
                            else if (eventpercurrent[devid] == "warning" || eventcurrent[devid] == "warning" || eventtemp[devid] == "upper" || eventtemp2[devid] == "upper" || eventtemp[devid] == "lower" || eventtemp2[devid] == "lower" || eventhumidity[devid] == "upper" || eventhumidity2[devid] == "upper" || eventhumidity[devid] == "lower" || eventhumidity2[devid] == "lower")
                            {
                                // A single out-of-range climate entry, or a warning from either
                                // current check, is enough. Climate states never rank above
                                // warning.
                                foreach (DataGridViewRow item in this.dataGridView3.Rows)
                                {
                                    if (devid == item.Cells[2].Value.ToString())
                                    {

                                        item.Cells[3].Value = " Warning";
                                        item.Cells[0].Value = Properties.Resources.warning;
                                        item.DefaultCellStyle.BackColor = Color.Orange;
                                    }
                                }
                                // The unit's own nodes show the warning. The root and group take it
                                // only when the root does not already show 3, so one unit's warning
                                // never downgrades another unit's overload on the root.
                                treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].ImageIndex = 2;
                                treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].ImageIndex = 2;
                                treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].SelectedImageIndex = 2;
                                treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].SelectedImageIndex = 2;
                                // The root is tested on both image indices. If either one shows 3
                                // from an earlier overload, the root and group stay as they are.
                                if (!(treeView1.Nodes[0].ImageIndex == 3) && !(treeView1.Nodes[0].SelectedImageIndex == 3))
                                {
                                    treeView1.Nodes[0].ImageIndex = 2;
                                    treeView1.Nodes[int.Parse(deviceinfos[1])].ImageIndex = 2;
                                    treeView1.Nodes[0].SelectedImageIndex = 2;
                                    treeView1.Nodes[int.Parse(deviceinfos[1])].SelectedImageIndex = 2;
                                }

                            }
                            else if (eventpercurrent[devid] == "normal" || eventcurrent[devid] == "normal" || eventtemp[devid] == "normal" || eventtemp2[devid] == "normal" || eventhumidity[devid] == "normal" || eventhumidity2[devid] == "normal")
                            {
                                // Reached when no entry shows critical, overload, warning, upper
                                // or lower, and at least one entry shows normal. If no entry holds
                                // any of the tested values, no branch runs, and the row and tree
                                // keep their previous look.
                                foreach (DataGridViewRow item in this.dataGridView3.Rows)
                                {
                                    if (devid == item.Cells[2].Value.ToString())
                                    {

                                        // The normal text, white background and normal image
                                        // replace whatever the row showed, including the
                                        // unreachable image left in column 0 by an earlier failed
                                        // poll.
                                        item.Cells[3].Value = " Normal";
                                        item.Cells[0].Value = Properties.Resources.normal;
                                        item.DefaultCellStyle.BackColor = Color.White;
                                    }
                                }
                                // Only the unit's own nodes are repainted here, whatever the root shows;
                                // the root and group follow every unit's state in timer2_Tick.
                                {
                                    // Keeps the index taken from the argument within the children of
                                    // Nodes[0].
                                    if (treeView1.Nodes[0].Nodes.Count > int.Parse(deviceinfos[3]))
                                    {
                                        if (eventpercurrent[devid] == "warning" || eventcurrent[devid] == "warning" || eventtemp[devid] == "upper" || eventtemp2[devid] == "upper" || eventtemp[devid] == "lower" || eventtemp2[devid] == "lower" || eventhumidity[devid] == "upper" || eventhumidity2[devid] == "upper" || eventhumidity[devid] == "lower" || eventhumidity2[devid] == "lower")
                                        {
                                            treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].ImageIndex = 2;
                                            treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].ImageIndex = 2;
                                            treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].SelectedImageIndex = 2;
                                            treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].SelectedImageIndex = 2;
                                        }
                                        else
                                        {
                                            treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].ImageIndex = 0;
                                            treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].ImageIndex = 0;
                                            treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].SelectedImageIndex = 0;
                                            treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].SelectedImageIndex = 0;
                                        }
                                    }
                                }

                            }
                        }
                    });
                }
                else
                {
                    // Errors while marking the unit unreachable are swallowed, so this path ends
                    // without throwing.
                    try
                    {
                        // Because failures are swallowed here, including an
                        // InvalidOperationException after the window has closed, the outer
                        // handler's IsHandleCreated test never applies on this path.
                        Invoke((MethodInvoker)delegate
                        {
                            foreach (DataGridViewRow item in this.dataGridView3.Rows)
                            {
                                if (devid == item.Cells[2].Value.ToString())
                                {

                                    // Only column 0's image changes for an unreachable unit. The
                                    // status text in column 3 and the row colour keep their last
                                    // values.
                                    item.Cells[0].Value = Properties.Resources.unreachable;
                                }
                            }



                            // An unreachable unit gets image 1 on both of its nodes.
                            treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].ImageIndex = 1;
                            // The unit's nodes take image 1 whatever they showed before, so a
                            // warning or overload image on them is replaced.
                            treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].ImageIndex = 1;
                            treeView1.Nodes[0].Nodes[int.Parse(deviceinfos[3])].SelectedImageIndex = 1;
                            treeView1.Nodes[int.Parse(deviceinfos[1])].Nodes[int.Parse(deviceinfos[2])].SelectedImageIndex = 1;
                            // The root and group take image 1 only when the root is not already
                            // showing a warning or overload.
                            if (!(treeView1.Nodes[0].ImageIndex == 3) && !(treeView1.Nodes[0].ImageIndex == 2) && !(treeView1.Nodes[0].SelectedImageIndex == 3) && !(treeView1.Nodes[0].SelectedImageIndex == 2))
                            {
                                // The warning case tests only for 3, but this test also keeps a
                                // warning shown on the root, so an unreachable unit ranks below
                                // both.
                                treeView1.Nodes[0].ImageIndex = 1;
                                treeView1.Nodes[int.Parse(deviceinfos[1])].ImageIndex = 1;
                                treeView1.Nodes[0].SelectedImageIndex = 1;
                                treeView1.Nodes[int.Parse(deviceinfos[1])].SelectedImageIndex = 1;
                            }
                        });

                    }
                    catch (Exception)
                    {
                        
                    }
                    
                }
            }
            catch (InvalidOperationException)
            {
                // Invoke throws once the window has closed and its handle is gone: the run then
                // has nothing left to show.
                if (IsHandleCreated)
                {
                    // Rethrown with its original stack while the window still exists, so only
                    // failures after the handle is gone are absorbed. The finally block runs
                    // either way.
                    throw;
                }
            }
            finally
            {
                // Cleared however the run ends, so that timer2 starts the next status pass.
                _runmailThread = false;
            }
        }
    }
}
