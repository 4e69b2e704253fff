/*
 * Defines exceptions for identity-model failures. ClaimSetNotFoundException and
 * ClaimNotFoundException both derive from IdentityModelException, so a single catch of the base
 * type handles either one. Each type has the standard constructor set, and [Serializable] together
 * with the protected SerializationInfo constructor lets instances be rebuilt after runtime
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace AuthCommon
{
    [Serializable]
    public class IdentityModelException : Exception
    {
        public IdentityModelException() { }
        public IdentityModelException(string message) : base(message) { }
        public IdentityModelException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// The serializer calls this, not user code; the subclasses chain to it to restore the base
        /// exception state.
        /// </summary>
        protected IdentityModelException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }
    }

    [Serializable]
    public class ClaimSetNotFoundException : IdentityModelException
    {
        public ClaimSetNotFoundException() { }
        public ClaimSetNotFoundException(string message) : base(message) { }
        public ClaimSetNotFoundException(string message, Exception inner) : base(message, inner) { }
        protected ClaimSetNotFoundException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }
    }

    [Serializable]
    public class ClaimNotFoundException : IdentityModelException
    {
        public ClaimNotFoundException() { }
        public ClaimNotFoundException(string message) : base(message) { }
        public ClaimNotFoundException(string message, Exception inner) : base(message, inner) { }
        protected ClaimNotFoundException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }
    }
}
