/*
 * Turns a byte stream from a GenericConnection into parsed primitives and runs request/response
 * exchanges over it. Incoming chunks are appended to a shared buffer under lock(this). Each chunk
 * replays the buffer from its start through new instances of every registered parser type, and a
 * frame that completes is emitted, with the bytes in front of it reported as junk, and trimmed
 * from the buffer. A background thread flushes the buffer in timed-out mode once the connection
 * stays quiet longer than its TimeOut. MakeRequest sends a frame under RequestLock, and
 * WaitResponse polls the single LastReceivedPrimitive slot that each emitted frame fills.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;


namespace NetworkLib
{
    /// <summary>
    /// Dispose has to be called to stop the background parser-reset thread that the constructor
    /// starts.
    /// </summary>
    public class BaseCommunicationPattern : IDisposable
    {
        /// <summary>
        /// Buffer size in bytes beyond which Con_OnDataReceived parses in timed-out mode, so frames
        /// come out without waiting for the quiet period; at 1001 buffered bytes the check 1001
        /// &gt; 1000 passes.
        /// </summary>
        public uint MaxReceptionSize = 1000;

        public int LongRequestTimeOut;
        /// <summary>
        /// Default response wait in milliseconds, used when RequestParameters.Timeout is negative.
        /// </summary>
        public int RequestTimeOut = 15000;
        /// <summary>
        /// Default count of resends after the first send; with 1, MakeRequest sends at most twice,
        /// because it stops once Attempts (2) exceeds 1.
        /// </summary>
        public int Retries = 1;


        /// <summary>
        /// Set by AddParser once a parser without start bytes is registered; from then on
        /// ParseBytesReceived does nothing on ordinary arrivals, and frames are found only on
        /// timeout or overflow.
        /// </summary>
        private bool UsingParserWithoutStartBytes = false;
        /// <summary>
        /// Parser types, not instances: each parse pass builds new instances with
        /// Activator.CreateInstance, so each type needs a public parameterless constructor.
        /// </summary>
        private List<Type> _Parsers;

        public CommunicationPatternMode ComMode { get; private set; }

        #region Connection Related
        public GenericConnection Connection { get; private set; }

        /// <summary>
        /// Moves the event subscriptions from the current connection to Con and returns the
        /// previous connection, which on first use is the DummyConnection set by the constructor.
        /// Con must not be null, or subscribing throws after Connection has already been replaced.
        /// </summary>
        public virtual GenericConnection LoadConnection(GenericConnection Con)
        {
            var result = Connection;
            
            // Unsubscribing first stops the old connection from feeding data or events into this
            // pattern.
            if (Connection != null)
            {
                Connection.OnDataReceived -= Con_OnDataReceived;
                Connection.OnWarning -= Con_OnWarning;
                Connection.OnDisconnect -= Con_OnDisconnect;
                Connection.OnConnection -= Con_OnConnection;
                Connection.OnError -= Con_OnError;
                Connection.OnDataSent -= Con_OnDataSent;
            }
            Connection = Con;

            Con.OnDataReceived += Con_OnDataReceived;
            Con.OnWarning += Con_OnWarning;
            Con.OnDisconnect += Con_OnDisconnect;
            Con.OnConnection += Con_OnConnection;
            Con.OnError += Con_OnError;
            Con.OnDataSent += Con_OnDataSent;

            return result;
        }

        /// <summary>
        /// Re-raised with this pattern as sender, while the disconnect handlers pass on the
        /// connection's sender.
        /// </summary>
        void Con_OnConnection(object sender, EventArgs e)
        {
            if (OnConnect != null)
                OnConnect(this, e);
        }

        public event EventHandler OnDisconnect;
        public event EventHandler OnConnect;
        public event EventHandler<PrimEventArgs> OnPrimitiveReceived;
        public event EventHandler<PrimSentEventArgs> OnPrimitiveSent;
        public event EventHandler<JunkBytesReceived> OnJunkDataReceived;


        void Con_OnDisconnect(object sender, EventArgs e)
        {
            if (OnDisconnect != null)
                OnDisconnect(sender, e);
        }

        /// <summary>
        /// A connection error reaches listeners as a disconnect and is then reported.
        /// </summary>
        void Con_OnError(object sender, ErrorEventArgs e)
        {   
            if (OnDisconnect != null)
                OnDisconnect(sender, e);
            AppMessage.Reporter.Report(e.ex.Message, "Connection Error", MessageType.ExternalError);
        }
        void Con_OnWarning(object sender, WarningEventArgs e)
        {
        }

        #endregion

        #region Event Related

        protected void RaisePrimitiveReceived(GenericPrimitiveReceived Prim)
        {
            if (OnPrimitiveReceived != null)
                OnPrimitiveReceived(this, new PrimEventArgs(Prim));
        }
        protected void RaisePrimitiveSent(BasePrimitiveSent Prim, byte[] Data)
        {
            if (OnPrimitiveSent != null)
                OnPrimitiveSent(this, new PrimSentEventArgs(Prim, Data));
        }
        /// <summary>
        /// Any OnDataSent from the connection yields a sent event with a null primitive, separate
        /// from the one MakeRequest raises before calling SendBytes.
        /// </summary>
        void Con_OnDataSent(object sender, DataEventArgs e)
        {
            RaisePrimitiveSent(null, e.Data);
        }
        #endregion

        #region Parser and parcing Data

        /// <summary>
        /// Valid frames found in one parse pass, latest on top; RaisePrimitivesParsed pops the top
        /// one as the emitted frame and chains the rest beneath it through SubPrim.
        /// </summary>
        private Stack<GenericPrimitiveReceived> PrimitivesParsed = new Stack<GenericPrimitiveReceived>();
        
        #region Parser Resetter
        /// <summary>
        /// Cleared by Dispose; the reset thread exits at its next loop check.
        /// </summary>
        Boolean ParserReseterThreadAlive = true;

        /// <summary>
        /// Measures the quiet time since the last chunk; Con_OnDataReceived stops it while parsing
        /// and restarts it afterwards.
        /// </summary>
        Stopwatch Timer = new Stopwatch();
        /// <summary>
        /// Polls every millisecond; when the connection is up and has been quiet longer than
        /// Connection.TimeOut in milliseconds, it drains the buffer in timed-out mode.
        /// </summary>
        void ParserResetThread()
        {
            while (ParserReseterThreadAlive)
            {
                System.Threading.Thread.Sleep(1);
                if (Connection != null && Connection.isConnected && Timer.ElapsedMilliseconds > Connection.TimeOut)
                {
                    lock (this)
                    {
                        // A chunk that arrived before the lock was taken restarted the timer and
                        // is no timeout.
                        if (Timer.ElapsedMilliseconds <= Connection.TimeOut) continue;
                        // Each pass either emits one frame together with its leading junk, or,
                        // when no frame is pending, reports all remaining bytes as junk and clears
                        // them, so the loop ends once the buffer is empty. A parse exception stops
                        // the draining and leaves the rest buffered.
                        if (BytesReceived.Count > 0)
                        {
                            do
                            {
                                try
                                {
                                    // When the timed-out pass emits nothing itself, a frame it
                                    // held back is emitted here, or else the buffer is dropped as
                                    // junk.
                                    if (!ParseBytesReceived(true))
                                        RaisePrimitivesParsed();
                                }
                                catch (Exception ex)
                                {
                                    AppMessage.Reporter.Report(ex, "Parser Reseter Thread Error", MessageType.InternalError);
                                    break;
                                }
                            } while (BytesReceived.Count > 0);
                        }
                        ActiveParsers.Clear();
                        // Reset leaves the stopwatch stopped at zero, so no second timeout fires
                        // until the next chunk restarts it.
                        Timer.Reset();
                    }
                }
            }
            AppMessage.Reporter.Report("Parser Reseter Thread Terminated", null, MessageType.Debug);
        }
        #endregion

        #region Parse Data
        /// <summary>
        /// Emits the top frame of PrimitivesParsed and trims the buffer, or discards the whole
        /// buffer as junk when no frame is pending. Example: with a 7-byte buffer and a frame
        /// starting at index 2 with 3 raw bytes, bytes 0 and 1 go out as junk, 2 and then 3 bytes
        /// are removed, and 2 bytes remain.
        /// </summary>
        bool RaisePrimitivesParsed()
        {
            if (PrimitivesParsed.Count > 0)
            {
                GenericPrimitiveReceived Primitive = null;
                Primitive = PrimitivesParsed.Pop();
                // All frames still on the stack become nested SubPrim entries of the emitted one,
                // which leaves the stack empty.
                UnStack(Primitive);
                List<byte> JunkData = new List<byte>();
                // FirstByteParsed is an index into the buffer as it stood during the pass, and
                // every pass starts at index 0, so it counts the bytes in front of the frame.
                for (int i = 0; i < Primitive.DiscoveringParser.FirstByteParsed; i++)
                {
                    JunkData.Add(BytesReceived[i]);
                }
                if(JunkData.Count >0)
                    RaiseJunkDataReceived(JunkData);
                BytesReceived.RemoveRange(0, Primitive.DiscoveringParser.FirstByteParsed);
                BytesReceived.RemoveRange(0, Primitive.RawPrimitive.Count);
                
                RaisePrimitiveReceived(Primitive);
                // If the previous frame is still in the slot, a 10 ms pause gives WaitResponse,
                // which polls every millisecond, time to take it before it is overwritten.
                if(LastReceivedPrimitive != null)System.Threading.Thread.Sleep(10);
                // Only the latest emitted frame is kept in this single slot.
                LastReceivedPrimitive = Primitive;

            }
            else
            {
                // No frame pending: everything buffered is reported as junk in a new list and then
                // dropped.
                if(BytesReceived.Count >0)
                    RaiseJunkDataReceived(new List<byte>(BytesReceived));
                BytesReceived.Clear();
                
            }
            return PrimitivesParsed.Count > 0;
        }

        void RaiseJunkDataReceived(List<byte> Junk)
        {
            if (OnJunkDataReceived != null)
                OnJunkDataReceived(this, new JunkBytesReceived(Junk));
        }

        
        /// <summary>
        /// Shared buffer of unconsumed bytes, touched under lock(this) by the data handler and the
        /// reset thread.
        /// </summary>
        private List<byte> BytesReceived = new List<byte>();

        /// <summary>
        /// Parser instances of the current pass; they are cleared when each pass ends, so no parser
        /// state carries over between arrivals and every pass replays the buffer from its start.
        /// </summary>
        private List<GenericParser> ActiveParsers = new List<GenericParser>();

        /// <summary>
        /// Replays the whole buffer through new parser instances and emits at most one frame,
        /// returning true when it did. TimedOut changes which competing parser wins: on timeout a
        /// finished frame waits only for a parser that started strictly earlier, otherwise it waits
        /// for any other parser that started at the same byte or earlier.
        /// </summary>
        bool ParseBytesReceived(bool TimedOut)
        {
            if (!TimedOut && UsingParserWithoutStartBytes)//if there is a parser that does not use start bytes, wait till timeout to parse
                return false;

            ActiveParsers.Clear();
            // Frames held back by an earlier replay are found again in this one.
            PrimitivesParsed.Clear();
            List<GenericParser> SubActiveParsers = new List<GenericParser>();
            if (ActiveParsers.Count == 0)
            {
                for (int i = 0; i < _Parsers.Count; i++)
                {
                    ActiveParsers.Add((GenericParser)Activator.CreateInstance(_Parsers[i]));
                }
            }
            var bytesReceived = BytesReceived;
            
            // Byte-major order: every active parser sees byte i before any sees byte i+1, so
            // FirstByteParsed values are comparable across parsers.
            for (int i = 0; i < bytesReceived.Count; i++)
            {
                for (int j = 0; j < ActiveParsers.Count; j++)
                {
                    if (ActiveParsers[j].State == GenericParser.ParserState.Done) continue;
                    ActiveParsers[j].TotalByteReceivedLength = bytesReceived.Count;
                    // A parser leaving Idle on this byte marks where its frame begins, and a new
                    // instance from MakeInstance is queued to keep watching the later bytes for
                    // another frame start.
                    bool wasIdle = ActiveParsers[j].State == GenericParser.ParserState.Idle;
                    var Parsed = ActiveParsers[j].Parse(bytesReceived[i]);
                    bool startParser = ActiveParsers[j].State == GenericParser.ParserState.Parsing;
                    if (wasIdle)
                    {
                        if (startParser)//new parser 1srt Byte
                        {
                            ActiveParsers[j].FirstByteParsed = i;
                            SubActiveParsers.Add(ActiveParsers[j].MakeInstance());
                        }
                    }
                    if (Parsed != null && Parsed.isPrimitiveValid)
                    {
                        PrimitivesParsed.Push(Parsed);
                        Parsed.DiscoveringParser = ActiveParsers[j];
                        bool DoNotParseYet = false;
                        for (int k = 0; k < ActiveParsers.Count; k++)
                        {
                            if (j == k) continue;
                            // A parser without start bytes never holds back the frame of a
                            // start-byte parser; in every other pairing the other parser can hold
                            // it back.
                            if (ActiveParsers[k].UsesProtocolWithStartByte ||
                                (!ActiveParsers[k].UsesProtocolWithStartByte && !ActiveParsers[j].UsesProtocolWithStartByte))
                            {

                                // Example on timeout: j completes a frame begun at index 4 while k
                                // began at 1; since 1 < 4, j's frame stays stacked, and when k
                                // completes later, 4 is not earlier than 1, so k's frame is
                                // emitted with j's frame as its SubPrim.
                                if (TimedOut)
                                {
                                    if (ActiveParsers[k].FirstByteParsed >= ActiveParsers[j].FirstByteParsed) continue;
                                    //there is a parser that should have started parsing this data first
                                    // and is a higher byte in the primitive
                                    DoNotParseYet = true; break;
                                }
                                else
                                {
                                    if (ActiveParsers[k].FirstByteParsed <= ActiveParsers[j].FirstByteParsed)
                                    {
                                        //there is a parser that should have started parsing this data first
                                        // and is a higher byte in the primitive
                                        DoNotParseYet = true; break;
                                    }
                                }
                            }
                            
                        }
                        if (!DoNotParseYet)
                        {
                            RaisePrimitivesParsed();

                            return true;
                        }

                    }

                }
                // Queued instances join only after the byte that spawned them, so they begin with
                // byte i+1.
                ActiveParsers.AddRange(SubActiveParsers);
                SubActiveParsers.Clear();
            }
            ActiveParsers.Clear();
            // A frame held back stays on the stack, where the reset thread's following
            // RaisePrimitivesParsed call emits it.
            return false;
        }


        #endregion


        #endregion

        #region Communications
        /// <summary>
        /// Runs on the connection's data event; the lock orders it against the reset thread,
        /// AddParser and ClearParsers. A parse error is reported and swallowed, and the bytes stay
        /// buffered for the next pass.
        /// </summary>
        private void Con_OnDataReceived(object sender, DataEventArgs e)
        {
            lock(this)
            {
                Timer.Stop();
                BytesReceived.AddRange(e.Data);
                try
                {
                    ParseBytesReceived((BytesReceived.Count > MaxReceptionSize));
                }
                catch (Exception ex)
                {
                    AppMessage.Reporter.Report(ex, "Error Parsing Bytes Received", MessageType.InternalError);
                }
                
                Timer.Restart();
            }
        }

        #endregion

        #region Public Interface
        /// <summary>
        /// Starts with a DummyConnection and launches the background reset thread, which runs until
        /// Dispose.
        /// </summary>
        public BaseCommunicationPattern()
        {
            _Parsers = new List<Type>();
            Connection = new DummyConnection();

            new System.Threading.Thread(ParserResetThread) { IsBackground = true, Name = "Parser Resetter Thread" }.Start();
            
        }


        /// <summary>
        /// Registers a parser type and returns false for types not derived from GenericParser. The
        /// instance made here is only probed for UsesProtocolWithStartByte and is not kept.
        /// </summary>
        public virtual bool AddParser(Type ParserType)
        {
            if (ParserType.IsSubclassOf(typeof(GenericParser)))
            {
                lock (this) _Parsers.Add(ParserType);
                GenericParser Instance = (GenericParser)Activator.CreateInstance(ParserType);
                if(!Instance.UsesProtocolWithStartByte)
                    UsingParserWithoutStartBytes = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Recursively pops the stack into a SubPrim chain: if D was emitted with C, B and A below
        /// it, then D.SubPrim is C, C.SubPrim is B and B.SubPrim is A.
        /// </summary>
        private void UnStack(GenericPrimitiveReceived First)
        {
            if (PrimitivesParsed.Count > 0)
            {
                First.SubPrim = PrimitivesParsed.Pop();
                UnStack(First.SubPrim);
            }
        }

        public delegate Boolean isResponseFor(GenericPrimitiveReceived prim);
        public delegate Boolean isResponseForData(byte[] prim);
        /// <summary>
        /// Sends RP's frame and resends until a frame that is both ack and response arrives, the
        /// attempts run out or RP's abort context fires, then returns the last answer found, which
        /// may be null or a non-ack frame. Returns null at once when no response is expected. When
        /// the connection is missing or down, or the context is already aborted, it aborts the
        /// context with "Disconnected" and returns null.
        /// </summary>
        public virtual GenericPrimitiveReceived MakeRequest(RequestParameters RP)
        {
            // A negative RP.Retries falls back to the pattern default.
            int _Retries = RP.Retries > -1 ? RP.Retries : Retries;
            GenericPrimitiveReceived Prim = null;
            
            if (Connection != null && Connection.isConnected && !RP.bAbort.bAbort)
            {
                // Only one exchange runs at a time, so the shared slot and RequestTimer serve a
                // single waiter; abort is checked again once the lock is held.
                lock (RequestLock)
                {
                    if (RP.bAbort.bAbort) return null;
                    int Attempts = 0;
                    byte[] Frame;
                    Frame = RP.PrimitiveToSend;
                    do
                    {
                        // Clearing the slot before each send keeps a frame that arrived earlier
                        // from being taken as this attempt's answer.
                        LastReceivedPrimitive = null;
                        Attempts++;
                        
                        
                        // The sent event fires before SendBytes, whether or not the send succeeds.
                        RaisePrimitiveSent(RP.P, Frame);
                        
                        // A failed send skips the wait, but the attempt still counts and Prim
                        // keeps its value from the previous attempt.
                        if (Connection.SendBytes(Frame, RP.bAbort, false))
                        {
                            if (RP.ExpectResponse)
                                Prim = WaitResponse(RP.bAbort, RP.Timeout > -1 ? RP.Timeout : RequestTimeOut, RP.ResponseIdentifier, RP.P);
                            else
                                return null;
                        }

                        if (Attempts > _Retries || ((Prim != null) && Prim.isAck && Prim.isResponse))
                            break;
                    }
                    while (!RP.bAbort.bAbort);
                }
            }
            else
            {
                RP.bAbort.Abort(this, "Disconnected");
            }

            return Prim;
        }

        #region Wait Response



        /// <summary>
        /// Polls the LastReceivedPrimitive slot every millisecond until a match, the timeout or an
        /// abort. When ResponseIdentifier is given it judges the raw bytes and takes precedence
        /// over Sent.isResponseFor; with neither given, any frame matches.
        /// </summary>
        GenericPrimitiveReceived WaitResponse(AbortContext bAbort, int TimeOut, isResponseForData ResponseIdentifier = null, BasePrimitiveSent Sent = null)
        {
            GenericPrimitiveReceived Answer = null;
            RequestTimer.Restart();

            GenericPrimitiveReceived LastPrim = null;

            bool found = false;
            do
            {
                System.Threading.Thread.Sleep(1);
                if (LastReceivedPrimitive != null)
                {
                    // The slot is consumed even when the frame does not match, so unmatched frames
                    // are dropped. It is taken in one step, so the frame tested is the one taken.
                    LastPrim = System.Threading.Interlocked.Exchange(ref LastReceivedPrimitive, null);
                    if(ResponseIdentifier == null)
                        found = Sent == null || LastPrim.isResponseFor(Sent);
                        else
                        found = ResponseIdentifier(LastPrim.RawPrimitive.ToArray());;
                }
                if (found)
                {
                    // A matching WACK or event frame is not the answer: it is dropped and the
                    // timeout restarts, so a WACK arriving 14 s into a 15 s wait grants another
                    // full 15 s.
                    if (LastPrim.isWack || LastPrim.isEvent)
                    {
                        found = false;
                        LastPrim = null;
                        RequestTimer.Restart();
                    }
                }
                // Losing the connection aborts the caller's context, which ends the wait.
                if (!Connection.isConnected)
                {
                    bAbort.Abort(Connection, "Disconnected");
                }
            }
            while (!found && RequestTimer.ElapsedMilliseconds < TimeOut && !bAbort.bAbort );
            RequestTimer.Stop();
            // On abort the result is null and the slot is left as it is; otherwise the slot is
            // cleared after the wait.
            if (!bAbort.bAbort)
            {
                Answer = found ? LastPrim : null;
                LastReceivedPrimitive = null;
            }
            
            return Answer;
        }
        #endregion "Wait Response"
        
        



        /// <summary>
        /// Stops the reset thread, disposes the connection and drops the subscribers of the events
        /// listed.
        /// </summary>
        public void Dispose()
        {
            ParserReseterThreadAlive = false;
            if (Connection!=null)
                Connection.Dispose();

            OnDisconnect = null;
            OnPrimitiveReceived = null;
            OnPrimitiveSent = null;
            OnJunkDataReceived = null;
            
        }

        /// <summary>
        /// Held for the whole of each MakeRequest exchange, retries and waits included.
        /// </summary>
        protected object RequestLock = new object();
        /// <summary>
        /// Filled by RaisePrimitivesParsed and taken by WaitResponse with Interlocked.Exchange.
        /// </summary>
        private GenericPrimitiveReceived LastReceivedPrimitive = null;

        /// <summary>
        /// Shared by every WaitResponse call, all of which run under RequestLock.
        /// </summary>
        private Stopwatch RequestTimer = Stopwatch.StartNew();
        public virtual void ClearParsers()
        {
            lock (this) _Parsers.Clear();
        }
        #endregion
    }

    public class PrimEventArgs : EventArgs
    {
        public GenericPrimitiveReceived Prim { get; private set; }
        public PrimEventArgs(GenericPrimitiveReceived prim)
        {
            Prim = prim;
        }
    }

    public class PrimSentEventArgs : EventArgs
    {
        public BasePrimitiveSent Prim { get; private set; }

        public ReadOnlyCollection<byte> PrimitiveSent { get; private set; }

        public PrimSentEventArgs(BasePrimitiveSent prim, byte[] Dat)
        {
            Prim = prim;
            // ToList copies the bytes, so later changes to Dat do not show in the event.
            PrimitiveSent = Dat.ToList().AsReadOnly();
        }
    }

    public class JunkBytesReceived : EventArgs
    {
        public ReadOnlyCollection<byte> Data { get; private set; }

        public JunkBytesReceived(List<byte> data)
        {
            // AsReadOnly wraps the list without copying it; the callers in this file pass lists
            // they create just for the event.
            Data = data.AsReadOnly();
        }
    }
}
