/*
 * Reads a list of register elements from one device in batches, filling each element from the
 * bytes of the device's replies. The elements are kept sorted by their index, and each request
 * covers one run of consecutive indices no longer than the protocol's maximum request length
 * allows. Reading runs from startIndex up to endIndex, both positions in the sorted list, which
 * the limit setters can narrow. currentIndex is shared under a lock with callers of setMinLimit,
 * and the end rule decides whether reading stops when the range is covered, stops at an end
 * element, or starts again after PollPeriod until aborted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
namespace NetworkLib
{
    public class ReadListCommand : BaseProgressCommand
    {
        public ushort currentIndex { get; private set; }
        /// <summary>
        /// Clamps currentIndex to the last element, because after a full read currentIndex equals
        /// the element count; returns null for an empty list.
        /// </summary>
        public RegisterData currentElement { get { return elements.Count == 0 ? null : elements[currentIndex < elements.Count ? currentIndex : elements.Count - 1]; } }
        public ReadOnlyCollection<RegisterData> Elements { get { return elements.AsReadOnly(); } }
        EndsOn endRule =  EndsOn.NoMoreElements;
        List<RegisterData> elements = new List<RegisterData>();
        RegisterParams reg;
        ushort startIndex;
        ushort endIndex;
        object AditionalParameters;
        /// <summary>
        /// Milliseconds slept between passes when the end rule is Abort; 0 restarts with no pause.
        /// </summary>
        public int PollPeriod = 0;
        public ReadListCommand(GenericDevice Target, ICollection<RegisterData> Items, EndsOn EndRule = EndsOn.NoMoreElements, object aditionalParameters = null)
        {
            device = Target;
            endRule = EndRule;
            AditionalParameters = aditionalParameters;
            // Sorts the items and sets the range to cover them all; with no items reg stays null,
            // so OnDo sends nothing.
            setCollection(Items);
            if (Items.Count > 0)
            {
                description = new StringBuilder().Append("Fetching List of ").Append(Items.First().Description).Append(" From ").Append(Target.UniqueIdentifier).ToString();
                reg = elements[0].Register;
            }
            
        }
        public ReadListCommand(GenericDevice Target, RegisterData Item, EndsOn EndRule = EndsOn.NoMoreElements, object aditionalParameters = null) : this(Target, new List<RegisterData>() { Item }, EndRule, aditionalParameters)
        {
            // Runs after the list constructor, so it replaces that description and sets reg again
            // from the single item.
            description = new StringBuilder().Append("Fetching ").Append(Item.Description).Append(" From ").Append(Target.UniqueIdentifier).ToString();
            reg = Item.Register;
        }
        protected void setRegister(RegisterParams Reg)
        {
            if (isRunning) throw new InvalidOperationException("Can't change the register while running");
            reg = Reg;
        }
        protected void setEndRule(EndsOn endRule) { this.endRule = endRule; }
         protected void setCollection(ICollection<RegisterData> elements)
        {
            // Guarded by DoingRequests rather than isRunning, so the list is locked only while
            // DoRequest is in its loop.
            if (DoingRequests) throw new InvalidOperationException("Can't change the collection while running");
            this.elements.Clear();
            this.elements.AddRange(elements.OrderBy(e => e.index));
            startIndex = 0;
            endIndex = (ushort)this.elements.Count;
        }
        /// <summary>
        /// Can only shrink the range, e.g. endIndex 100 with limit 40 gives 40, and a later limit
        /// of 60 leaves 40; a negative limit changes nothing.
        /// </summary>
        public void setMaxLimit(int limit = -1)
        {
            if(limit >= 0) endIndex = Math.Min((ushort)limit, endIndex);
        }
        /// <summary>
        /// Can only raise the start, and moves currentIndex forward so a read in progress skips the
        /// excluded elements.
        /// </summary>
        public void setMinLimit(int limit = -1)
        {
            if (limit >= 0) startIndex = Math.Max((ushort)limit, startIndex);
            lock (currentIndex_lock) currentIndex = Math.Max(currentIndex, startIndex);
        }
        protected override void OnDo()
        {
            if (reg != null) DoRequest();
        }
        protected void DoRequest()
        {
            uint maxLength;
            ushort maxElements;
            List<GenericDevice> targets;
            BasePrimitiveSent sent;
            bool _continue = true;
            // The bit flag comes from the first element's register, while sizes below come from
            // reg.
            bool bitElements = elements[0].Register.RegisterSpecialParams.HasFlag(RegisterDetail.ElementSizeInBits);
            DoingRequests = true;
            GenericPrimitiveReceived resp = null;
            while (!bAbort&&_continue)
            {
                do
                {
                    ushort index;
                    lock (currentIndex_lock) index = currentIndex;
                    maxLength = device.Protocol.GetMaxRequestLength(device.isLocal ? ProtocolBuilder.RequestType.Read : ProtocolBuilder.RequestType.RemoteRead);
                    // Element count per request, e.g. a maximum of 240 with ElementLength 4 gives
                    // 60 elements, or 480 when element sizes are in bits.
                    maxElements = (ushort)((double)maxLength / reg.ElementLength * (bitElements ? 8 : 1));
                    // The batch starts at list position index and ends at a gap in element
                    // indices, at endIndex or at maxElements.
                    var sequence = getSequenceAt(index, maxElements);
                    var first = sequence[0];
                    currentStep = String.Format("Reading {0} element(s) at {1}", sequence.Count, first.index);
                    targets = new List<GenericDevice>() { device };
                    sent = new BasePrimitiveSent();
                    sent.SetTargets(targets);
                    sent.AditionalParams = AditionalParameters;
                    sent.Register = reg;
                    sent.ElementCount = sequence.Count;
                    sent.FirstElement = first.index;
                    sent.Address = device.SerialID;
                    resp = device.Request(new RequestParameters(sent,AbortState));
                    if (bAbort) break;
                    if (resp != null)
                    {
                        if (resp.isResponse && resp.isAck)
                        {
                            if (resp.RawData == null)
                            {
                                AppMessage.Reporter.Report("Error Receiving Data In ReadList Command");
                                // Leaves only the inner loop, so with the Abort end rule the outer
                                // loop still restarts from startIndex.
                                break;
                            }
                            var raw = resp.RawData.ToArray();
                           
                            ushort updated = 0;
                            if (bitElements)updated = updateBitElements(raw, sequence);
                            else updated = updateElements(raw, sequence);
                            // Takes the maximum so a start raised meanwhile by setMinLimit is not
                            // moved back.
                            lock (currentIndex_lock) currentIndex = (ushort)Math.Max(currentIndex, updated + index);
                            if (resp.isULAck) RaiseCommandWarning("Unexpected Length Ack");
                        }
                        else
                        {
                            string comment = resp.BuildComment();
                            currentStep = comment;
                            RaiseCommandError(new CommandEventArgs(CommandEvent.Error, comment));
                            return;
                        }

                    }
                    else
                    {
                        RaiseCommandError(new CommandEventArgs(CommandEvent.Error, "Request timed out"));
                        return;
                    }
                    var totalelements = (endIndex - startIndex);
                    // Measured over the current range, e.g. start 0, end 100 and currentIndex 25
                    // give 25; an empty range counts as 100.
                    var progress = totalelements == 0 ? 100 : (currentIndex - startIndex) / (float)totalelements * 100f;
                    if (progress > 100f) progress = 100f;
                    if (this.progress != progress)
                    {
                        this.progress = progress;
                    }
                } while (!bAbort && currentIndex < endIndex);
                // With the Abort end rule reading loops forever, each pass starting again at
                // startIndex after PollPeriod, until bAbort is set.
                if (!bAbort && endRule == EndsOn.Abort)
                {
                    this.currentIndex = startIndex;
                    _continue = true;
                    Sleep(PollPeriod, false);
                }
                else
                {
                    _continue = false;
                }
            }
            currentStep = String.Format("Read {0} element(s)", endIndex - startIndex);
            DoingRequests = false;
        }
        /// <summary>
        /// Splits the reply into ElementLength-byte slices, one per element in order; a reply
        /// shorter than the batch leaves the missing bytes zero. Every element of the batch is
        /// parsed and counted, even after an end element.
        /// </summary>
        ushort updateElements(byte[] data, List<RegisterData> sequence)
        {
            currentStep = String.Format("Parsing {0} element(s)", sequence.Count);
            bool ended = false;
            int i = 0;
             for(i= 0; i<sequence.Count;i++)
             {
                 var raw = new byte[reg.ElementLength];
                 var current = sequence[i];
                 current.Tag = true;
                 for (int byteIndex = i * reg.ElementLength; byteIndex - i * reg.ElementLength < raw.Length && byteIndex < data.Length; byteIndex++)
                {
                    raw[byteIndex - i * reg.ElementLength] = data[byteIndex];
                }
                 current.fromByte(raw);
                 // Only the first end element sets the limit; endIndex becomes its list position,
                 // so the read loop stops before that element.
                 if (!ended && current.isEnd && endRule == EndsOn.EndElementFound)
                 {
                     ended = true;
                     setMaxLimit(elements.IndexOf(sequence[i]));
                     currentStep = String.Format("End found at {0}", current.index);
                 }
             }
             return (ushort)i;
        }
        /// <summary>
        /// Parses one element per GetBits call until the batch is done or an end element is found.
        /// A parse error is raised as a command error, but the element is still marked and counted.
        /// </summary>
        ushort updateBitElements(byte[] data, List<RegisterData> sequence)
        {
            currentStep = String.Format("Parsing {0} element(s)", sequence.Count);
            var browser = new BitBrowser(data);
            bool ended = false;
            int i = 0;
            while (i < sequence.Count && !ended)
            {
                var current = sequence[i];
                current.Tag = true;
                try
                {
                    byte[] raw = browser.GetBits(0, reg.ElementLength);
                    current.fromByte(raw);
                }
                catch(Exception e)
                {
                    RaiseCommandError(new CommandEventArgs(CommandEvent.Error, "Parsing Error: "+e.Message));
                }
                
                // An end element is not counted, so the returned count stops just before it and
                // endIndex is set to its list position.
                ended = current.isEnd && endRule == EndsOn.EndElementFound; 
                if (!ended)
                {
                    i++;
                }
                else
                {
                    setMaxLimit(elements.IndexOf(sequence[i]));
                    currentStep = String.Format("End found at {0}", current.index);
                }
            }
            return (ushort)i;
        }
        /// <summary>
        /// Collects consecutive list entries whose element indices rise by one from the first, e.g.
        /// indices 5, 6, 7, 9 give a batch of 5 to 7. index must be below the element count.
        /// </summary>
        List<RegisterData> getSequenceAt(ushort index, ushort max)
         {
             var sequence = new List<RegisterData>();
             var first = elements[index++];
             sequence.Add(first);
             while (index<endIndex && elements[index].index == first.index + sequence.Count && sequence.Count<max)
             {
                 sequence.Add(elements[index++]);
             }
             return sequence;
         }
        /// <summary>
        /// Drops the device, elements, register and extra parameters before the base cleanup.
        /// </summary>
        public override void Dispose()
        {
            device = null;
            elements.Clear();
            reg = null;
            AditionalParameters = null;
            base.Dispose();
        }
        protected GenericDevice device;
        /// <summary>
        /// Guards currentIndex between the reading loop and setMinLimit.
        /// </summary>
        object currentIndex_lock = new object();
        bool DoingRequests=false;
    }   
}
