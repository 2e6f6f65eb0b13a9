/*
 * Drives the service's alarm pass against the first test device. Each test changes values that the
 * device answers with and runs passes through Pass. It then compares the events rows recorded for
 * that device and, in some tests, the mails sent since a snapshot taken with Env.Mail. The
 * constructor gives every test a new database holding only that device. It also points the stmp
 * row at a local mail server with three recipients, which the mail assertions check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using PDUService;
using Xunit;

namespace PDU.Tests
{
    /// <summary>
    /// The service's 30 s alarm pass (pdustar2 → sendemail): limit checks, state changes, the
    /// events rows and the alert mails.
    /// </summary>
    [Collection("PDU")]
    public class AlarmTests : DeviceAnswerTests
    {
        /// <summary>
        /// Prefix of every OID the tests set or drop on the device; the suffixes are used as they
        /// stand.
        /// </summary>
        const string E = ".1.3.6.1.4.1.17420";
        /// <summary>
        /// xUnit makes a new test class instance for each test, so each test drives its own
        /// service, whose pdustar2 Env.Call runs by name.
        /// </summary>
        readonly Service1 service = new Service1();

        public AlarmTests()
        {
            Env.NewDatabase(Env.Device1);
            Env.Sql("update stmp set server='127.0.0.1', userid='pdu@localhost', sender='PDU', email1='ops1@localhost', email2='ops2@localhost', email3='ops3@localhost'");
        }

        void Set(string oid, string value)
        {
            Set(Env.Device1, oid, value);
        }

        /// <summary>
        /// One alarm pass; returns the events it recorded, once the expected number is there (and a
        /// moment more for any beyond it).
        /// </summary>
        string[] Pass(int expected)
        {
            // Counting first lets the result hold only this pass's events. The 3 s sleep gives a
            // pass that should add nothing time to run, because WaitFor returns at once when
            // expected is 0. The last second lets any extra event arrive, so the assertion on the
            // exact array catches it.
            int before = Events().Length;
            Env.Call(service, "pdustar2", null, null);
            Thread.Sleep(3000);
            Env.WaitFor(() => Events().Length >= before + expected, 20, expected + " events");
            Thread.Sleep(1000);
            return Events().Skip(before).ToArray();
        }

        static string[] Events()
        {
            return Env.Sql("select event from events where ip=? order by rowid", Env.Device1).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        [Fact]
        public void a_temperature_over_its_limit_gives_one_event_and_mail_and_its_return_gives_another()
        {
            // A first pass on untouched values records nothing, so later events come only from the
            // values the test changes.
            Assert.Empty(Pass(0));
            ICollection<string> mail = Env.Mail();
            Set(E + ".1.2.7.2.0", "45");
            Set(E + ".1.2.7.0", "45");
            Assert.Equal(new[] { "Temperature is higher than the upper threshold" }, Pass(1));
            // With the values unchanged, another pass adds no event and no mail: an alert comes
            // once per change of state, not once per pass.
            Assert.Empty(Pass(0));
            string[] sent = Env.NewMail(mail, Env.Device1);
            Assert.Single(sent);
            Assert.Contains("Subject: [PDU Server] Temperature is higher than the upper threshold", sent[0]);
            Assert.Contains("X-RcptTo: ops1@localhost, ops2@localhost, ops3@localhost", sent[0]);
            Assert.Contains("PDU IP: " + Env.Device1, sent[0]);

            mail = Env.Mail();
            Set(E + ".1.2.7.2.0", "24");
            Set(E + ".1.2.7.0", "24");
            Assert.Equal(new[] { "Temperature is is back to normal" }, Pass(1));
            Assert.Single(Env.NewMail(mail, Env.Device1));
        }

        [Fact]
        public void a_reading_that_goes_from_below_to_above_its_limits_alerts_each_direction()
        {
            Set(E + ".1.2.8.0", "5");
            Assert.Equal(new[] { "Humidity is below the lower threshold" }, Pass(1));
            Set(E + ".1.2.8.0", "90");
            Assert.Equal(new[] { "Humidity is higher than the upper threshold" }, Pass(1));
        }

        [Fact]
        public void an_outlet_warns_overloads_goes_back_to_normal_and_overloads_again_with_a_mail_each()
        {
            // The value is a comma-separated list read back from the device. The fourth entry is
            // kept as the normal reading, and raising the third to 90 brings the warning.
            string[] currents = Env.Value(Env.Device1, E + ".1.2.6.0").Split(',');
            string normal = currents[3];
            currents[2] = "90";
            Set(E + ".1.2.6.0", string.Join(",", currents));
            Assert.Equal(new[] { "The current value is higher than the warning threshold" }, Pass(1));
            foreach (string[] step in new[] { new[] { "120", "The current value is higher than the overload threshold" }, new[] { normal, "The current is back to normal" }, new[] { "120", "The current value is higher than the overload threshold" } })
            {
                ICollection<string> mail = Env.Mail();
                // Each step puts the third entry back to normal and sets only the fourth, and each
                // step must bring exactly one event and one mail.
                currents[2] = normal;
                currents[3] = step[0];
                Set(E + ".1.2.6.0", string.Join(",", currents));
                Assert.Equal(new[] { step[1] }, Pass(1));
                Assert.Single(Env.NewMail(mail, Env.Device1));
            }
        }

        [Fact]
        public void a_total_current_over_its_warning_limit_warns_once_while_the_other_phases_are_normal()
        {
            Set(E + ".1.3.7.0", "3500");
            Assert.Equal(new[] { "The current value is higher than the warning threshold" }, Pass(1));
            // A second pass with the total still high adds nothing.
            Assert.Empty(Pass(0));
        }

        [Fact]
        public void a_limit_the_device_does_not_answer_skips_its_own_check_and_the_later_checks_still_run()
        {
            // Sensor 1's lower humidity limit, checked before the currents, and the first current
            // limit pair's overload limit.
            Drop(Env.Device1, E + ".1.4.44.0", E + ".1.2.12.2.7.0");
            Set(E + ".1.3.7.0", "3500");
            Assert.Equal(new[] { "The current value is higher than the warning threshold" }, Pass(1));
        }

        [Fact]
        public void a_device_that_stops_answering_loses_its_connection_and_reconnects()
        {
            Assert.Empty(Pass(0));
            // The finally restarts the device even when the assertion fails, so that it answers
            // again for the next pass.
            Env.Devices("stop", Env.Device1);
            try
            {
                Assert.Equal(new[] { Env.Device1 + "  connection lost" }, Pass(1));
            }
            finally
            {
                Env.Devices("start", Env.Device1);
            }
            Assert.Equal(new[] { Env.Device1 + "  connected" }, Pass(1));
        }
    }
}
