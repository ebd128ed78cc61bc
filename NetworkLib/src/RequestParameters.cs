/*
 * Bundles what MakeRequest needs for one exchange: the frame or primitive to send, the abort
 * context, an optional raw-byte matcher, and per-request retry and timeout overrides.
 */
using System;
using System.Xml.Serialization;
using System.Threading;

namespace NetworkLib
{
    public class RequestParameters
    {
        /// <summary>
        /// MakeRequest sends these bytes; the constructor taking a primitive leaves them unset.
        /// </summary>
        public Byte[] PrimitiveToSend { get; set; }

        public BasePrimitiveSent P { get; private set; }
        public AbortContext bAbort { get; private set; }
        public Boolean HandleMessageID { get; private set; }
        /// <summary>
        /// When set, WaitResponse matches answers by their raw bytes with this instead of
        /// P.isResponseFor.
        /// </summary>
        public BaseCommunicationPattern.isResponseForData ResponseIdentifier { get; private set; }
        /// <summary>
        /// When false, MakeRequest returns null right after the first successful send.
        /// </summary>
        public Boolean ExpectResponse { get; private set; }
        /// <summary>
        /// Negative values, such as the default -1, make MakeRequest use the pattern's Retries and
        /// RequestTimeOut.
        /// </summary>
        public int Retries = -1;
        public int Timeout = -1;

        public RequestParameters(
            Byte[] primitiveToSend,
            AbortContext babort,
            Boolean handleMessageID = true,
            BaseCommunicationPattern.isResponseForData responseIdentifier = null,
            Boolean expectResponse = true)
        {
            PrimitiveToSend = primitiveToSend;
            bAbort = babort;
            HandleMessageID = handleMessageID;
            ResponseIdentifier = responseIdentifier;
            ExpectResponse = expectResponse;
        }
        public RequestParameters(
            BasePrimitiveSent p,
            AbortContext babort,
            Boolean handleMessageID = true,
            BaseCommunicationPattern.isResponseForData responseIdentifier = null,
            Boolean expectResponse = true)
        {
            P = p;
            bAbort = babort;
            HandleMessageID = handleMessageID;
            ResponseIdentifier = responseIdentifier;
            ExpectResponse = expectResponse;
        }

    }
}
