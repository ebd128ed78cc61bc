/*
 * Fetches the raw PLRX buffer for one chip by sending a ReadPLRXBuffer request to the chip's
 * parent and keeping the reply bytes in PLRXData, which stays null when no reply comes.
 */
using System;
using System.Collections.ObjectModel;
using NetworkLib;

namespace ZenleTia.Commands
{
    public class ReadPLRXCommand : BaseProgressCommand
    {
        SYRITIASlave SYRITIAChip;
        public ReadOnlyCollection<Byte> PLRXData { get; private set; }
        public ReadPLRXCommand(SYRITIASlave _SYRITIAChip)
            : base()
        {
            SYRITIAChip = _SYRITIAChip;
            description="Reading PLRX From "+SYRITIAChip.Mac.MacAddress;
        }

        protected override void OnDo()
        {
        	
            var request = new SYRITIAPrimitiveSent();
            request.Command = SYRITIACommands.ReadPLRXBuffer;
            request.Register =null;
            
            var target = new System.Collections.Generic.List<GenericDevice>();
            target.Add(SYRITIAChip.Parent);
            request.SetTargets(target);
            
            // A local chip is addressed by its own serial ID and a remote one by its parent's;
            // either way the request targets the parent.
            if (SYRITIAChip.isLocal)
                request.Address = SYRITIAChip.SerialID;
            else
                request.Address=SYRITIAChip.Parent.SerialID;
            var recieved = SYRITIAChip.Request(new RequestParameters(request, AbortState));

            if (recieved != null)
                PLRXData = new ReadOnlyCollection<byte>(recieved.RawData);
        }
    }
}
