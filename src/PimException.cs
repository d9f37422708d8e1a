/*
 * Defines the library's exception type, with the usual constructors plus overloads that take a
 * format string. Only the two constructors that take an inner exception log it as a warning
 * through log4net; the others log nothing.
 */
using System;
using System.Reflection;
using log4net;

namespace Misadex.Navision.PIM {
    [Serializable]
    public class PimException : Exception {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public PimException() {}

        public PimException(string message) : base(message) {}

        /// <summary>
        /// The arguments go through string.Format, so a format that refers to a missing index
        /// throws FormatException instead.
        /// </summary>
        public PimException(string format, params object[] args) : base(string.Format(format, args)) {}

        public PimException(string message, Exception innerException) : base(message, innerException) {
            Log.Warn(message, innerException);
        }

        public PimException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

        public PimException(string format, Exception innerException, params object[] args) : base(string.Format(format, args), innerException) {
            Log.Warn(string.Format(format, args), innerException);
        }
    }
}
