/*
 * Serializable exception type that forwards each of its four constructors to the matching
 * Exception constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Pmsi
{
    [Serializable]
    public class PmsiTooManyResultsException : Exception
    {
        public PmsiTooManyResultsException()
            : base()
        { }

        public PmsiTooManyResultsException(string message)
            : base(message)
        { }

        public PmsiTooManyResultsException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Binary deserialization calls this protected constructor to rebuild the exception from
        /// SerializationInfo after it crosses a serialization boundary.
        /// </summary>
        protected PmsiTooManyResultsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
