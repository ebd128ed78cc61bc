/*
 * Describes one outgoing request: the register, element range, payload and target devices it was
 * built for, plus the complete frame bytes once they are registered. Its Comment property turns
 * these into a readable log line. A request counts as a read when Data is null or empty and as a
 * write otherwise, and the line is prefixed with REMOTE when the first target is not local. A
 * caller can replace the generated text by setting Comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;

namespace NetworkLib
{
    public class BasePrimitiveSent
    {
        public byte[] Data = new byte[0];

        public BasePrimitiveSent()
        {
            FullPrimitive = new byte[]{};
        }
        protected string NonDefaultComment;
        public byte[] FullPrimitive
        {
            get;
            private set;
        }
        /// <summary>
        /// Stores the final frame bytes. ModBusPrimitiveReceived.isResponseFor reads index 1 of
        /// this array, so a request must be registered before responses are matched to it.
        /// </summary>
        public void RegisterCompletedPrimitive(byte[] fullPrim)
        {
            FullPrimitive = fullPrim;
        }
        public ReadOnlyCollection<GenericDevice> Targets
        {
            get;
            protected set;
        }
        /// <summary>
        /// AsReadOnly wraps the given list rather than copying it, so later changes to that list
        /// show through Targets.
        /// </summary>
        public virtual void SetTargets(List<GenericDevice> targets)
        {
            Targets = targets.AsReadOnly();
        }
        public virtual RegisterParams Register { get; set;}
        public virtual int FirstElement { get; set;}
        public virtual int ElementCount { get; set;}
        public virtual uint MessageID { get; set;}
        public virtual uint Address { get; set;}
        public Object AditionalParams { get; set; }

        public override string ToString()
        {
            return Comment;
        }

        /// <summary>
        /// Setting a non-null text makes the getter return it unchanged, and setting null brings
        /// back the generated text. Without a Register the generated text is empty.
        /// </summary>
        public virtual string Comment
        {
            get
            {
                if (NonDefaultComment != null)
                    return NonDefaultComment;
                StringBuilder sb = new StringBuilder();
                if (Register == null)
                    return "";
                bool isRead = ((Data == null) || (Data.Length == 0));
                bool isRemote = false;
                if ((Targets != null) && (Targets.Count > 0))
                    isRemote = !Targets[0].isLocal;
                string RemoteComment = "";
                if (isRemote)
                {
                    sb.Append("REMOTE ");
                    RemoteComment = " {" + Targets[0].UniqueIdentifier + "} ";
                }
                if (isRead)
                {
                    sb.Append("READ ");
                    sb.Append(RemoteComment);
                    sb.Append(Register.RegisterName);
                    sb.Append(", from ");
                    // The upper bound is FirstElement plus ElementCount, an exclusive end:
                    // FirstElement 10, ElementCount 4 and ElementLength 2 give "from 10 to 14 (8
                    // bytes)".
                    sb.Append(FirstElement.ToString());
                    sb.Append(" to ");
                    sb.Append((this.FirstElement + this.ElementCount).ToString());
                    sb.Append(" (");
                    sb.Append((this.ElementCount * this.Register.ElementLength).ToString());
                    if(Register.RegisterSpecialParams.HasFlag(RegisterDetail.ElementSizeInBits))
                        sb.Append(" bits)");
                    else
                        sb.Append(" bytes)");
                }
                else
                {
                    sb.Append("WRITE ");
                    sb.Append(RemoteComment);
                    sb.Append(Register.RegisterName);
                    sb.Append(", from ");
                    sb.Append(FirstElement.ToString());
                    sb.Append(" to ");
                    sb.Append((this.FirstElement + this.ElementCount).ToString());
                    sb.Append(" (");
                    sb.Append((this.ElementCount * this.Register.ElementLength).ToString());
                    sb.Append(" bytes)");
                    sb.Append(" data: {");
                    // Each payload byte is printed as two hex digits followed by a space, so Data
                    // {0x01, 0xAB} appears as "{01 AB }".
                    for (int k = 0; k < Data.Length; k++)
                    {
                        sb.Append(Data[k].ToString("X2"));
                        sb.Append(' ');
                    }
                    sb.Append('}');
                }
                return sb.ToString();
            }
            set
            {
                NonDefaultComment = value;
            }
        }

    }
}
