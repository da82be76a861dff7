using System.IO;

namespace ProtoBuf
{
    /// <summary>
    /// Provides an additional storage area for unexpected data during serialization and deserialization.
    /// </summary>
    public interface IExtension
    {
        /// <summary>
        /// Requests a stream into which any unexpected can be serialized.
        /// </summary>
        /// <returns>A stream that can be used to write data</returns>
        Stream BeginAppend();

        /// <summary>
        /// Indicates that writing to a stream is complete.
        /// </summary>
        /// <param name="stream">The stream that was requested</param>
        /// <param name="commit">False if the operation is being rolled-back</param>
        void EndAppend(Stream stream, bool commit);

        /// <summary>
        /// Requests a stream from which buffered data can be obtained
        /// </summary>
        /// <returns>A stream from which data can be deserialized</returns>
        Stream BeginQuery();

        /// <summary>
        /// Indicates that reading from the stream is complete
        /// </summary>
        /// <param name="stream">The stream that was requested</param>
        void EndQuery(Stream stream);

        /// <summary>
        /// Gets the length of the current stream
        /// </summary>
        int GetLength();
    }
}
