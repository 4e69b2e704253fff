/*
 * Pairs a UserInfo with a DateTime stored alongside it; not a data contract.
 */
using System;

namespace AuthCommon
{
    public class UserRepositoryData
    {
        public UserInfo UserInfo { get; set; }
        public DateTime LastCapturedTime { get; set; }
    }
}
