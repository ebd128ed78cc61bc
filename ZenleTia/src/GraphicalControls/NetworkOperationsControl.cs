using System.Windows.Forms;
using NetworkLib;

namespace ZenleTia.GraphicalControls
{
    public partial class NetworkOperationsControl : DeviceGraphicControlHack
    {
        public NetworkOperationsControl()
        {
            InitializeComponent();
            // Both registers are shown in hex. Each viewer docks to the top after the one before
            // it, so the last one added, NetworkKey, ends up above ProtectedPreamble.
            UshortRegisterViewerControl urv = new UshortRegisterViewerControl("ProtectedPreamble");
            urv.udValue.Hexadecimal = true;
            pnUshortRegisters.Controls.Add(urv);
            urv.Dock = DockStyle.Top;

            urv = new UshortRegisterViewerControl("NetworkKey");
            urv.udValue.Hexadecimal = true;
            pnUshortRegisters.Controls.Add(urv);
            urv.Dock = DockStyle.Top;
        }

        /// <summary>
        /// Accepts only SYRITIAMaster but never sets ControlDevice here.
        /// </summary>
        protected override bool LoadDevice(GenericDevice R)
        {
            return R is SYRITIAMaster;
        }

       
    }
}
