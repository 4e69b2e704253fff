/*
 * Holds a subscriber account: its city, plan, credit, usage, description and quota type, plus the
 * deleted, disabled, notified and pppoeActvie flags. Every property is a plain getter and setter
 * over a private field, with no validation, and unset flags read as false.
 */
using System;

namespace AAACommon.Dto
{
    public class UserWSO
    {
        private long _city_id;

        public long city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }
        private string _city_name;

        public string city_name
        {
            get { return _city_name; }
            set { _city_name = value; }
        }
        private long _credit;

        public long credit
        {
            get { return _credit; }
            set { _credit = value; }
        }
        /// <summary>
        /// deleted and disabled are independent flags, and nothing here stops both from being true
        /// at once.
        /// </summary>
        private bool _deleted;

        public bool deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }
        private string _description;

        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        private bool _disabled;

        public bool disabled
        {
            get { return _disabled; }
            set { _disabled = value; }
        }
        /// <summary>
        /// Until set, firstLogin holds DateTime.MinValue, so a consumer cannot tell an unset value
        /// from a real one by the type alone.
        /// </summary>
        private DateTime _firstLogin;

        public DateTime firstLogin
        {
            get { return _firstLogin; }
            set { _firstLogin = value; }
        }
        private long _id;

        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _name;

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private bool _notified;

        public bool notified
        {
            get { return _notified; }
            set { _notified = value; }
        }
        private long _plan_id;

        public long plan_id
        {
            get { return _plan_id; }
            set { _plan_id = value; }
        }
        /// <summary>
        /// plan_name is stored alongside plan_id, and the two are never checked against each other.
        /// </summary>
        private string _plan_name;

        public string plan_name
        {
            get { return _plan_name; }
            set { _plan_name = value; }
        }
        /// <summary>
        /// The name pppoeActvie is what clients see exactly as written, so renaming it alters the
        /// exchanged record.
        /// </summary>
        private bool _pppoeActvie;

        public bool pppoeActvie
        {
            get { return _pppoeActvie; }
            set { _pppoeActvie = value; }
        }
        private long _usage;

        public long usage
        {
            get { return _usage; }
            set { _usage = value; }
        }
        private string _username;

        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        /// <summary>
        /// quotaType is free text, and no check limits it to a known set of values.
        /// </summary>
        private string _quotaType;

        public string quotaType
        {
            get { return _quotaType; }
            set { _quotaType = value; }
        }
    }
}
