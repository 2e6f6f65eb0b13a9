/*
 * Drives the admin window's device and group dialogs and form1's remove menu items on a live UI
 * thread, then checks userinfo and the tree. Each test starts from Env.NewDatabase, whose argument
 * becomes the device list of the logged-in admin row of group "group", and some tests add rows of
 * their own. Text and combo boxes are set through app.Do, while clicks are posted through
 * app.Post, after which the test thread waits for the message box or the close that the click
 * brings. Results are read back with SQL once the dialog has closed or the tree has been rebuilt.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WindowsFormsApplication2;
using Xunit;

namespace PDU.Tests
{
    /// <summary>
    /// The device and group dialogs of the admin window, each through its own handlers, and the
    /// remove-device and remove-group menu items. A device is an entry of userinfo.devicename.
    /// </summary>
    [Collection("PDU")]
    public class DeviceDialogTests
    {
        /// <summary>
        /// Prefix of the items that deviceeditpdu shows and sets; the suffixes .20.0, .15.0 and
        /// .16.0 belong to the name, warning and overload boxes, in that order, as the check after
        /// opening the dialog compares them.
        /// </summary>
        const string Item2 = ".1.3.6.1.4.1.17420.1.2.9.2";

        /// <summary>The device list of the logged-in row of a group.</summary>
        static string Devices(string group)
        {
            // Only the first row is read: if the group has no statu '1' row, Rows[0] throws and
            // the test fails there.
            return Env.Sql("select devicename from userinfo where statu='1' and groupname=?", group).Rows[0][0].ToString();
        }

        /// <summary>
        /// Adds a logged-in admin row for a new group; the values follow userinfo's column order,
        /// with groupname fourth and devicename fifth, which the add_group check reads back as id,
        /// userid, psw and devicename.
        /// </summary>
        static void AddGroup(string group, string devices)
        {
            Env.Sql("insert into userinfo values ('1','admin','',?,?,'1','')", group, devices);
        }

        static void Type(AppRun app, string field, string text)
        {
            app.Do(() => AppRun.Field<TextBox>(app.Main, field).Text = text);
        }

        static void Choose(AppRun app, string group)
        {
            app.Do(() => AppRun.Field<ComboBox>(app.Main, "groupcomboBox").SelectedItem = group);
        }

        static void Click(AppRun app, string button)
        {
            // Posted rather than run through Do, so the test goes on to wait for the message or
            // the close the handler brings.
            app.Post(() => AppRun.Field<Button>(app.Main, button).PerformClick());
        }

        static void WaitClosed(AppRun app)
        {
            // The limit and the text are handed to Env.WaitFor, which reports the text if the
            // dialog is still open when the limit runs out.
            Env.WaitFor(() => app.Main.IsDisposed, 30, "the dialog to close");
        }

        [Fact]
        public void add_device_adds_an_answering_pdu_to_the_chosen_group()
        {
            Env.NewDatabase(Env.Device1);
            // lab starts with no devices, so after the add its list must be exactly Device2, and
            // group must keep only Device1.
            AddGroup("lab", "");
            using (AppRun app = new AppRun(() => new deviceadddevice()))
            {
                Type(app, "iptextBox", Env.Device2);
                Choose(app, "lab");
                Click(app, "addbutton");
                WaitClosed(app);
            }
            Assert.Equal(Env.Device2, Devices("lab"));
            Assert.Equal(Env.Device1, Devices("group"));
        }

        [Fact]
        public void add_device_refuses_a_silent_address_a_unit_the_tree_would_skip_and_a_duplicate()
        {
            Env.NewDatabase(Env.Device1);
            // data keeps Device2's data file as found; the finally block writes it back even when
            // the wait for the message fails.
            string file = Path.Combine(Env.DeviceData, Env.Device2 + ".txt");
            string data = File.ReadAllText(file);
            using (AppRun app = new AppRun(() => new deviceadddevice()))
            {
                Type(app, "iptextBox", Env.NoDevice);
                Click(app, "addbutton");
                app.WaitForMessage("No device answers at " + Env.NoDevice);

                try
                {
                    // The line of one item in Device2's data file is prefixed with #, and the
                    // dialog must then refuse Device2 as unsupported.
                    File.WriteAllText(file, data.Replace("\n.1.3.6.1.4.1.17420.1.4.42.0 ", "\n#.1.3.6.1.4.1.17420.1.4.42.0 "));
                    Type(app, "iptextBox", Env.Device2);
                    Click(app, "addbutton");
                    app.WaitForMessage("Device " + Env.Device2 + " is not a supported PDU");
                }
                finally
                {
                    File.WriteAllText(file, data);
                }

                // Device1 is already in group, so this add is refused as a duplicate; the dialog
                // must stay open through all three refusals.
                Type(app, "iptextBox", Env.Device1);
                Click(app, "addbutton");
                app.WaitForMessage("Device " + Env.Device1 + " is already in group group");
                Assert.False(app.Main.IsDisposed);
            }
            // None of the refused adds may have changed group's list.
            Assert.Equal(Env.Device1, Devices("group"));
        }

        [Fact]
        public void add_group_adds_a_group_the_tree_shows_for_the_logged_in_admin()
        {
            Env.NewDatabase("");
            using (AppRun app = new AppRun(() => new deviceadddevicegroup()))
            {
                Type(app, "grouptextBox", "lab");
                Click(app, "addbutton");
                WaitClosed(app);
            }
            // The new row must be id 1, user admin, an empty password and an empty device list.
            Assert.Equal("1|admin||", Env.Sql("select id||'|'||userid||'|'||psw||'|'||devicename from userinfo where groupname='lab' and statu='1'").Rows[0][0]);
        }

        [Fact]
        public void add_group_refuses_an_empty_name_all_device_and_an_existing_group()
        {
            Env.NewDatabase("");
            using (AppRun app = new AppRun(() => new deviceadddevicegroup()))
            {
                // A single space must count as an empty name.
                Type(app, "grouptextBox", " ");
                Click(app, "addbutton");
                app.WaitForMessage("Please enter the group name");
                Type(app, "grouptextBox", "All Device");
                Click(app, "addbutton");
                app.WaitForMessage("All Device is not a group name that can be used");
                Type(app, "grouptextBox", "group");
                Click(app, "addbutton");
                app.WaitForMessage("Group group already exists");
            }
            // All three refusals leave the table at the two rows the fresh database starts with.
            Assert.Equal(2, Env.Sql("select * from userinfo").Rows.Count);
        }

        [Fact]
        public void edit_group_renames_every_row_of_the_group_but_not_to_another_groups_name()
        {
            Env.NewDatabase(Env.Device1);
            AddGroup("lab", "");
            // A second row of group that is not logged in, so the rename must reach every row of
            // the group and not just the admin's.
            Env.Sql("insert into userinfo values ('2','alice','','group',?,'0','')", Env.Device1);
            // TextBoxMsg carries the name of the group the dialog opens on, which must appear in
            // its text box.
            using (AppRun app = new AppRun(() => new deviceeditgroup { TextBoxMsg = "group" }))
            {
                Assert.Equal("group", app.Get(() => AppRun.Field<TextBox>(app.Main, "grouptextBox").Text));
                Type(app, "grouptextBox", "lab");
                Click(app, "savebutton");
                app.WaitForMessage("Group lab already exists");
                Type(app, "grouptextBox", "rack A");
                Click(app, "savebutton");
                WaitClosed(app);
            }
            // Both rows keep their device lists under the new name, ordered by userid.
            Assert.Equal(new[] { "admin|" + Env.Device1, "alice|" + Env.Device1 },
                Env.Sql("select userid||'|'||devicename from userinfo where groupname='rack A' order by userid").Rows.Cast<DataRow>().Select(r => r[0]));
            Assert.Empty(Env.Sql("select * from userinfo where groupname='group'").Rows.Cast<DataRow>());
        }

        [Fact]
        public void edit_device_labelled_by_its_name_changes_its_address_to_one_that_answers()
        {
            Env.NewDatabase(Env.Device1);
            // TextBoxMsg is "name,group": the device is found by its name PDU-A1 within group, and
            // its address must fill the box.
            using (AppRun app = new AppRun(() => new deviceeditdevice { TextBoxMsg = "PDU-A1,group" }))
            {
                Assert.Equal(Env.Device1, app.Get(() => AppRun.Field<TextBox>(app.Main, "iptextBox").Text));
                Type(app, "iptextBox", Env.NoDevice);
                Click(app, "savebutton");
                app.WaitForMessage("No device answers at " + Env.NoDevice);
                // The refused address must leave the list as it was before the save.
                Assert.Equal(Env.Device1, Devices("group"));
                Type(app, "iptextBox", Env.Device2);
                Click(app, "savebutton");
                WaitClosed(app);
            }
            Assert.Equal(Env.Device2, Devices("group"));
        }

        [Fact]
        public void edit_device_selected_under_all_device_moves_it_from_its_group_to_another()
        {
            // group lists Device1 then Device2, and lab already holds Device1.
            Env.NewDatabase(Env.Device1 + "," + Env.Device2);
            AddGroup("lab", Env.Device1);
            using (AppRun app = new AppRun(() => new deviceeditdevice { TextBoxMsg = "PDU-B2,All Device" }))
            {
                // Opened under All Device, the dialog must still find and show the group Device2
                // belongs to.
                Assert.Equal("group", app.Get(() => AppRun.Field<ComboBox>(app.Main, "groupcomboBox").Text));
                Choose(app, "lab");
                Click(app, "savebutton");
                WaitClosed(app);
            }
            Assert.Equal(Env.Device1, Devices("group"));
            // The move appends Device2 after lab's existing entry and takes it out of group's
            // list.
            Assert.Equal(Env.Device1 + "," + Env.Device2, Devices("lab"));
        }

        [Fact]
        public void edit_pdu_config_shows_the_items_name_and_limits_and_sets_them_on_the_device()
        {
            Env.NewDatabase(Env.Device1);
            // The device's current values, read before the dialog opens; the finally block writes
            // them back, so the device is left as found even when an assertion fails.
            string[] saved = { Env.Value(Env.Device1, Item2 + ".20.0"), Env.Value(Env.Device1, Item2 + ".15.0"), Env.Value(Env.Device1, Item2 + ".16.0") };
            try
            {
                // TextBoxMsg names the device; TextBoxMsg2 is "2", matching the Item2 prefix the
                // checks read.
                using (AppRun app = new AppRun(() => new deviceeditpdu { TextBoxMsg = "PDU-A1", TextBoxMsg2 = "2" }))
                {
                    Assert.Equal(saved, app.Get(() => new[] { "nametextBox", "warningtextBox", "overloadtextBox" }.Select(f => AppRun.Field<TextBox>(app.Main, f).Text).ToArray()));
                    Type(app, "nametextBox", "Rack switch");
                    Type(app, "warningtextBox", "75");
                    Type(app, "overloadtextBox", "95");
                    Click(app, "savebutton");
                    WaitClosed(app);
                    // The form is disposed by now, but its DialogResult can still be read: a
                    // successful save must end with OK and no message box.
                    Assert.Equal(DialogResult.OK, app.Main.DialogResult);
                    Assert.Empty(app.Messages);
                }
                Assert.Equal("Rack switch", Env.Value(Env.Device1, Item2 + ".20.0"));
                Assert.Equal("75", Env.Value(Env.Device1, Item2 + ".15.0"));
                Assert.Equal("95", Env.Value(Env.Device1, Item2 + ".16.0"));
            }
            finally
            {
                Env.SetValue(Env.Device1, Item2 + ".20.0", saved[0]);
                Env.SetValue(Env.Device1, Item2 + ".15.0", saved[1]);
                Env.SetValue(Env.Device1, Item2 + ".16.0", saved[2]);
            }
        }

        [Fact]
        public void scan_subnet_finds_the_pdus_of_a_range_and_adds_them_to_a_group()
        {
            Env.NewDatabase("");
            using (AppRun app = new AppRun(() => new scansubnet()))
            {
                // The range runs from Device1 to NoDevice, where nothing answers; the scan must
                // report exactly Device1 and Device2.
                Type(app, "fromtextBox", Env.Device1);
                Type(app, "totextBox", Env.NoDevice);
                Click(app, "scanbutton");
                // The status label only starts with Found once the scan is done, so the exact text
                // is checked after this wait.
                Env.WaitFor(() => app.Get(() => AppRun.Field<Label>(app.Main, "statuslabel").Text).StartsWith("Found"), 30, "the scan");
                Assert.Equal("Found 2 PDU(s)", app.Get(() => AppRun.Field<Label>(app.Main, "statuslabel").Text));
                Assert.Equal(new[] { Env.Device1 + " PDU-A1", Env.Device2 + " PDU-B2" },
                    app.Get(() => AppRun.Field<ListView>(app.Main, "devicelistView").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToArray()));
                Click(app, "addbutton");
                WaitClosed(app);
            }
            // With no group chosen, both found devices are added to group, Device1 first.
            Assert.Equal(Env.Device1 + "," + Env.Device2, Devices("group"));
        }

        /// <summary>form1 with its tree built; the node is selected and level set as a selection does.</summary>
        static form1 Select(AppRun app, Func<TreeView, TreeNode> node, string level)
        {
            // The selection runs on the UI thread through app.Do; level is a private field of
            // form1, so it is set by reflection. The tests pass "1" with a device node and "0"
            // with a group node.
            form1 window = (form1)app.Main;
            app.Do(() =>
            {
                TreeView tree = AppRun.Field<TreeView>(window, "treeView1");
                tree.SelectedNode = node(tree);
                typeof(form1).GetField("level", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window, level);
            });
            return window;
        }

        [Fact]
        public void remove_device_drops_the_selected_device_shown_by_its_name()
        {
            // group lists Device1 then Device2; the tree shows them under its second root node.
            Env.NewDatabase(Env.Device1 + "," + Env.Device2);
            // A user's row of the group, read after the admin's, that lists only the removed device.
            Env.Sql("insert into userinfo values ('2','alice','','group',?,'0','')", Env.Device1);
            // Answer Yes confirms the prompt the remove handler shows.
            using (AppRun app = new AppRun(() => new form1()) { Answer = DialogResult.Yes })
            {
                // Nodes[1] is group, and its first child is Device1, labelled by its name PDU-A1.
                form1 window = Select(app, tree => tree.Nodes[1].Nodes[0], "1");
                Assert.Equal("PDU-A1", app.Get(() => AppRun.Field<TreeView>(window, "treeView1").SelectedNode.Text));
                app.Post(() => Env.Call(window, "removeSelectDeviceToolStripMenuItem1_Click", null, EventArgs.Empty));
                // The handler is posted, so the test polls first the database and then the rebuilt
                // tree.
                Env.WaitFor(() => Devices("group") != Env.Device1 + "," + Env.Device2, 30, "the device to be removed");
                Env.WaitFor(() => app.Get(() => AppRun.Field<TreeView>(window, "treeView1").Nodes[1].Nodes.Count) == 1, 30, "the tree to be rebuilt");
                Assert.Equal("PDU-B2", app.Get(() => AppRun.Field<TreeView>(window, "treeView1").Nodes[1].Nodes[0].Text));
            }
            // Every row of group ends up with Device2 only, so alice's row, which never held
            // Device2, now lists it.
            Assert.Equal(new[] { Env.Device2, Env.Device2 }, Env.Sql("select devicename from userinfo where groupname='group'").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void remove_group_deletes_every_row_of_the_selected_group()
        {
            // lab has Device2 and group Device1, plus alice's row in group, so the removal must
            // delete more than the admin's row.
            Env.NewDatabase(Env.Device1);
            AddGroup("lab", Env.Device2);
            Env.Sql("insert into userinfo values ('2','alice','','group',?,'0','')", Env.Device1);
            using (AppRun app = new AppRun(() => new form1()) { Answer = DialogResult.Yes })
            {
                form1 window = Select(app, tree => tree.Nodes[1], "0");
                app.Post(() => Env.Call(window, "removeDeviceGroupToolStripMenuItem1_Click", null, EventArgs.Empty));
                Env.WaitFor(() => Env.Sql("select * from userinfo where groupname='group'").Rows.Count == 0, 30, "the group to be removed");
                // After the removal the tree has two root nodes, with lab second, and lab's list
                // stays untouched.
                Env.WaitFor(() => app.Get(() => AppRun.Field<TreeView>(window, "treeView1").Nodes.Count) == 2, 30, "the tree to be rebuilt");
                Assert.Equal("lab", app.Get(() => AppRun.Field<TreeView>(window, "treeView1").Nodes[1].Text));
            }
            Assert.Equal(Env.Device2, Devices("lab"));
        }
    }
}
