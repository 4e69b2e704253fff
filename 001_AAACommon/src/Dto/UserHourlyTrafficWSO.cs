/*
 * Holds one subscriber's traffic for one hour of a date, with send and receive counts and separate
 * off-peak counts, as settable properties with no logic or checks.
 */
using System;

namespace AAACommon.Dto
{
    public class UserHourlyTrafficWSO
    {

        private DateTime _date;

        public DateTime date
        {
            get { return _date; }
            set { _date = value; }
        }
        /// <summary>
        /// hour is a plain int with no range check, so a value outside 0 to 23 is stored as given.
        /// </summary>
        private int _hour;

        public int hour
        {
            get { return _hour; }
            set { _hour = value; }
        }
        private long _id;

        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private long _receive;

        public long receive
        {
            get { return _receive; }
            set { _receive = value; }
        }
        private long _send;

        public long send
        {
            get { return _send; }
            set { _send = value; }
        }
        /// <summary>
        /// The off-peak counts are separate fields, and nothing here adds them to send or receive
        /// or subtracts them from those counts.
        /// </summary>
        private long _sendoffpeak;

        public long sendoffpeak
        {
            get { return _sendoffpeak; }
            set { _sendoffpeak = value; }
        }
        private long _receiveoffpeak;

        public long receiveoffpeak
        {
            get { return _receiveoffpeak; }
            set { _receiveoffpeak = value; }
        }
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
    }
}
