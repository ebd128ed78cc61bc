/*
 * A WinForms user control that lets the user pick a TCP or serial (COM) link, fill in its
 * parameters and open or close it with one button. Changing the choice combo repopulates the
 * parameter combos and shows or hides them; Connect then builds a TCPConnection or
 * SerialPortConnection from them and, only if it connects, swaps it into the shared Com object.
 * Disconnect notifications are marshalled to the UI thread, reset the button image and raise
 * OnDisconnect, which re-enables the inputs. TCP connection strings are kept in an XML file that
 * is read in the constructor and written when the parent form closes; the selections go to
 * application settings after each successful connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NetworkLib;
using System.Net.Sockets;
using System.IO;
using System.IO.Ports;


namespace NetworkLib
{
    public partial class ConnectionToolStrip : UserControl
    {

        /// <summary>
        /// Resolved against SaveLocation; the same file is read at construction and rewritten in
        /// SaveXMLFiles.
        /// </summary>
        private const string FileName = "Connections.xml";
        /// <summary>
        /// Shared by the constructor (read) and SaveXMLFiles (write); each of them reassigns it.
        /// </summary>
        private FileStream ConnectionsFs;

        /// <summary>
        /// Assigned through InitComObject; Connect keeps this object and replaces only its
        /// Connection.
        /// </summary>
        public BaseCommunicationPattern Com { get; private set; }
        /// <summary>
        /// Stays empty if the constructor fails before resolving the folder, in which case
        /// Path.Combine yields the bare file name, relative to the current directory.
        /// </summary>
        private string SaveLocation = "";
        /// <summary>
        /// Raised when a Connection is created (or recreated)
        /// In Cases Connections are persitant, this could happen EVERY TIME the connect button is pressed
        /// </summary>
        public event EventHandler<ConnectionCreatedEventArgs> OnConnectionCreated;

        /// <summary>
        /// Raised when the User clicks DISCONNECT
        /// </summary>
        public event EventHandler OnDisconnect;

        /// <summary>
        /// Holds QString entries: loaded from disk, extended by Connect after each successful TCP
        /// connection, and listed in cmbParam1 when TCP is chosen.
        /// </summary>
        List<Object> Connections = new List<object>(); //Used to avoid duplicates when loading connection list from disk

        public ConnectionToolStrip()
        {
            InitializeComponent();
          
            //Load Choices
            cmbConnectionChoice.Items.AddRange(Enum.GetNames(typeof(ConnectionChoice)));

            // DesignMode is not yet reliable inside a constructor, so the LicenseManager check
            // also keeps file access and settings out of the designer.
            if (!DesignMode && System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                #region Load Connection Settings
                try
                {
                    // The folder two levels above Application.UserAppDataPath, which places the
                    // file above the product and version folders.
                    SaveLocation = Directory.GetParent(Directory.GetParent(Application.UserAppDataPath).ToString()).ToString();
                    ConnectionsFs = new FileStream(Path.Combine(SaveLocation,FileName), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                    SXMLSerializer XMLhandle = new SXMLSerializer(ConnectionsFs);
                    // Must happen before the selection below, because choosing TCP fills cmbParam1
                    // from Connections.
                    Connections = XMLhandle.Deserialize(typeof(QString));

                    //Restore choices from the application settings
                    cmbConnectionChoice.SelectedIndex = Properties.Settings.Default.ConnectionType;

                    // Setting cmbConnectionChoice.SelectedIndex just raised SelectedIndexChanged,
                    // which refilled the parameter combos, so the saved indexes are checked
                    // against the new item counts. An index that is still out of range throws and
                    // ends up in the catch below.
                    if (cmbParam1.Items.Count > Properties.Settings.Default.ConnectionParam1)
                        cmbParam1.SelectedIndex = Properties.Settings.Default.ConnectionParam1;
                    if (cmbParam2.Items.Count > Properties.Settings.Default.ConnectionParam2)
                        cmbParam2.SelectedIndex = Properties.Settings.Default.ConnectionParam2;
                    cmbParam3.SelectedIndex = Properties.Settings.Default.ConnectionParam3;
                    tlHeartBeat.Checked = Properties.Settings.Default.HeartBeat;
                    tlAutoReconnect.Checked = Properties.Settings.Default.AutoReconnect;

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error loading Connections Configs");
                }
                finally
                {
                    // The stream is closed after reading, also when reading failed, so
                    // SaveXMLFiles can reopen the same file with FileMode.Create.
                    if (ConnectionsFs != null) ConnectionsFs.Dispose();
                }
                #endregion

                // Gives the control a default Com so btnConnect_Click can read Com.Connection
                // before any connection has been made.
                InitComObject(new BaseCommunicationPattern());

                // These internal subscribers disable the parameter inputs while connected and
                // enable them again on disconnect.
                OnConnectionCreated += new EventHandler<ConnectionCreatedEventArgs>(ConnectionToolStrip_OnConnectionCreated);
                OnDisconnect += new EventHandler(ConnectionToolStrip_OnDisconnect);
            }
        }

        /// <summary>
        /// Subscribes to the new object's OnDisconnect. A null argument is reported as an internal
        /// error and leaves Com null.
        /// </summary>
        public void InitComObject(BaseCommunicationPattern com)
        {
            Com = com;
            if (Com != null) Com.OnDisconnect += Com_OnDisconnect;
            if (Com == null) NetworkLib.AppMessage.Reporter.Report("Null COM Loaded in Connectiontoolstrip", null, MessageType.InternalError);
        }

        //Captive event handler
        void Com_OnDisconnect(object sender, EventArgs e)
        {
            // Disconnects can be signalled from a non-UI thread, so the call is re-posted to the
            // UI thread before any control is touched.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, EventArgs>(Com_OnDisconnect), sender, e);
                return;
            }

            btnConnect.Image = Properties.Resources.Disconnected;

            if (OnDisconnect != null) OnDisconnect(this, new EventArgs());
        }

        /// <summary>
        /// Parameters can only be edited while no connection is open.
        /// </summary>
        private void SetConnectionStatus(bool Connected)
        {
            cmbParam1.Enabled = !Connected;
            cmbParam2.Enabled = !Connected;
            cmbParam3.Enabled = !Connected;
            cmbConnectionChoice.Enabled = !Connected;
        }

        void ConnectionToolStrip_OnDisconnect(object sender, EventArgs e)
        {
            SetConnectionStatus(false);
        }

        void ConnectionToolStrip_OnConnectionCreated(object sender, ConnectionCreatedEventArgs e)
        {
            SetConnectionStatus(true);
        }

        /// <summary>
        /// Can be called from any thread; it re-posts itself to the UI thread. It closes the link
        /// only if it is open but raises OnDisconnect either way.
        /// </summary>
        public void Disconect()
        {

            if (InvokeRequired)
            {
                BeginInvoke(new Action(Disconect));
                return;
            }

            btnConnect.Image = Properties.Resources.Disconnected;

            if (Com.Connection.isConnected)
                Com.Connection.Disconnect();
            if (OnDisconnect != null) OnDisconnect(this, new EventArgs());
        }

        private uint _ParserTimeoutInBytes = 100; //The length of bytes we want to read before starting processing

        /// <summary>
        /// On success the old connection loses its OnDisconnect handler and is disposed before the
        /// new one is loaded, so a disconnect from the old link can no longer reach Disconect. On
        /// failure the new object is dropped and Com keeps its previous connection.
        /// </summary>
        public void Connect()
        {
            bool NewConnection = false;
            if (isSerialPortSpec())
            {
                // This local Com shadows the property; this.Com below refers to the shared object.
                SerialPortConnection Com = new SerialPortConnection();
                Com.PortName = cmbParam1.Text;
                // For example, "19200bps" becomes "19200BPS", then "19200", and parses to 19200.
                Com.BaudRate = int.Parse(cmbParam2.Text.ToUpper().Replace("BPS", ""));
                Com.Parity = (Parity)Enum.Parse(typeof(Parity), cmbParam3.Text);
                Com.OnDisconnect += new EventHandler(Connection_OnDisconnect);
                Com.OnConnection += new EventHandler(Connection_OnConnection);

                if (Com.Connect())
                {
                    //Remove Other Connection that was ALREADY create
                    NewConnection = true;
                    this.Com.Connection.OnDisconnect -= new EventHandler(Connection_OnDisconnect);
                    this.Com.Connection.Dispose();

                    this.Com.LoadConnection(Com);
                    this.Com.Connection.TimeOutInBytes = _ParserTimeoutInBytes;
                }
            }
            else
            {

                TCPConnection Com = new TCPConnection();
                string[] Parts = cmbParam1.Text.Split(':');
                if (Parts.Length < 2) throw new Exception("Connection String");
                string[] NameParts = Parts[0].Split('_');
                if (NameParts.Length == 0) throw new Exception("Invalid Hostname");
                if (NameParts.Length == 1) Com.HostName = NameParts[0];
                if (NameParts.Length == 2) Com.HostName = NameParts[1];

                Com.HeartBeatEnabled = tlHeartBeat.Checked;
                Com.ForceReconnect = tlAutoReconnect.Checked;

                // The port is taken from the last colon-separated part.
                Com.Port = int.Parse(Parts[Parts.Length - 1]);

                Com.OnDisconnect += new EventHandler(Connection_OnDisconnect);
                Com.OnConnection += new EventHandler(Connection_OnConnection);

                if (Com.Connect())
                {
                    //New string
                    if (NotContained(Connections, new QString(cmbParam1.Text)))
                        Connections.Add(new QString(cmbParam1.Text));

                    //Remove Other Connection that was ALREADY create
                    NewConnection = true;
                    this.Com.Connection.OnDisconnect -= new EventHandler(Connection_OnDisconnect);
                    this.Com.Connection.Dispose();

                    this.Com.LoadConnection(Com);
                    this.Com.Connection.TimeOutInBytes = _ParserTimeoutInBytes;
                }
            }

            //New Connection Created
            if (NewConnection) RaiseConnectionCreated();

            if (!this.Com.Connection.isConnected) btnConnect.Image = Properties.Resources.Disconnected; //Extra Safety
        }

        //Captive Event Twin
        void Connection_OnConnection(object sender, EventArgs e)
        {
            // Raised by the connection, possibly off the UI thread, so it re-posts like the
            // disconnect handlers.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, EventArgs>(Connection_OnConnection), sender, e);
                return;
            }
            btnConnect.Image = Properties.Resources.Connected;

            // Stores combo indexes, not texts, so the constructor can only restore them if the
            // refilled lists have the same order.
            Properties.Settings.Default.ConnectionType = cmbConnectionChoice.SelectedIndex;
            Properties.Settings.Default.ConnectionParam1 = cmbParam1.SelectedIndex;
            Properties.Settings.Default.ConnectionParam2 = cmbParam2.SelectedIndex;
            Properties.Settings.Default.ConnectionParam3 = cmbParam3.SelectedIndex;
            Properties.Settings.Default.AutoReconnect = tlAutoReconnect.Checked;
            Properties.Settings.Default.HeartBeat = tlHeartBeat.Checked;
            Properties.Settings.Default.Save();
        }

        //Captive event handler
        void Connection_OnDisconnect(object sender, EventArgs e)
        {
            //Action Item
            Disconect();
        }

        /// <summary>
        /// Toggles on the current link state. Parsing errors from Connect, such as a TCP string
        /// with no ':' or a non-numeric port, show up as a message box.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                if (Com.Connection.isConnected)
                    Disconect();
                else
                    Connect();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private bool NotContained(List<Object> items, QString Value)
        {
            // The foreach casts every element to QString, so the list must hold only QString
            // objects.
            foreach (QString item in items)
                if (item.Value == Value.Value) return false;
            return true;
        }

        /// <summary>
        /// Exceptions thrown by subscribers are caught and shown, so they do not escape into the
        /// button handler. The Device field is not set here.
        /// </summary>
        private void RaiseConnectionCreated()
        {
            try
            {
                if (OnConnectionCreated != null)
                {
                    ConnectionCreatedEventArgs e = new ConnectionCreatedEventArgs();
                    OnConnectionCreated(this, e);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("You got an exception in whatever function you bound to the connectioncreated of the connectiontoolstrip..." + System.Environment.NewLine + ex.Message);
            }
        }

        private bool isSerialPortSpec()
        {
            // Compares against the enum value, so the combo's item order must match
            // ConnectionChoice, as filled from Enum.GetNames in the constructor.
            return cmbConnectionChoice.SelectedIndex == (int)ConnectionChoice.COM;
        }

        private void ConnectionToolStrip_Load(object sender, EventArgs e)
        {
            if (!DesignMode && System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                if (this.ParentForm != null)
                {
                    // Removing the handler before adding it keeps it attached only once if Load
                    // runs more than once.
                    this.ParentForm.FormClosing -= new FormClosingEventHandler(ParentForm_FormClosing);
                    this.ParentForm.FormClosing += new FormClosingEventHandler(ParentForm_FormClosing);
                }
            }
        }

        private void cmbConnectionChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbParam1.Items.Clear();
            cmbParam2.Items.Clear();
            cmbParam3.Items.Clear();
            cmbParam1.Text = "";
            cmbParam2.Text = "";
            cmbParam3.Text = "";
            // Parses the enum from the item text. Any value with no case below throws.
            ConnectionChoice Choice = (ConnectionChoice)Enum.Parse(typeof(ConnectionChoice), cmbConnectionChoice.SelectedItem.ToString());

            switch (Choice)
            {
                case ConnectionChoice.TCP:
                    //Hide and show appropriate selections
                    lblParam1.Text = "ConnectionName_HostName:Port";
                    cmbParam1.Visible = true;
                    cmbParam1.Size = new System.Drawing.Size(250, 26);
                    lblParam1.Visible = true;
                    cmbParam2.Visible = false;
                    lblParam2.Visible = false;
                    cmbParam3.Visible = false;
                    lblParam3.Visible = false;
                    tlAutoReconnect.Visible = true;
                    tlHeartBeat.Visible = true;

                    for (int i = 0; i < Connections.Count; i++) cmbParam1.Items.Add(Connections[i]);
                    cmbParam2.Items.Add("Blank");
                    cmbParam3.Items.Add("Blank");
                    // Selects the last stored connection string.
                    if (Connections.Count > 0) cmbParam1.SelectedIndex = cmbParam1.Items.Count - 1; //Select Last Item
                    break;
                case ConnectionChoice.COM:
                    //Hide and show appropriate selections
                    lblParam1.Text = "Port:";
                    lblParam2.Text = "BaudRate:";
                    lblParam3.Text = "Parity:";
                    cmbParam1.Visible = true;
                    cmbParam1.Size = new System.Drawing.Size(80, 26);
                    lblParam1.Visible = true;
                    cmbParam2.Visible = true;
                    lblParam2.Visible = true;
                    cmbParam3.Visible = true;
                    lblParam3.Visible = true;
                    tlAutoReconnect.Visible = false;
                    tlHeartBeat.Visible = false;

                    cmbParam2.Items.Add(new QString("230400bps"));
                    cmbParam2.Items.Add(new QString("115200bps"));
                    cmbParam2.Items.Add(new QString("57600bps"));
                    cmbParam2.Items.Add(new QString("38400bps"));
                    cmbParam2.Items.Add(new QString("19200bps"));
                    cmbParam2.Items.Add(new QString("9600bps"));
                    cmbParam2.Items.Add(new QString("4800bps"));
                    cmbParam2.Items.Add(new QString("2400bps"));
                    // If no serial ports exist, cmbParam1 stays empty and unselected.
                    if (SerialPort.GetPortNames().Length != 0)
                    {
                        cmbParam1.Items.AddRange(SerialPort.GetPortNames());
                        cmbParam1.SelectedIndex = 0;//Select first one
                    }

                    cmbParam3.Items.AddRange(Enum.GetNames(typeof(Parity)));
                    cmbParam3.SelectedIndex = 0;
                    // Index 4 is "19200bps" in the list above.
                    cmbParam2.SelectedIndex = 4;//19200

                    break;
                default:
                    throw new Exception("You forgot to implement stuff over here");
            }
        }

        LogWindow _LogWindow;
        [System.ComponentModel.Category("Custom")]
        public LogWindow LogWindow
        {
            get
            {
                return _LogWindow;
            }

            // Detaches the old logger by passing it null, then hands the new one the Com held at
            // this moment. A later InitComObject does not reach it.
            set
            {
                //Unload old handle pool
                if (_LogWindow != null) _LogWindow.LoadCom(null);

                //Set value
                _LogWindow = value;

                //Load new handle pool
                if (_LogWindow != null) _LogWindow.LoadCom(this.Com);
            }
        }

        /// <summary>
        /// Saving has to come first: SaveXMLFiles leaves its stream open, and it is closed here.
        /// </summary>
        void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveXMLFiles();

            if (Com != null) Com.Dispose();

            if (ConnectionsFs != null) ConnectionsFs.Dispose();
        }

        /// <summary>
        /// Saves Connections
        /// </summary>
        private void SaveXMLFiles()
        {
            try
            {
                // FileMode.Create truncates the file, so the whole list is rewritten each time.
                ConnectionsFs = new FileStream(Path.Combine(SaveLocation, FileName), FileMode.Create, FileAccess.ReadWrite, FileShare.Read); //Throw error if open
                SXMLSerializer XMLhandle = new SXMLSerializer(ConnectionsFs);
                XMLhandle.Serialize(Connections, "Root");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Saving Connection Configs.");
            }
        }

        TextLogger _TextFileLogger;

        [System.ComponentModel.Category("Custom")]
        public TextLogger TextFileLogger
        {


            get
            {
                return _TextFileLogger;
            }

            // Same detach-then-attach sequence as the LogWindow setter.
            set
            {

                //Unload old handle pool
                if (_TextFileLogger != null) _TextFileLogger.LoadCom(null);

                //Set value
                _TextFileLogger = value;

                //Load new handle pool
                if (_TextFileLogger != null) _TextFileLogger.LoadCom(this.Com);
            }
        }

        [System.ComponentModel.Category("Custom")]
        [System.ComponentModel.DefaultValue(typeof(uint), "100")]
        public uint ParserTimeoutInBytes
        {
            get { return _ParserTimeoutInBytes; }
            set { _ParserTimeoutInBytes = value; }
        }

        private void cmbParam1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {

            // Through the property setters, the loggers are detached from Com before the base
            // disposal runs.
            OnConnectionCreated = null;
            OnDisconnect = null;
            Com = null;
            LogWindow = null;
            TextFileLogger = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wired to both the Heart Beat and Auto Reconnect buttons. It pushes both flags to the
        /// current link only when it is a TCPConnection; serial links ignore them.
        /// </summary>
        private void tlKeepAlive_Click(object sender, EventArgs e)
        {
            TCPConnection Tcp = Com.Connection as TCPConnection;
            if (Tcp != null)
            {
                Tcp.ForceReconnect = tlAutoReconnect.Checked;
                Tcp.HeartBeatEnabled = tlHeartBeat.Checked;
            }
        }

    }

    /// <summary>
    /// Passed to OnConnectionCreated subscribers after a successful Connect.
    /// </summary>
    public class ConnectionCreatedEventArgs : EventArgs
    {
        public GenericDevice Device;
    }
}
