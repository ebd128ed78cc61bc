using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DPatStub;
using NetworkLib;
using NetworkLib.Tests;

namespace DPatTool.Tests
{
    /// The program's main window connected over TCP to a DPat stand-in on 127.0.0.1.
    sealed class DPatSession : IDisposable
    {
        public readonly DPatRouterStandIn Stub = new DPatRouterStandIn { PauseMs = 30 };
        public readonly frmMain Form = new frmMain();
        public readonly ConnectionToolStrip Strip;
        public readonly DpatControl Pat;
        public readonly DPat Device;
        /// Function bytes of the Modbus replies received.
        public readonly List<byte> Received = new List<byte>();

        public DPatSession(bool connect = true)
        {
            int port = Stub.Start(0);
            Form.Show();
            Strip = Get<ConnectionToolStrip>(Form, "connectionToolStrip1");
            Pat = Get<DpatControl>(Form, "PatControl");
            Device = Get<DPat>(Form, "currentDevice");
            if (!connect) return;
            var items = Strip.Controls.OfType<ToolStrip>().Single().Items;
            ((ToolStripComboBox)items["cmbConnectionChoice"]).SelectedIndex = (int)ConnectionChoice.TCP;
            items["cmbParam1"].Text = "stub_127.0.0.1:" + port;
            Strip.Connect();
            Strip.Com.RequestTimeOut = 3000;
            Strip.Com.OnPrimitiveReceived += (s, e) => { if (e.Prim is ModBusPrimitiveReceived) lock (Received) Received.Add((byte)e.Prim.Command); };
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// Runs a click handler as the button or menu item would.
        public static void Click(object o, string handler)
        {
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        public static IEnumerable<T> All<T>(Control c)
        {
            return c.Controls.OfType<T>().Concat(c.Controls.Cast<Control>().SelectMany(All<T>));
        }

        public T Page<T>()
        {
            return All<TreeView>(Form).Single().Nodes.Cast<TreeNode>().Select(n => n.Tag).OfType<T>().Single();
        }

        public int Replies(ModbusC function)
        {
            lock (Received) return Received.Count(f => f == (byte)function);
        }

        public static bool Until(Func<bool> condition, int timeoutMs = 15000)
        {
            return GuiPump.Until(condition, timeoutMs);
        }

        public void Dispose()
        {
            if (Strip.Com.Connection.isConnected) Strip.Disconect();
            Form.Close();
            Form.Dispose();
            Stub.Stop();
            // frmMain switches the shared RALDAREN parsing to DPat network layers; other tests expect the default.
            ZenleTia.DLLData.DpatNL = false;
        }
    }
}
