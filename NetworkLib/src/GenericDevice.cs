using System.Threading;

namespace NetworkLib
{
    /// <summary>
    /// A device reached through a communication pattern, either directly (isLocal) or through its
    /// Parent. Its Protocol turns primitives into frames.
    /// </summary>
    public class GenericDevice : SavableObject
    {
        private BaseCommunicationPattern Com;
        private ProtocolBuilder _Protocol;

        public GenericDevice(bool isLocal = true, uint serialID = 0, string[] PropertyNames = null)
            : base(PropertyNames)
        {
            this.isLocal = isLocal;
            SerialID = serialID;
        }

        public virtual bool isLocal { get; protected set; }
        public virtual uint SerialID { get; set; }
        public virtual string UniqueIdentifier { get { return SerialID.ToString(); } }
        public GenericDevice Parent { get; private set; }

        public ProtocolBuilder Protocol
        {
            get { return _Protocol; }
            protected set
            {
                _Protocol = value;
                if (value != null)
                {
                    value.Device = this;
                    if (Com != null)
                        value.SetCom(Com);
                }
            }
        }

        public virtual void SetParent(GenericDevice parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// A device with no pattern of its own uses its parent's.
        /// </summary>
        public virtual BaseCommunicationPattern GetCom()
        {
            if (Com == null && Parent != null)
                return Parent.GetCom();
            return Com;
        }

        public virtual void LoadCom(BaseCommunicationPattern com)
        {
            Com = com;
            if (Protocol != null)
                Protocol.SetCom(com);
        }

        /// <summary>
        /// A primitive without bytes is framed by the Protocol, which records the frame on the
        /// primitive; the frame is then sent through the device's pattern.
        /// </summary>
        public virtual GenericPrimitiveReceived Request(RequestParameters RP)
        {
            if (RP.PrimitiveToSend == null && RP.P != null)
                RP.PrimitiveToSend = Protocol.BuildPrimitive(RP.P, RP.HandleMessageID);
            return GetCom().MakeRequest(RP);
        }
    }

    public abstract class ProtocolBuilder
    {
        public enum RequestType
        {
            Read,
            SingleRequesting = Read,
            RemoteRead,
            PowerLineRequesting = RemoteRead,
            Write,
            RemoteWrite
        }

        private static int LastMessageID;

        public GenericDevice Device { get; internal set; }
        public BaseCommunicationPattern Com { get; private set; }

        public void SetCom(BaseCommunicationPattern com)
        {
            Com = com;
            OnComSet();
        }

        /// <summary>
        /// With handleMessageID the primitive gets a fresh message ID before it is framed.
        /// </summary>
        public byte[] BuildPrimitive(BasePrimitiveSent prim, bool handleMessageID = true)
        {
            if (handleMessageID)
                prim.MessageID = (uint)Interlocked.Increment(ref LastMessageID);
            byte[] frame = GeneratePrimitive(prim);
            prim.RegisterCompletedPrimitive(frame);
            return frame;
        }

        protected abstract byte[] GeneratePrimitive(BasePrimitiveSent prim);
        protected abstract void OnComSet();
        public abstract uint GetMaxRequestLength(RequestType T);
    }
}
