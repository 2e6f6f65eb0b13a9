using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using PDUService;
using Xunit;

namespace PDU.Tests
{
    /// <summary>
    /// The SQL Server branch (databaseinfo servername 'mssql') against the SQL Server stand-in that
    /// stubs/start.sh starts, in the test database (pdutest) made from sql/mssql.sql.
    /// </summary>
    [Collection("PDU")]
    public class SqlServerTests
    {
        static readonly string Connection = "server=127.0.0.1;uid=pdu;pwd=pdu;database=" + Env.TestDb;

        public SqlServerTests()
        {
            Env.NewDatabase(Env.Device1 + "," + Env.Device2);
            Env.Sql("update databaseinfo set servername='mssql', server='127.0.0.1', databasename=?, userid='pdu', psw='pdu', statu='1'", Env.TestDb);
            // Dropping the tables first clears any rows from a previous test before the script
            // creates them again.
            Run("DROP TABLE IF EXISTS groupinfo; DROP TABLE IF EXISTS events; DROP TABLE IF EXISTS pduinfo; DROP TABLE IF EXISTS pduinfo2; "
                + File.ReadAllText(Path.Combine(Env.Root, "WindowsFormsApplication2/sql/mssql.sql")));
        }

        static void Run(string sql, params string[] parameters)
        {
            using (SqlConnection cn = new SqlConnection(Connection))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand(sql, cn);
                // Parameters come as name, value pairs: ("@a", "1", "@b", "2") adds two
                // parameters.
                for (int i = 0; i < parameters.Length; i += 2) cmd.Parameters.AddWithValue(parameters[i], parameters[i + 1]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>A query as the app runs it: SqlDataAdapter, an @groupname parameter, Fill.</summary>
        static DataTable Query(string sql, string groupname = "")
        {
            DataTable t = new DataTable();
            using (SqlConnection cn = new SqlConnection(Connection))
            {
                cn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(sql, cn);
                // @groupname is added to every query, with "" by default, even when the statement
                // does not use it.
                adapter.SelectCommand.Parameters.AddWithValue("@groupname", groupname);
                adapter.Fill(t);
            }
            return t;
        }

        static string[] Times(DataTable t)
        {
            // Characters 5 to 9 of "2024/03/03 10:00:00" are "03/03", the month and day.
            return t.Rows.Cast<DataRow>().Select(r => r["grouptime"].ToString().Substring(5, 5)).ToArray();
        }

        [Fact]
        public void savegroupdatabase_stores_the_group_total_in_SQL_Server()
        {
            // Called directly with a group name and a total given as text, which is stored
            // unchanged in curent.
            Env.Call(new Service1(), "savegroupdatabase", "group", "12.5");
            DataTable rows = Query("select * from groupinfo");
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("group", rows.Rows[0]["groupname"]);
            Assert.Equal("12.5", rows.Rows[0]["curent"]);
            Assert.Matches(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d$", rows.Rows[0]["grouptime"].ToString());
            Assert.Equal(0, Env.Sql("select * from groupinfo").Rows.Count);
        }

        [Fact]
        public void evendatabase_stores_the_event_in_SQL_Server()
        {
            Env.Call(new Service1(), "evendatabase", Env.Device2, "Temperature is higher than the upper threshold");
            DataTable rows = Query("select * from events");
            Assert.Equal(1, rows.Rows.Count);
            // The column name is used as the table defines it; the event's host is stored as
            // "N/A".
            Assert.Equal("N/A", rows.Rows[0]["hostnanme"]);
            Assert.Equal(Env.Device2, rows.Rows[0]["ip"]);
            Assert.Equal("Temperature is higher than the upper threshold", rows.Rows[0]["event"]);
            Assert.Equal(0, Env.Sql("select * from events").Rows.Count);
        }

        [Fact]
        public void loadapp_stores_the_readings_in_SQL_Server()
        {
            Service1 service = new Service1();
            // Sets the non-public groupname field so that loadapp stores "group" in the pduinfo
            // row.
            typeof(Service1).GetField("groupname", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(service, "group");
            service.loadapp(Env.Device1);
            ServiceTests.AssertReadings(Query("select * from pduinfo"), Query("select * from pduinfo2"), Env.Device1, "group");
            Assert.Equal(0, Env.Sql("select * from pduinfo").Rows.Count);
        }

        [Fact]
        public void the_apps_paging_and_month_queries_return_their_rows_and_a_bad_statement_raises_SqlException()
        {
            // Six rows in time order over two months, with "group" and "other" mixed.
            string[,] rows = { { "group", "03/01" }, { "other", "03/02" }, { "group", "03/03" }, { "other", "04/01" }, { "group", "04/02" }, { "group", "04/03" } };
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                // Every row gets the same current; only the group and the time differ.
                Run("insert into groupinfo(groupname,grouptime,curent) values (@groupname,@grouptime,@curent)",
                    "@groupname", rows[i, 0], "@grouptime", "2024/" + rows[i, 1] + " 10:00:00", "@curent", "1.5");
            }

            // Page 2 of 2 rows (form1's Next), all groups and one group.
            Assert.Equal(new[] { "03/03", "04/01" }, Times(Query("Select TOP 2 * from groupinfo where  [grouptime] NOT IN (Select TOP 2 [grouptime] from groupinfo  ORDER BY [grouptime] )")));
            // The inner TOP 2 is not filtered by group, so it removes 03/01 and 03/02 from every
            // group. The first two "group" rows left are 03/03 and 04/02.
            Assert.Equal(new[] { "03/03", "04/02" }, Times(Query("Select TOP 2 * from groupinfo where groupname= @groupname AND  [grouptime] NOT IN (Select TOP 2 [grouptime] from groupinfo  ORDER BY [grouptime] )", "group")));
            // One month of one group.
            Assert.Equal(new[] { "04/03", "04/02" }, Times(Query("Select * from groupinfo where groupname= @groupname AND month(grouptime) =04 ORDER BY grouptime DESC", "group")));

            using (SqlConnection cn = new SqlConnection(Connection))
            {
                cn.Open();
                SqlException e = Assert.Throws<SqlException>(() => new SqlCommand("Select * from groupinfos", cn).ExecuteNonQuery());
                // 208 is the number SQL Server gives for a table that does not exist.
                Assert.Equal(208, e.Number);
                // The same connection still answers after the error, and it counts all six rows.
                Assert.Equal(6L, new SqlCommand("Select count(*) from groupinfo", cn).ExecuteScalar());
            }
        }
    }
}
