using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MySqlConnector;
using MySQLNetworkLibExtension;
using NetworkLib;
using NetworkLib.Tests;
using Xunit;

namespace DPatTool.Tests.MySQL
{
    // Needs the MariaDB server and user of .ci/mariadb-setup.sh; DPAT_DB_SERVER, DPAT_DB_PORT,
    // DPAT_DB_USER and DPAT_DB_PASSWORD override localhost, 3306, dpat, dpat.
    [Collection("Gui")]
    public class MySqlJobsTests
    {
        public class DbTestItem : SavableObject
        {
            public DbTestItem() : base(new[] { "Name", "Count", "Day" }) { }
            public string Name { get; set; }
            public int Count { get; set; }
            public DayOfWeek Day { get; set; }
        }

        static string Env(string name, string value)
        {
            return Environment.GetEnvironmentVariable(name) ?? value;
        }

        static string ServerString(string password = null)
        {
            return new MySqlConnectionStringBuilder
            {
                Server = Env("DPAT_DB_SERVER", "localhost"),
                Port = uint.Parse(Env("DPAT_DB_PORT", "3306")),
                UserID = Env("DPAT_DB_USER", "dpat"),
                Password = password ?? Env("DPAT_DB_PASSWORD", "dpat"),
            }.ConnectionString;
        }

        static void Run(BaseProgressCommand cmd)
        {
            string error = null;
            cmd.OnCommandError += (s, e) => error = e.Message;
            cmd.Do();
            Assert.Null(error);
        }

        // Creates a schema of its own through the command, runs the body on it, then drops it.
        static void WithSchema(Action<DatabaseConnection> body)
        {
            string schema = "dpat_test_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            DatabaseConnection server = new DatabaseConnection(ServerString(), null);
            Run(new CreateSchemasCommand(server, schema));
            DatabaseConnection db = new DatabaseConnection(ServerString(), schema);
            try
            {
                body(db);
            }
            finally
            {
                db.Connection.Dispose();
                using (MySqlCommand cmd = new MySqlCommand("DROP DATABASE `" + schema + "`;", server.Connection))
                    cmd.ExecuteNonQuery();
                server.Connection.Dispose();
            }
        }

        static List<ISavableObject> Items()
        {
            return new List<ISavableObject>
            {
                new DbTestItem { Name = "O'Brien", Count = 1, Day = DayOfWeek.Friday },
                new DbTestItem { Name = null, Count = 2, Day = DayOfWeek.Monday },
            };
        }

        [Fact]
        public void ConnectorFetchesSchemasThenCreatesOne()
        {
            using (Form form = new Form())
            {
                DatabaseConnector connector = new DatabaseConnector();
                form.Controls.Add(connector);
                connector.InitDefault(false);
                MySqlConnectionStringBuilder settings = new MySqlConnectionStringBuilder(ServerString());
                connector.Controls["txtServer"].Text = settings.Server;
                ((NumericUpDown)connector.Controls["udPort"]).Value = settings.Port;
                connector.Controls["txtUser"].Text = settings.UserID;
                connector.Controls["txtPassword"].Text = settings.Password;
                bool fetched = false;
                connector.OnSchemasFetched += (s, e) => fetched = true;
                form.Show();
                ((Button)connector.Controls["btnConnect"]).PerformClick();
                Assert.True(GuiPump.Until(() => fetched, 20000));
                Assert.Contains("information_schema", ((ComboBox)connector.Controls["cmbSchema"]).Items.Cast<string>());

                string schema = "dpat_test_" + Guid.NewGuid().ToString("N").Substring(0, 12);
                Run(new CreateSchemasCommand(connector.Connection, schema));
                // The Monitor opens its schema connection from the connector's string.
                GetSchemasCommand get = new GetSchemasCommand(new DatabaseConnection(connector.Connection.ConnectionString, schema));
                Run(get);
                Assert.Contains(schema, get.Schemas);
                Run(new SelectFromDatabase(connector.Connection, "DROP DATABASE `" + schema + "`;"));
            }
        }

        [Fact]
        public async Task WrongPasswordEndsInCommandError()
        {
            GetSchemasCommand cmd = new GetSchemasCommand(new DatabaseConnection(ServerString("wrong-password"), null));
            Task run = Task.Run(() => cmd.Do());
            Assert.Same(run, await Task.WhenAny(run, Task.Delay(20000)));
            Assert.True(cmd.state.HasFlag(ProgressCommandState.Error));
        }

        [Fact]
        public void ItemsAreStoredReadReplacedDeletedAndDropped()
        {
            WithSchema(db =>
            {
                List<ISavableObject> items = Items();
                InsertDatabaseItems insert = new InsertDatabaseItems(db, items, false, true);
                Run(insert);
                Assert.Equal(new ulong[] { 1, 2 }, items.Select(i => i.PK));

                ((DbTestItem)items[0]).Count = 5;
                // The last item's PK of 0 skips it; the rows before it are still replaced.
                Run(new ReplaceDatabaseItems(db, new List<ISavableObject> { items[0], new DbTestItem() }));
                GetDatabaseItems get = new GetDatabaseItems(db, typeof(DbTestItem), "ORDER BY pIndex");
                Run(get);
                DbTestItem first = (DbTestItem)get.Items[0], second = (DbTestItem)get.Items[1];
                Assert.Equal(new object[] { 1UL, "O'Brien", 5, DayOfWeek.Friday }, new object[] { first.PK, first.Name, first.Count, first.Day });
                Assert.Equal(new object[] { 2UL, "", 2, DayOfWeek.Monday }, new object[] { second.PK, second.Name, second.Count, second.Day });

                DbTestItem selected = new DbTestItem();
                Run(new SelectDatabaseItems(db, selected, "WHERE Count = 2"));
                Assert.Equal(2UL, selected.PK);

                Run(new DeleteFrom(db, items[0]));
                SelectFromDatabase count = new SelectFromDatabase(db, "SELECT COUNT(*) FROM DbTestItem");
                Run(count);
                Assert.Equal(1L, Convert.ToInt64(count.Values[0][0]));

                Run(new DropTable(db, items[0]));
                SelectFromDatabase tables = new SelectFromDatabase(db, "SHOW TABLES");
                Run(tables);
                Assert.Empty(tables.Values);
            });
        }

        [Fact]
        public void SchemaIsBackedUpAndRestored()
        {
            WithSchema(db =>
            {
                Run(new InsertDatabaseItems(db, Items()));
                FileInfo file = new FileInfo(Path.GetTempFileName());
                try
                {
                    BackUpDatabaseCommand backup = new BackUpDatabaseCommand(db, file);
                    Run(backup);
                    Assert.Equal(100f, backup.progress);

                    Run(new DropTable(db, new DbTestItem()));
                    RestoreDatabaseCommand restore = new RestoreDatabaseCommand(db, file);
                    Run(restore);
                    Assert.Equal(100f, restore.progress);

                    GetDatabaseItems get = new GetDatabaseItems(db, typeof(DbTestItem));
                    Run(get);
                    Assert.Equal(new[] { "O'Brien", "" }, get.Items.Select(i => ((DbTestItem)i).Name));
                }
                finally
                {
                    file.Delete();
                }
            });
        }
    }
}
