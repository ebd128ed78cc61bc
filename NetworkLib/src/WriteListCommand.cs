using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NetworkLib
{
    /// <summary>
    /// The write twin of ReadListCommand: consecutive indexes are written in one request each, as
    /// long as the protocol's budget allows, with the elements' bytes as the request data.
    /// </summary>
    public class WriteListCommand : BaseProgressCommand
    {
        EndsOn endRule = EndsOn.NoMoreElements;
        List<RegisterData> elements = new List<RegisterData>();
        RegisterParams reg;
        object AditionalParameters;
        protected GenericDevice device;

        public WriteListCommand(GenericDevice Target, ICollection<RegisterData> Items, EndsOn EndRule = EndsOn.NoMoreElements, object aditionalParameters = null)
        {
            device = Target;
            endRule = EndRule;
            AditionalParameters = aditionalParameters;
            elements.AddRange(Items.OrderBy(e => e.index));
            if (elements.Count > 0)
            {
                description = new StringBuilder().Append("Writing List of ").Append(elements[0].Description).Append(" To ").Append(Target.UniqueIdentifier).ToString();
                reg = elements[0].Register;
            }
        }

        public WriteListCommand(GenericDevice Target, RegisterData Item, EndsOn EndRule = EndsOn.NoMoreElements, object aditionalParameters = null) : this(Target, new List<RegisterData>() { Item }, EndRule, aditionalParameters)
        {
            description = new StringBuilder().Append("Writing ").Append(Item.Description).Append(" To ").Append(Target.UniqueIdentifier).ToString();
        }

        protected override void OnDo()
        {
            int index = 0;
            while (reg != null && !bAbort && index < elements.Count)
            {
                uint maxLength = device.Protocol.GetMaxRequestLength(device.isLocal ? ProtocolBuilder.RequestType.Write : ProtocolBuilder.RequestType.RemoteWrite);
                int maxElements = Math.Max(1, (int)(maxLength / reg.ElementLength));
                var sequence = new List<RegisterData>() { elements[index] };
                while (index + sequence.Count < elements.Count && sequence.Count < maxElements
                    && elements[index + sequence.Count].index == sequence[0].index + sequence.Count)
                {
                    sequence.Add(elements[index + sequence.Count]);
                }
                currentStep = String.Format("Writing {0} element(s) at {1}", sequence.Count, sequence[0].index);
                var sent = new BasePrimitiveSent();
                sent.SetTargets(new List<GenericDevice>() { device });
                sent.AditionalParams = AditionalParameters;
                sent.Register = reg;
                sent.ElementCount = sequence.Count;
                sent.FirstElement = sequence[0].index;
                sent.Address = device.SerialID;
                sent.Data = sequence.SelectMany(e => e.toByte()).ToArray();
                var resp = device.Request(new RequestParameters(sent, AbortState));
                if (bAbort) break;
                if (resp == null)
                {
                    RaiseCommandError(new CommandEventArgs(CommandEvent.Error, "Request timed out"));
                    return;
                }
                if (!(resp.isResponse && resp.isAck))
                {
                    string comment = resp.BuildComment();
                    currentStep = comment;
                    RaiseCommandError(new CommandEventArgs(CommandEvent.Error, comment));
                    return;
                }
                // Written elements are in sync with the device; the ack's payload goes to each.
                foreach (var element in sequence)
                {
                    element.Tag = true;
                    if (resp.RawData != null)
                        element.fromAckByte(resp.RawData.ToArray());
                }
                if (resp.isULAck) RaiseCommandWarning("Unexpected Length Ack");
                index += sequence.Count;
                progress = index * 100f / elements.Count;
            }
            currentStep = String.Format("Wrote {0} element(s)", index);
        }

        public override void Dispose()
        {
            device = null;
            elements.Clear();
            reg = null;
            AditionalParameters = null;
            base.Dispose();
        }
    }
}
