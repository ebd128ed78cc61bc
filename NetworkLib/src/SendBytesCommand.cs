using System;

namespace NetworkLib
{
    /// <summary>
    /// Sends a ready-made frame to a device and keeps the reply in Prim. A missing reply or a
    /// nack is a command error; the completion event fires either way.
    /// </summary>
    public class SendBytesCommand : BaseProgressCommand
    {
        public GenericDevice Device { get; private set; }
        public GenericPrimitiveReceived Prim { get; private set; }
        private byte[] Data;
        private bool ExpectResponse = true;

        public SendBytesCommand(GenericDevice device, byte[] data, bool expectResponse = true)
        {
            Device = device;
            Data = data;
            ExpectResponse = expectResponse;
            description = "Sending " + Converter.ByteArrayToString(data);
        }

        protected SendBytesCommand(GenericDevice device)
        {
            Device = device;
        }

        /// <summary>
        /// Raw bytes carry no message ID, so the first frame that arrives is taken as the reply.
        /// </summary>
        protected virtual RequestParameters GetRequest()
        {
            return new RequestParameters(Data, AbortState, false, null, ExpectResponse);
        }

        protected override void OnDo()
        {
            currentStep = description;
            Prim = Device.Request(GetRequest());
            if (bAbort || !ExpectResponse)
                return;
            if (Prim == null)
                RaiseCommandError(new CommandEventArgs(CommandEvent.Error, "Request timed out"));
            else if (!Prim.isAck)
                RaiseCommandError(new CommandEventArgs(CommandEvent.Error, Prim.BuildComment()));
            else
                progress = 100;
        }

        public override void Dispose()
        {
            Device = null;
            base.Dispose();
        }
    }

    /// <summary>
    /// Sends one primitive, framed by the device's protocol, and keeps the reply in Prim.
    /// </summary>
    public class SendPrimitiveCommand : SendBytesCommand
    {
        private BasePrimitiveSent Primitive;

        public SendPrimitiveCommand(GenericDevice device, BasePrimitiveSent prim) : base(device)
        {
            Primitive = prim;
            description = prim.Comment;
        }

        protected override RequestParameters GetRequest()
        {
            return new RequestParameters(Primitive, AbortState);
        }
    }
}
