using System;
using System.ComponentModel;
using System.Windows.Forms;
using MySqlConnector;
using NetworkLib;
using MySQLNetworkLibExtension.Properties;

namespace MySQLNetworkLibExtension
{
    /// <summary>
    /// Server, port, user and password fields (and the schema list when SchemaSelector is on)
    /// with a Connect button: builds a server-level Connection and fetches its schemas.
    /// </summary>
    public partial class DatabaseConnector : UserControl
    {
        /// <summary>
        /// Raised on the UI thread once the schemas arrived, so only with a working Connection.
        /// </summary>
        public event EventHandler OnSchemasFetched;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DatabaseConnection Connection { get; private set; }

        bool _SchemaSelector = true;
        public bool SchemaSelector
        {
            get { return _SchemaSelector; }
            set
            {
                _SchemaSelector = value;
                lblSchema.Visible = value;
                cmbSchema.Visible = value;
            }
        }

        public DatabaseConnector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the saved fields; with connect set, connects right away.
        /// </summary>
        public void InitDefault(bool connect)
        {
            txtServer.Text = Settings.Default.Server;
            udPort.Value = Settings.Default.Port;
            txtUser.Text = Settings.Default.User;
            txtPassword.Text = Settings.Default.Password;
            cmbSchema.Text = Settings.Default.Schema;
            if (connect)
                Connect();
        }

        /// <summary>
        /// Stores the fields for InitDefault; callable from any thread.
        /// </summary>
        public void SaveSettings()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(SaveSettings));
                return;
            }
            Settings.Default.Server = txtServer.Text;
            Settings.Default.Port = (uint)udPort.Value;
            Settings.Default.User = txtUser.Text;
            Settings.Default.Password = txtPassword.Text;
            Settings.Default.Schema = cmbSchema.Text;
            Settings.Default.Save();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            Connect();
        }

        private void Connect()
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = txtServer.Text;
            builder.Port = (uint)udPort.Value;
            builder.UserID = txtUser.Text;
            builder.Password = txtPassword.Text;
            Connection = new DatabaseConnection(builder.ConnectionString, null);

            GetSchemasCommand cmd = new GetSchemasCommand(Connection);
            cmd.OnCommandCompleted += (s, e) => SchemasFetched(cmd);
            CommandManager.Run(cmd, true);
        }

        private void SchemasFetched(GetSchemasCommand cmd)
        {
            // A failed fetch is left to the command's error; the host hears nothing.
            if (cmd.state.HasFlag(ProgressCommandState.Error))
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new Action<GetSchemasCommand>(SchemasFetched), cmd);
                return;
            }
            string schema = cmbSchema.Text;
            cmbSchema.Items.Clear();
            foreach (string s in cmd.Schemas)
                cmbSchema.Items.Add(s);
            cmbSchema.Text = schema;

            if (OnSchemasFetched != null)
                OnSchemasFetched(this, EventArgs.Empty);
        }
    }
}
