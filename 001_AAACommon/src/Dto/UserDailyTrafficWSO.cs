/*
 * Holds one subscriber's traffic totals for one day under one plan, as settable properties with no
 * logic. Send and receive are each split into free and non-free counts, in the same way as on
 * SessionWSO, and nothing here derives one value from another.
 */
using System;

namespace AAACommon.Dto
{
    public class UserDailyTrafficWSO
    {
        /// <summary>
        /// The time of day is never stripped from date, so two records for the same day compare
        /// equal only if their times also match.
        /// </summary>
        private DateTime _date;

        public DateTime date
        {
            get { return _date; }
            set { _date = value; }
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
        /// <summary>
        /// user_id and user_username are stored separately and are not kept in agreement.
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
    }
}
