using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using NetworkLib;
using SyritiaStub;
using Xunit;
using ZenleTia;

namespace Tests.ZenleTia
{
    /// <summary>
    /// A SYRITIA master on the stand-in over TCP on 127.0.0.1, and ways to drive commands and
    /// control handlers.
    /// </summary>
    public abstract class ZenleTiaMasterTest : IDisposable
    {
        protected readonly SyritiaMasterStandIn Stub = new SyritiaMasterStandIn();
        protected readonly SYRITIAMaster Master;
        readonly BaseCommunicationPattern Com = new BaseCommunicationPattern();

        protected ZenleTiaMasterTest()
        {
            SYRITIAInitializer.InitializeNetworkLib();
            Com.AddParser(typeof(RALDARENParser));
            Com.RequestTimeOut = 3000;
            var tcp = new TCPConnection();
            tcp.HostName = "127.0.0.1";
            tcp.Port = Stub.Start(0);
            Com.LoadConnection(tcp);
            Assert.True(tcp.Connect());
            Master = new SYRITIAMaster(Com);
        }

        public void Dispose()
        {
            Com.Dispose();
            Stub.Stop();
        }

        protected static T Run<T>(T cmd, bool ok = true) where T : BaseProgressCommand
        {
            string message = null;
            cmd.OnCommandError += (s, e) => message = message ?? e.Message;
            cmd.Do();
            Assert.True(ok == (message == null), message);
            return cmd;
        }

        protected static T Read<T>(GenericDevice device, T reg) where T : RegisterData
        {
            Run(new global::ZenleTia.Commands.ReadSYRITIAListCommand(device, reg));
            return reg;
        }

        protected static void Write(GenericDevice device, RegisterData reg)
        {
            Run(new global::ZenleTia.Commands.WriteSYRITIAListCommand(device, reg));
        }

        protected static void Click(object control, string handler)
        {
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { null, EventArgs.Empty });
        }

        protected static T Field<T>(object control, string name)
        {
            return (T)control.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(control);
        }

        /// <summary>
        /// Commands started from controls run on worker threads; this waits for their effect.
        /// </summary>
        protected static void WaitFor(Func<bool> condition, int seconds = 15)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(sw.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        protected SYRITIASlave AddSlave(string mac, ushort atu = 1)
        {
            var add = new AddSlaveToNetwork();
            add.Mac = mac;
            Write(Master, add);
            var slave = new SYRITIASlave(null, false, 1, Master.Phase);
            slave.SetParent(Master);
            slave.Mac.MacAddress = mac;
            return slave;
        }
    }
}
