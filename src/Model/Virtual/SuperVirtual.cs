using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace Misadex.Navision.PIM.Model.Virtual
{
    /// <summary>
    /// Base class for the virtual model types
    /// </summary>
    [Serializable]
    public abstract class SuperVirtual
    {
        /// <summary>
        /// Converts stored bytes to a Unicode string
        /// </summary>
        /// <param name="bytes">The stored bytes</param>
        /// <returns>the text, or an empty string if there are no bytes</returns>
        protected static string convertBytes(System.Data.Linq.Binary bytes)
        {
            // Null and zero-length input both yield an empty string, so the description properties
            // never return null. The bytes are read as UTF-16 little-endian, two bytes per
            // character, so a stored value of odd length leaves its last byte undecoded.
            if (bytes == null || bytes.Length == 0) return string.Empty;
            return Encoding.Unicode.GetString(bytes.ToArray());
        }

        /// <summary>
        /// Returns a deep copy of a serializable object
        /// </summary>
        /// <typeparam name="T">The type of the object</typeparam>
        /// <param name="source">The object to copy</param>
        /// <returns>the copy</returns>
        internal static T Clone<T>(T source)
        {
            // The check looks at the static type T, not the runtime type, so the copy can still
            // fail later if a derived instance holds unserializable members.
            if (!typeof(T).IsSerializable) throw new ArgumentException("The type must be serializable.", "source");
            if (ReferenceEquals(source, null)) return default(T);
            // The serializer is built for the runtime type so that derived instances round-trip
            // whole. Reference preservation is switched on, so shared and cyclic references are
            // rebuilt, as in Parent and Children links.
            var serializer = new DataContractSerializer(source.GetType(), null, int.MaxValue, false, true, null);
            using (Stream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, source);
                // The stream must be rewound after writing, or ReadObject starts at the end and
                // finds nothing to read.
                stream.Seek(0L, SeekOrigin.Begin);
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
