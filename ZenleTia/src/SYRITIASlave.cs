using System;
using NetworkLib;

namespace ZenleTia
{
    /// <summary>
    /// One SYRITIA power-line chip. A local chip is wired to the PC; a remote one (isLocal false)
    /// has the master as its Parent, is reached through the master's link, and is addressed by its
    /// MAC.
    /// </summary>
    public class SYRITIASlave : GenericDevice
    {
        /// <summary>
        /// A null com means the chip uses its parent's.
        /// </summary>
        public SYRITIASlave(BaseCommunicationPattern com, bool isLocal, uint serialID, PhaseEnum phase)
            : base(isLocal, serialID)
        {
            Phase = phase;
            Mac = new SYRITIAChipMac();
            SoftwareVersion = new FirmwareVersion();
            Group = new GroupID();
            Protocol = new SYRITIAProtocolBuilder();
            if (com != null)
                LoadCom(com);
        }

        public PhaseEnum Phase { get; private set; }

        public SYRITIAChipMac Mac { get; private set; }

        public FirmwareVersion SoftwareVersion { get; private set; }

        public GroupID Group { get; private set; }

        public string LastRegisterAccessed { get; set; }

        private bool _LegacyMode;
        /// <summary>
        /// A remote chip follows its master's mode. Setting the mode raises ModeChanged.
        /// </summary>
        public bool LegacyMode
        {
            get
            {
                SYRITIASlave master = Parent as SYRITIASlave;
                return (isLocal || master == null) ? _LegacyMode : master.LegacyMode;
            }
            set
            {
                _LegacyMode = value;
                if (ModeChanged != null)
                    ModeChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler ModeChanged;

        /// <summary>
        /// The MAC in hex; the protocol builder sends it as the remote address.
        /// </summary>
        public override string UniqueIdentifier
        {
            get { return Mac.MacAddress; }
        }
    }
}
