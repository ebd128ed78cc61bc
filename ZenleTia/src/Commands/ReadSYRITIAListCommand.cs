/*
 * Reads or writes a sorted list of register elements on a local chip, or over the power line on a
 * remote one, in batches sized to the protocol's maximum request length. DoRequest locks the
 * master and takes a run of consecutive indexes from currentIndex, then sends it. For a remote
 * device it waits for the master's new-message event before fetching the answer from the PLRX
 * buffer. updateElements, updateBitElements or ackElements decode each reply into the elements;
 * currentIndex and progress then advance until endIndex, or wrap for EndLess. The protected
 * setters shape the range, and under SequenceEnd a parsed end element shrinks it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using NetworkLib;

namespace ZenleTia.Commands
{
    /// <summary>
    /// A list command that supports the SYRITIA Chips.
    /// </summary>
    public class ReadSYRITIAListCommand : ComplexProcedureCommand
    {
    	/// <summary>
    	/// Upper bound on the single-unit waits for the power-line event, shared by every instance:
    	/// with 30000 the wait gives up after 30000 Sleep calls.
    	/// </summary>
    	public static int PLTimeOut=30000;
        private EndsOn endRule;
        private RegisterParams reg;
        private ushort startIndex;
        private ushort endIndex;
        private object AditionalParameters;
        /// <summary>
        /// this will be refreshed for each new element.
        /// </summary>
        private List<RegisterData> elements = new List<RegisterData>();

        /// <summary>
        /// Position in the sorted elements list, not the elements' own index value, of the next
        /// element to request.
        /// </summary>
        public ushort currentIndex { get; private set; }
        private object currentIndex_lock = new object();
        
        public RegisterData currentElement
        {
        	get 
        	{
        	 if(elements.Count==0) 
        	 	return null;
        	 else
        	 {
        	 	// Clamped to the last element because after a full read currentIndex equals the
        	 	// count: with five elements and currentIndex 5, element 4 is returned.
        	 	int elementIndex=currentIndex>=elements.Count?elements.Count-1:currentIndex;
        	 	return elements[elementIndex];
        	 }
       		}
        }
        
        public System.Collections.ObjectModel.ReadOnlyCollection<RegisterData> Elements
        {
        	get
        	{
        		return elements.AsReadOnly();
        	}
        }
        protected GenericDevice device;

        public SYRITIASlave currentDevice { get { return device as SYRITIASlave; } }
        
        #region Construction
        /// <summary>
        /// Constructs a Read List Command.
        /// </summary>
        /// <param name="Target">the device you need to read data from</param>
        /// <param name="Items">a list of items that you are trying to read</param>
        /// <param name="EndRule">specifies what to do when the namespace of elements is incomplete. See <see cref="EndsOn"/> </param>
        /// <remarks>the list will sorted automatically. make sure that elements in the list are of the same type</remarks>
        public ReadSYRITIAListCommand(GenericDevice Target, ICollection<RegisterData> Items, EndsOn EndRule=EndsOn.CollectionEnd,object aditionalParameters=null)
        {
            device = Target;
            endRule = EndRule;
            AditionalParameters=aditionalParameters;
            // setCollection sorts the items by index and sets the range to the whole list; the
            // register then comes from the first element after sorting.
            setCollection(Items);
            // With an empty collection reg stays null, so OnDo sends nothing.
            if(Items.Count>0)
            {
            	description = "Fetching List Of " + Items.First().Description;
            	reg = elements[0].Register;
            }
        }
        /// <summary>
        /// Constructs a Read List Command.
        /// </summary>
        /// <param name="Target">the device you need to read data from</param>
        /// <param name="Item">the item that you are trying to read</param>
        /// <param name="EndRule">specifies what to do when the namespace of elements is incomplete. See <see cref="EndsOn"/> </param>
        public ReadSYRITIAListCommand(GenericDevice Target, RegisterData Item, EndsOn EndRule=EndsOn.CollectionEnd, object aditionalParameters=null)
        {
            device = Target;
            endRule = EndRule;
            AditionalParameters=aditionalParameters;
            List<RegisterData> Items=new List<RegisterData>();
            Items.Add(Item);
            setCollection(Items);
            
            description = "Fetching " + Item.Description;
            reg = Item.Register;
        }
		#endregion
		#region Protected Setters
        /// <summary>
        /// This setter checks isRunning, while setCollection checks DoingRequests and setEndRule
        /// checks neither.
        /// </summary>
        protected void setRegister(RegisterParams Reg)
        {
            if (isRunning)
                throw new InvalidOperationException("Can't change the register while running");
            else
                reg = Reg;
        }

        protected void setEndRule(EndsOn endRule)
        {
            this.endRule = endRule;
        }
        
        protected void setCollection(ICollection<RegisterData> elements)
        {
            if (DoingRequests)
                throw new InvalidOperationException("Can't change the collection while running");
            else
            {
                // The range is reset to the full list, but currentIndex keeps its value.
                this.elements.Clear();
                this.elements.AddRange(from e in elements
                                       orderby e.index
                                       select e);
                this.startIndex = 0;
                this.endIndex = (ushort)this.elements.Count;
            }
        }

        public void setMaxLimit(int limit=-1)
        {
            if (limit >= 0)
            {
                // endIndex can only go down, and the default -1 leaves it unchanged. With 40
                // elements, setMaxLimit(12) sets 12, and a later setMaxLimit(20) keeps 12.
                this.endIndex= System.Math.Min((ushort)limit, endIndex);
            }
        }

        public void setMinLimit(int limit=-1)
        {
            if (limit >= 0)
            {
                // startIndex can only go up, and currentIndex is pushed up to it so the next
                // request starts no earlier.
                this.startIndex = System.Math.Max((ushort)limit, startIndex);
            }
            lock (currentIndex_lock)
            {
                currentIndex = System.Math.Max(currentIndex, startIndex);
            }
        }

        #endregion
		#region Execution
        /// <summary>
        /// the main fuction, it returns only when the list is read, on hard error or on abortion from the external caller.
        /// </summary>
        protected override void OnDo()
        {
            if (reg != null)
                DoRequest();
        }
        /// <summary>
        /// called from run by Inheritors. does the task...
        /// </summary>
        protected void DoRequest()
        {
            
           
            // Without a com link an error is raised and the method falls through to set progress
            // to 100.
            if (device.GetCom() == null)
                this.RaiseCommandError(new CommandEventArgs(CommandEvent.ErrorOccurred, "Com Not Initialized"));
            else
            {
                // Locks the master itself, or a slave's parent, so only one request sequence uses
                // a master's link at a time; a chip with no parent locks itself.
                lock (device.Parent ?? device)
                {
                    // The bit-mode flag comes from the first element's register and applies to
                    // every batch of this run.
                    bool bitMode = (elements[0].Register.RegisterSpecialParams).HasFlag(RegisterDetail.BitMode);
                    // DoingRequests makes setCollection refuse changes until the run ends or
                    // returns early.
                    DoingRequests = true;
                    bool doNextRequest = true;
                    GenericPrimitiveReceived recieved = null;
                    

                    while (doNextRequest && !bAbort)
                    {
                        ushort currentIndex;
                        // A snapshot of currentIndex, used to build the batch and later to advance
                        // the index by the elements done.
                        lock (currentIndex_lock)
                            currentIndex = this.currentIndex;
                        ProtocolBuilder.RequestType requestType=ProtocolBuilder.RequestType.SingleRequesting;
                        // Remote devices use the power-line request type, which selects the
                        // maximum passed back by GetMaxRequestLength.
                        if (!device.isLocal)
                        	requestType=ProtocolBuilder.RequestType.PowerLineRequesting;

                        uint maxPossible = device.Protocol.GetMaxRequestLength(requestType);
                        // The batch size is the maximum length divided by the element length,
                        // times 8 in bit mode: 64 and 4 give 16 elements, or 128 in bit mode.
                        ushort maxAllowedElements = (ushort)((double)maxPossible / (double)reg.ElementLength * (bitMode ? 8 : 1));

                        // The batch is a run of consecutive index values from the snapshot, so a
                        // gap in the indexes starts a new request.
                        var sequenceRequested = getSequenceAt(currentIndex, maxAllowedElements);
                        RegisterData requestedFirst = sequenceRequested[0];

                        currentStep = string.Format("Reading {0} element(s) at {1}", sequenceRequested.Count,requestedFirst.index);

                        List<GenericDevice> targets = new List<GenericDevice>();
                        targets.Add(device);

                        SYRITIAPrimitiveSent request = new SYRITIAPrimitiveSent();
                        // Local devices take the plain register commands and remote ones the
                        // remote variants; in write mode the elements' bytes are joined as the
                        // payload.
                        if(device.isLocal)
                        	request.Command = Write ? SYRITIACommands.WriteRegister : SYRITIACommands.ReadRegister;
                        else
                        	request.Command = Write ? SYRITIACommands.WriteRemoteRegister : SYRITIACommands.ReadRemoteRegister;
                        if (Write)
                            request.Data = sequenceRequested.SelectMany(r => r.toByte()).ToArray();
                        
                        request.SetTargets(targets);
                        request.AditionalParams=AditionalParameters;
                        request.Register = reg;
                        request.ElementCount = sequenceRequested.Count;
                        request.FirstElement = requestedFirst.index;
                        request.Address = device.SerialID;


                        #region PowerLine Ack Event

                        // A master event announcing a new power-line message, seen while the request
                        // is active, marks that the remote answer has arrived.
                        EventHandler<PrimEventArgs> handler = new EventHandler<PrimEventArgs>
                        (
                            delegate(object sender, PrimEventArgs e)
                            {
                                DLLMaster ev = e.Prim.isEvent ? ((RALDARENPrimitiveReceived)e.Prim).DLL as DLLMaster : null;
                                if (ev != null && ev.Event.HasFlag(DLLMaster.RALDARENEvent.NewPLMessageInQueue))
                                        CheckPLRX = true;
                            }
                        );

                        // The flag is cleared and the handler subscribed before sending, so an
                        // event that arrives during the request still counts. The handler is
                        // removed at the end of the iteration or before the legacy-mode return.
                        CheckPLRX = false;
                        device.GetCom().OnPrimitiveReceived += handler;

                        #endregion
						
                        do
                        {
                            doNextRequest = false;
                            recieved = device.Request(new RequestParameters(request, AbortState));
                            if (recieved != null && !recieved.isAck)
                            {
                                // A non-ack reply whose first raw byte is 34 makes the command
                                // read the PLRX buffer and resend the same request. Any other
                                // non-ack is reported as an error and ends this loop.
                                if (recieved.RawData.Count > 0 && recieved.RawData[0] == 34)
                                {
                                    doNextRequest = true;
                                    ReadPLRX();
                                }
                                else
                                {
                                    string reason = recieved.BuildComment();
                                    this.currentStep = reason;
                                    this.RaiseCommandError(new CommandEventArgs(CommandEvent.ErrorOccurred, reason));
                                }
                            }
                        } while (doNextRequest &&!bAbort);

                        // Only an acked remote request waits for the master's new-message event,
                        // polling CheckPLRX once per Sleep. Passing PLTimeOut iterations nulls the
                        // reply, which is reported below as a time-out.
                        if (!device.isLocal && recieved != null && recieved.isAck && !bAbort)
                        {
                            this.currentStep += "  (Waiting for Event)";
                            int count = 0;
                            while (!CheckPLRX && !bAbort)
                            {
                                Sleep(1, false);
                                count++;
                                if (count > PLTimeOut)
                                {
                                    recieved = null;
                                    break;
                                }
                            }
                            
                            // currentDevice is the device cast to SYRITIASlave. A legacy-mode
                            // slave ends the run with an error; otherwise, unless the wait timed
                            // out, the answer is replaced by the PLRX buffer contents.
                            if(currentDevice.LegacyMode)
                            {
                            	this.RaiseCommandError(new CommandEventArgs(CommandEvent.ErrorOccurred, "Unsupported Operation"));
                            	device.GetCom().OnPrimitiveReceived -= handler;
                            	DoingRequests = false;
                            	return;
                            }
                            else if (recieved != null)
                                recieved = ReadPLRX();
                        }
						

                        device.GetCom().OnPrimitiveReceived -= handler;


                        bool dataError = false;
                        if (!bAbort)
                        {
                            if (recieved != null)
                            {
                                if (recieved.isResponse && recieved.isAck)
                                {
                                    // An acked response with no raw data is a data error: no
                                    // element changes, and the decision below stops the run unless
                                    // the end rule is EndLess.
                                    if (recieved.RawData == null)
                                    {
                                        AppMessage.Reporter.Report("Error in Received Data In ReadList Command");
                                        dataError = true;
                                    }
                                    else
                                    {
                                    // A local reply is the element data itself; a remote reply
                                    // puts a header before it.
                                    byte[] fullresult = recieved.RawData.ToArray();
                                    byte[] result = new byte[0];
                                    if (device.isLocal)
                                        result = recieved.RawData.ToArray();
                                    else
                                    {
                                    	// Remote layout: byte 0 is the message ID, bytes 1 to 6
                                    	// the MAC, byte 7 the status, and data starts at byte 9.
                                    	// ID and MAC mismatches only warn, one warning per
                                    	// differing MAC byte. A 13-byte reply with status 0x80
                                    	// yields 4 data bytes.
                                    	if(fullresult.Length>=9)
                                    	{
                                    		if(fullresult[0]!=request.MessageID)
                                    			RaiseCommandWarning("PowerLine ID does not Match!");
                                    		byte[] mac=currentDevice.Mac.toByte();
                                    		for(int i=0;i<6;i++)
                                    			if(mac[i]!=fullresult[i+1])
                                    				RaiseCommandWarning("Mac does not Match!");
                                    		// Status 0x80 is the only one accepted.
                                    		if(fullresult[7]!=0x80)
                                    		{
                                    			StringBuilder sb=new StringBuilder();
                                    			sb.Append(fullresult[7].ToString("X2"));
                                    			sb.Append(" ");
                                    			sb.Append(RALDARENPrimitiveReceived.NackInfo.GetNack(fullresult[7]));
                                    			// A failed status is a data error: the elements are
                                    			// left as they were.
                                    			RaiseCommandError(new CommandEventArgs(CommandEvent.ErrorOccurred, sb.ToString()));
                                    			dataError = true;
                                    		}
                                    		else
                                    		{
                                    			result = new byte[fullresult.Length-9];
                                    			for(int i=0;i<fullresult.Length-9;i++)
                                    				result[i]=fullresult[i+9];
                                    		}
                                    	}
                                    	else
                                    	{
                                    		AppMessage.Reporter.Report("Error in Received Data In ReadList Command");
                                    		dataError = true;
                                    	}
                                    }
                                    if (!dataError)
                                    {
                                    ushort elementsDone;
                                    			// Write replies go to ackElements, bit-mode reads to
                                    			// updateBitElements and byte reads to
                                    			// updateElements; each returns how many elements of
                                    			// the batch it consumed.
                                    			if(Write)
                                    				elementsDone=ackElements(result, sequenceRequested);
                                    			else if(bitMode)
                                    				elementsDone=updateBitElements(result, sequenceRequested);
                                    			else
                                    				elementsDone=updateElements(result, sequenceRequested);

                                    // The larger of the current value and snapshot plus done is
                                    // kept, so a start raised meanwhile by setMinLimit is not
                                    // lost: snapshot 10 with 16 done gives 26.
                                    lock (currentIndex_lock)
                                        this.currentIndex = (ushort)Math.Max(this.currentIndex,(elementsDone+currentIndex));
                                    // An isULAck reply still counts as success and only adds a
                                    // warning.
                                    if (recieved.isULAck)
                                        RaiseCommandWarning("Unexpected Length Ack");
                                    }
                                    }
                                }
                                else
                                {
                                    // A reply that is not an acked response ends the run, with its
                                    // own comment as the error.
                                    string reason = recieved.BuildComment();
                                    this.currentStep = reason;
                                    this.RaiseCommandError(new CommandEventArgs(CommandEvent.ErrorOccurred, reason));
                                    DoingRequests = false;
                                    return;
                                }

                            }
                            else
                            {
                            	// A null reply, whether from the request or from the event wait,
                            	// ends the run as a time-out.
                            	this.RaiseCommandError(new CommandEventArgs(CommandEvent.ErrorOccurred, "Transaction timed out"));
                                DoingRequests = false;
                                return;
                            }
                            
                            
                            if (!dataError)
                            {
                            // Progress is the share of startIndex..endIndex covered, clamped to
                            // 100: start 0, end 40 and currentIndex 26 give 65, and an empty range
                            // gives 100.
                            float range = endIndex - startIndex;
                            float current = range == 0 ? 100 : (this.currentIndex - startIndex) / range * 100;
                            if (current > 100)
                                current = 100;
                            if (progress != current)
                                progress = current;
                            }
                        }

                        // Another batch follows while elements remain. After the last one, or
                        // after a data error, EndLess restarts at startIndex and any other rule
                        // stops.
                        if (!bAbort && !dataError && (this.currentIndex < endIndex)) // next request
                            doNextRequest = true;
                        else if (!bAbort && endRule == EndsOn.EndLess)
                        {
                            this.currentIndex = startIndex;
                            doNextRequest = true;
                        }
                        else
                            doNextRequest = false;

                    }

                    if (!bAbort)
                        currentStep = string.Format("Read {0} element(s)", endIndex - startIndex);
                    DoingRequests = false;
                    
                }
            }
            // Reached on completion, on abort and when the com link is missing; the early error
            // returns skip it.
            progress = 100;
        }

		/// <summary>
		/// Sends a ReadPLRXBuffer request addressed to the device's parent, through the device's
		/// own Request, and returns the reply or null.
		/// </summary>
		private GenericPrimitiveReceived ReadPLRX()
		{
		    SYRITIAPrimitiveSent request = new SYRITIAPrimitiveSent();
		    request.Command = SYRITIACommands.ReadPLRXBuffer;
		    request.Register =null;
		    List<GenericDevice> targets = new List<GenericDevice>();
		    targets.Add(device.Parent);
		    request.SetTargets(targets);
		    request.Address =device.Parent.SerialID;
		    return device.Request(new RequestParameters(request, AbortState));
		}

		#endregion
		#region Parsing
        ushort updateElements(byte[] data, List<RegisterData> sequence)
        {
            if (!bAbort)
                currentStep = string.Format("Parsing {0} element(s)", sequence.Count);
            bool end = false;
            int seqnext=0;
            
            for (;seqnext<sequence.Count;seqnext++)
            {
                // Each element gets a fresh buffer, so a reply shorter than the batch leaves the
                // missing bytes zero.
                byte[] rawData = new byte[reg.ElementLength];
                var current = sequence[seqnext];
                
                // Element n takes the bytes from n*ElementLength up to the next element: with
                // ElementLength 2, element 3 takes bytes 6 and 7.
                for (int originalIndex = seqnext*reg.ElementLength; originalIndex - seqnext * reg.ElementLength < rawData.Length && originalIndex < data.Length; originalIndex++)
                {
                    rawData[originalIndex - seqnext * reg.ElementLength] = data[originalIndex];
                }
                current.fromByte(rawData);
                // Under SequenceEnd the first end element sets endIndex to its position in the
                // list, which stops further batches. The rest of this batch is still decoded and
                // counted.
                if (!end && current.isEnd && this.endRule == EndsOn.SequenceEnd)
                {
                    end = true;
                    setMaxLimit(this.elements.IndexOf(sequence[seqnext]));
                    currentStep = string.Format("End found at {0}", current.index);
                }
            }
            // Returns the batch size, since every element of the batch is decoded.
            return (ushort)seqnext;
        }
        ushort updateBitElements(byte[] data, List<RegisterData> sequence)
        {
            currentStep = string.Format("Parsing {0} element(s)", sequence.Count);
            // Each element is given ElementLength bits from offset 0 of the browser. A parse
            // failure is reported, and the loop still checks the end flag and moves on.
            BitBrowser brows = new BitBrowser(data);
            bool end = false;
            
            int seqnext=0;
            while(seqnext<sequence.Count && !end)
            {
            	var current = sequence[seqnext];
                
                try
                {
                    byte[] raw = brows.GetBits(0, (uint)reg.ElementLength);
                    current.fromByte(raw);
                }
                catch(Exception ex)
                {
                	RaiseCommandError(new CommandEventArgs(CommandEvent.ErrorOccurred,"Parsing Error: "+ex.Message));
                }

                // Unlike in updateElements, an end element stops the loop and is not counted, so
                // currentIndex advances only up to it.
                end = current.isEnd && endRule == EndsOn.SequenceEnd;
                if (!end) //while current is not the end
                	seqnext++;
                else
                {
                	setMaxLimit(this.elements.IndexOf(sequence[seqnext]));
                	currentStep = string.Format("End found at {0}", current.index);
            	}
            }
            return (ushort)seqnext;
        }
        /// <summary>
        /// A write ack carries no element data: each written element is tagged and gets the ack
        /// bytes.
        /// </summary>
        ushort ackElements(byte[] data, List<RegisterData> sequence)
        {
            foreach (RegisterData current in sequence)
            {
                current.Tag = true;
                current.fromAckByte(data);
            }
            return (ushort)sequence.Count;
        }
        /// <summary>
        /// Gathers, from position index, the elements whose index values follow the first without
        /// gaps, up to max and endIndex: values 3, 4, 5, 7 with max 10 give 3, 4, 5.
        /// </summary>
        private List<RegisterData> getSequenceAt(ushort index, ushort max)
        {
            List<RegisterData> sequenceRequested = new List<RegisterData>();
            RegisterData current = elements[index];
            index++;
            sequenceRequested.Add(current);
            while (index < endIndex && elements[index].index==current.index + sequenceRequested.Count && sequenceRequested.Count < max)
                sequenceRequested.Add(elements[index++]);
            return sequenceRequested;
        }

        /// <summary>
        /// The master-event handler sets CheckPLRX, and the wait loop in DoRequest polls it.
        /// </summary>
        bool DoingRequests, CheckPLRX;
        /// <summary>
        /// Set by WriteSYRITIAListCommand: the elements are written instead of read.
        /// </summary>
        protected bool Write;
		#endregion

    }
}
