/*
 * Defines the message shapes that are serialized with data contracts: a description of this
 * client, a server reply carrying spot rows, a missed-spots payload, and a status record that
 * nests the client description and a ServerData reply. Each message class repeats the same header
 * fields (type, call, hash, NTP flag, diff, nodeId), so the same header keys appear in every
 * payload. A plain rectangle struct and delegate signatures for callbacks close out the file.
 */
using System.Collections;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Json;

namespace Aggregator
{
    public partial class FormAggregator : Form
    {
        /// <summary>
        /// Only fields marked DataMember are serialized; with no Name given, each field's own name
        /// becomes its key, so renaming a field changes the wire format.
        /// </summary>
        [DataContract]
        [KnownType(typeof(string[]))]
        public class SkimmerData
        {
            [DataMember]
            internal string SkimPort;
            /// <summary>
            /// The timestamp goes out under the short key "t", not "TimeStamp", so anything reading
            /// the payload must look for "t".
            /// </summary>
            [DataMember(Name = "t")]
            internal string TimeStamp;
            [DataMember]
            internal string aggVersion;
            [DataMember]
            internal string skimVersion;
            [DataMember]
            internal string skimCall;
            [DataMember]
            internal string skimGrid;
            [DataMember]
            internal string skimQth;
            [DataMember]
            internal string skimName;
            [DataMember]
            internal string skimSignIn;
            [DataMember]
            internal string showIP;
            [DataMember]
            internal string shortHash;
            [DataMember]
            internal string skimValLevel;
            [DataMember]
            internal string masterSCPFilter;
            [DataMember]
            internal string justCQ;
            [DataMember]
            internal string bandLimits;
            [DataMember]
            internal bool ClockNtp;
            [DataMember]
            internal long ClockNtpDiff;
        }

        /// <summary>
        /// KnownType(string[]) lets the serializer accept string arrays as the untyped elements of
        /// the ArrayList below; elements of other types would need their own KnownType entry.
        /// </summary>
        [DataContract]
        [KnownType(typeof(string[]))]
        internal class ServerResponseData
        {
            [DataMember]			// this is the data type being passed; right now, only 'spots'
            internal string type;
            [DataMember]			// server's callsign
            internal string call;
            [DataMember]			// the hash associated with this data stream
            internal string hash;
            /// <summary>
            /// Serialized under the key "nTP"; the other header fields keep their field names as
            /// keys.
            /// </summary>
            [DataMember(Name = "nTP")]
            internal bool UsesNtp;
            [DataMember]
            internal long diff;
            [DataMember]
            internal string nodeId;

            // spot data: spotter frequency callsign mode SNR speed spotted time
            [DataMember]
            internal ArrayList data = new ArrayList();
        }


        [DataContract]
        [KnownType(typeof(string[]))]
        internal class MissedSpotsDataClass
        {
            [DataMember]			// this is the data type being passed
            internal string type;
            [DataMember]			// server's callsign
            internal string call;
            [DataMember]			// the hash associated with this data stream
            internal string hash;
            [DataMember(Name = "nTP")]
            internal bool UsesNtp;
            [DataMember]
            internal long diff;
            [DataMember]
            internal string nodeId;


            /// <summary>
            /// The data contract serializer builds objects without running field initializers, so
            /// if a payload has no "msDB" key this list is null after deserialization rather than
            /// empty.
            /// </summary>
            [DataMember]
            internal ArrayList msDB = new ArrayList();
        }

        [DataContract]
        [KnownType(typeof(string[]))]
        internal class StatusFeedbackFullInfoClass
        {
            [DataMember]			// this is the data type being passed
            internal string type;
            [DataMember]			// server's callsign
            internal string call;
            [DataMember]			// the hash associated with this data stream
            internal string hash;
            [DataMember(Name = "nTP")]
            internal bool UsesNtp;
            [DataMember]
            internal long diff;
            [DataMember]
            internal string nodeId;

            /// <summary>
            /// Both nested objects are serialized as sub-objects under their field names;
            /// ServerData must itself be serializable by the data contract serializer for this
            /// class to serialize.
            /// </summary>
            [DataMember]
            internal SkimmerData aggToServerIdentData = new SkimmerData();
            [DataMember]
            internal ServerData serverToAggIdentReply = new ServerData();
        }

        /// <summary>
        /// Fields are laid out in declaration order, left, top, right, bottom, so code that fills
        /// or reads this struct by position depends on that order.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        delegate void ProcessSkimmerSpotsCallback(string strMessage);
        delegate void WriteToLabelLocalUserMessageCallback(string strMessage);
        delegate void sendStringToSkimmerTrafficListBoxCallback(string strMessage);
        delegate void SendSpotsToProcessSpotsCallBack(string action, string strMessage);
        /// <summary>
        /// These delegate types fix the signatures that handlers for connection add, remove and
        /// received-message events must match.
        /// </summary>
        public delegate void ConnectionRemoveClient(Connection chatConnection); 
        public delegate void ConnectionAddClient(Connection chatConnection);
        public delegate void ConnectionMessageReceived(string msgText);
        /// <summary>
        /// Unlike the other callbacks this one returns a value, a list of strings, to whoever
        /// invokes it.
        /// </summary>
        public delegate List<string> GetScratchCopyOfSpotHistoryCallBack(string action, string strMessage);
    }
}
