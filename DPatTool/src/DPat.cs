using System;
using System.ComponentModel;
using NetworkLib;

namespace DPatTool
{
    /// <summary>
    /// A DPat wireless Modbus router. The local one (the master) holds the 31 slaves of its
    /// network in DeviceList, slave i at DeviceList[i - 1]; a slave talks through its master's
    /// Com. Nothing sets the master's Index, so it stays 0, and its frames start with 0.
    /// </summary>
    public class DPat : GenericDevice
    {
        public DPat(bool isLocal) : base(isLocal)
        {
            Protocol = new DPatProtocolBuilder();
            DeviceList = new BindingList<DPat>();
            // A master keeps its reading of slave k in Signals[k - 1]; a slave uses Signals[0].
            Signals = new SignalQuality[DpatControl.RoutingTable];
            for (int i = 0; i < Signals.Length; i++)
            {
                Signals[i] = new SignalQuality();
            }
            if (isLocal)
            {
                for (int i = 1; i <= DpatControl.RoutingTable; i++)
                {
                    DPat Slave = new DPat(false);
                    Slave.Index = (byte)i;
                    Slave.SetParent(this);
                    // Router 0 is the device itself, so every slave starts linked to the master.
                    Slave.Router_Ref = this;
                    DeviceList.Add(Slave);
                }
            }
        }

        /// <summary>
        /// Modbus address of the DPat: 1..31 for a slave, 0 for the master.
        /// </summary>
        public byte Index { get; private set; }

        /// <summary>
        /// Next hop toward the master: 0 the master, 1..31 DeviceList[Router - 1], 255 no signal.
        /// </summary>
        public byte Router { get; set; }

        public DPat Router_Ref { get; set; }

        public BindingList<DPat> DeviceList { get; private set; }

        public SignalQuality[] Signals { get; private set; }

        /// <summary>
        /// Index of the slave that answered a signal-quality request last.
        /// </summary>
        public byte CurrentDevice { get; set; }

        public bool Mute { get; set; }
    }

    /// <summary>
    /// One link reading, the reply to GetSignalQuality: [baud index 0..4][signal dBuV][noise].
    /// </summary>
    public class SignalQuality
    {
        public byte BaudRate { get; set; }
        public byte SignalStrength { get; set; }
        public byte Noise { get; set; }

        /// <summary>
        /// N correlation in percent from the noise, as ZenleTia's DLL data computes NC.
        /// </summary>
        public int NCorelation { get { return (int)(100 / Math.Pow(10, Convert.ToDouble(Noise) / 20)); } }

        public override string ToString()
        {
            return String.Format("BaudRate:{0}, Signal:{1}dBuV, NC:{2}%", BaudRate, SignalStrength, NCorelation);
        }
    }
}
