/*
 * A mutable record of one connection session exchanged with the web services, where each public
 * property simply reads and writes its own private field with no logic or validation. It holds the
 * session's identifiers, addresses, timing, traffic counters split into free and non-free send and
 * receive, and the subscriber and plan it belongs to. Until set, numbers stay zero, online stays
 * false, the DateTime members hold DateTime.MinValue and strings stay null.
 */
using System;

namespace AAACommon.Dto
{
    /// <summary>
    /// ASP.NET web services serialize public read-write properties by name, so renaming any
    /// lowercase or underscored property changes the record that clients see.
    /// </summary>
    public class SessionWSO
    {
        /// <summary>
        /// Nothing here ties durationTime to startTime and stopTime, or either of them to online,
        /// so a reader must not assume they agree.
        /// </summary>
        private long _durationTime;

        public long durationTime
        {
            get { return _durationTime; }
            set { _durationTime = value; }
        }
        private long _id;

        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _ipAddress;

        public string ipAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }
        private DateTime _lastPacket;

        public DateTime lastPacket
        {
            get { return _lastPacket; }
            set { _lastPacket = value; }
        }
        private bool _online;

        public bool online
        {
            get { return _online; }
            set { _online = value; }
        }
        private long _plan_id;

        public long plan_id
        {
            get { return _plan_id; }
            set { _plan_id = value; }
        }
        private string _plan_name;

        public string plan_name
        {
            get { return _plan_name; }
            set { _plan_name = value; }
        }
        /// <summary>
        /// The four free and non-free counters are separate fields, and nothing here adds them
        /// together.
        /// </summary>
        private long _recvFree;

        public long recvFree
        {
            get { return _recvFree; }
            set { _recvFree = value; }
        }
        private long _recvNonFree;

        public long recvNonFree
        {
            get { return _recvNonFree; }
            set { _recvNonFree = value; }
        }
        private long _sendFree;

        public long sendFree
        {
            get { return _sendFree; }
            set { _sendFree = value; }
        }
        private long _sendNonFree;

        public long sendNonFree
        {
            get { return _sendNonFree; }
            set { _sendNonFree = value; }
        }
        private string _sessionId;

        public string sessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }
        private DateTime _startTime;

        public DateTime startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        private DateTime _stopTime;

        public DateTime stopTime
        {
            get { return _stopTime; }
            set { _stopTime = value; }
        }
        private string _terminateCause;

        public string terminateCause
        {
            get { return _terminateCause; }
            set { _terminateCause = value; }
        }
        /// <summary>
        /// usage is stored independently of the four counters, so it is not kept equal to their
        /// sum.
        /// </summary>
        private long _usage;

        public long usage
        {
            get { return _usage; }
            set { _usage = value; }
        }
        /// <summary>
        /// user_id and user_username are set separately and are never checked against each other.
        /// </summary>
        private long _user_id;

        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private string _user_username;

        public string user_username
        {
            get { return _user_username; }
            set { _user_username = value; }
        }
        private string _macAddress;

        public string macAddress
        {
            get { return _macAddress; }
            set { _macAddress = value; }
        }
    }
}
