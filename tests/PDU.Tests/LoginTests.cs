/*
 * Drives the login window in-process through AppRun and reads the SQLite tables through Env.Sql,
 * to check what the first start seeds and which window each login opens. Every test starts from an
 * empty data directory, so each one runs the first-start path. LogIn fills the two text boxes
 * through app.Do and then sends the button click through app.Post. One test instead runs the built
 * executable under mono and operates it with xdotool over the X server.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApplication2;
using Xunit;

namespace PDU.Tests
{
    /// <summary>The app's start: the login window, the first-start database and the two main windows.</summary>
    [Collection("PDU")]
    public class LoginTests
    {
        public LoginTests()
        {
            // Emptying the data directory makes every test run the first-start path; sharing the
            // "PDU" collection keeps xUnit from running these tests in parallel over that
            // directory.
            foreach (string f in Directory.GetFiles(Env.DataDir)) File.Delete(f);
        }

        static void LogIn(AppRun app, string user, string password)
        {
            app.Do(() =>
            {
                AppRun.Field<TextBox>(app.Main, "textBox1").Text = user;
                AppRun.Field<TextBox>(app.Main, "textBox2").Text = password;
            });
            app.Post(() => AppRun.Field<Button>(app.Main, "button1").PerformClick());
        }

        [Fact]
        public void the_first_start_creates_the_database_with_its_tables_and_seed_rows()
        {
            using (new AppRun(() => new login()))
            {
                // The expected names are alphabetical to match "order by name".
                Assert.Equal(new[] { "communitytype", "databaseinfo", "events", "groupinfo", "pduinfo", "pduinfo2", "stmp", "userinfo" },
                    Env.Sql("select name from sqlite_master where type='table' order by name").Rows.Cast<DataRow>().Select(r => r[0]));
                // The admin is seeded twice: a user row with password 1234, and a row with an
                // empty password and group name "group". Both have statu 0 before any login.
                Assert.Equal(new[] { "admin|1234||0", "admin||group|0" }, Env.Sql("select userid||'|'||psw||'|'||groupname||'|'||statu from userinfo").Rows.Cast<DataRow>().Select(r => r[0]));
                // Seven empty text fields are followed by period 15, temperature "c", language
                // "en" and ssl "N".
                Assert.Equal("|||||||15|c|en|N", Env.Sql("select server||'|'||userid||'|'||psw||'|'||sender||'|'||email1||'|'||email2||'|'||email3||'|'||period||'|'||temperature||'|'||languages||'|'||ssl from stmp").Rows[0][0]);
                Assert.Equal("0", Env.Sql("select statu from databaseinfo").Rows[0][0]);
            }
            // A second start over the existing database must not seed again, so userinfo still has
            // exactly 2 rows.
            using (new AppRun(() => new login()))
            {
                Assert.Equal(2, Env.Sql("select * from userinfo").Rows.Count);
            }
        }

        [Fact]
        public void admin_with_its_password_opens_the_admin_window()
        {
            using (AppRun app = new AppRun(() => new login()))
            {
                LogIn(app, "admin", "1234");
                form1 window = app.WaitForForm<form1>();
                Assert.Equal("admin", app.Get(() => window.TextBoxMsg));
                // A successful admin login sets statu to 1 on both admin rows.
                Assert.Equal(new[] { "1", "1" }, Env.Sql("select statu from userinfo where userid='admin'").Rows.Cast<DataRow>().Select(r => r[0]));
            }
        }

        [Fact]
        public void a_user_with_its_password_opens_the_user_window_with_the_permission()
        {
            using (AppRun app = new AppRun(() => new login()))
            {
                // The test expects the user window's TextBoxMsg to show "1", the value in the last
                // column of this row.
                Env.Sql("insert into userinfo values ('2','alice','secret','','','0','1')");
                LogIn(app, "alice", "secret");
                Form3 window = app.WaitForForm<Form3>();
                Assert.Equal("1", app.Get(() => window.TextBoxMsg));
            }
        }

        [Fact]
        public void exit_in_the_admin_window_ends_the_program()
        {
            // The program itself, driven through the X server as a user drives it.
            using (Process app = Process.Start(new ProcessStartInfo("mono", Path.Combine(Env.Root, "WindowsFormsApplication2/bin/Debug/net48/WindowsFormsApplication2.exe")) { UseShellExecute = false }))
            {
                try
                {
                    // Restricts xdotool searches to visible windows of this process; the
                    // window-name regex is appended after it.
                    string search = "search --onlyvisible --pid " + app.Id + " --name ";
                    Env.WaitFor(() => Env.Run("xdotool", search + "^Login$", null) != "", 60, "the login window");
                    // %1 is the first window found; the one-second sleep lets the focus settle
                    // before typing.
                    Env.Run("xdotool", search + "^Login$ windowfocus --sync %1 sleep 1 type admin", null);
                    // Relies on Tab moving from the user box to the password box, and then to the
                    // login button, which space presses.
                    Env.Run("xdotool", "key Tab type 1234", null);
                    Env.Run("xdotool", "key Tab space", null);
                    Env.WaitFor(() => Env.Run("xdotool", search + "\"^PDU Monitor$\"", null) != "", 60, "the admin window");
                    Thread.Sleep(3000);
                    // Exit, the menu's last item.
                    for (int i = 0; i < 10 && !app.HasExited; i++)
                    {
                        // Clicks point 378,14 inside the admin window. The loop allows up to ten
                        // clicks with up to 3 s of waiting after each, about 30 s in all.
                        Env.Run("xdotool", search + "\"^PDU Monitor$\" mousemove --window %1 378 14 click 1", null);
                        app.WaitForExit(3000);
                    }
                    Assert.True(app.HasExited, "the program still runs");
                    Assert.Equal(0, app.ExitCode);
                }
                finally
                {
                    // Kills the program if it is still running, so it does not stay on the display
                    // after a failed test.
                    if (!app.HasExited) app.Kill();
                }
            }
        }

        [Fact]
        public void a_wrong_password_is_refused()
        {
            using (AppRun app = new AppRun(() => new login()))
            {
                LogIn(app, "admin", "4321");
                app.WaitForMessage("username or password error");
                // The admin's group row holds no password: an empty one opens nothing either.
                LogIn(app, "admin", "");
                // A second message shows that the empty password was refused too.
                Env.WaitFor(() => app.Messages.Length == 2, 30, "the second refusal");
                Assert.Empty(Application.OpenForms.OfType<form1>());
            }
        }
    }
}
