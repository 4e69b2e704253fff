/*
 * Signals a Persian date string that cannot be parsed, always with one fixed message.
 */
using System;

namespace AuthCommon
{
    public class InvalidPersianDateException : Exception
    {
        public InvalidPersianDateException()
            : base("Invalid date specified") { }
    }
}
