/*
 * Turns message bodies into length-prefixed frames and back. Encode reserves the header,
 * serializes the body with protobuf-net, then patches the length and id in place. Read takes four
 * length bytes and then exactly that many more, and reads the id from the first two of them. It
 * decodes the rest as the class that BodyTypes maps to that id. That map is built once by
 * reflection over every concrete ProtoBody subclass, so each such class needs a public
 * parameterless constructor and an ID no other class uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

namespace Protocols
{
    /// <summary>
    /// One whole message: its id and its decoded body.
    /// </summary>
    public class Protocol
    {
        // Wire: 4-byte little-endian length of what follows, 2-byte little-endian ProtoID, protobuf body.
        const int LengthSize = 4;
        /// <summary>
        /// ProtoID values must fit in 16 bits, because only the low two bytes of the id are
        /// written.
        /// </summary>
        const int IdSize = 2;

        /// <summary>
        /// Filled on first use by BodyTypes and reused afterwards.
        /// </summary>
        static Dictionary<ProtoID, Type> s_BodyTypes;

        ProtoID m_ID;
        ProtoBody m_Body;

        public Protocol(ProtoBody body)
        {
            // The id is taken from the body once, at construction.
            m_ID = body.ID;
            m_Body = body;
        }

        public ProtoID ID
        {
            get { return m_ID; }
        }

        public ProtoBody GetBody()
        {
            return m_Body;
        }

        /// <summary>
        /// The whole frame, length prefix included.
        /// </summary>
        public byte[] Encode()
        {
            var stream = new MemoryStream();
            // Reserves the six header bytes so the body is serialized after them; they are filled
            // in once the body size is known.
            stream.Write(new byte[LengthSize + IdSize], 0, LengthSize + IdSize);
            Serializer.NonGeneric.Serialize(stream, m_Body);

            byte[] frame = stream.ToArray();
            // The length counts the id and the body but not itself: a 10-byte body gives a 16-byte
            // frame with 12 written here.
            WriteLittleEndian(frame, 0, frame.Length - LengthSize, LengthSize);
            // Only the low two bytes of the id enter the frame.
            WriteLittleEndian(frame, LengthSize, (int)m_ID, IdSize);
            return frame;
        }

        /// <summary>
        /// Reads one whole frame, however the bytes arrive, and decodes the body of its id's class; null when the
        /// stream ends between frames.
        /// </summary>
        public static Protocol Read(Stream stream)
        {
            byte[] lengthBytes = new byte[LengthSize];

            // An end of stream before any length byte returns null; an end partway through a frame
            // throws EndOfStreamException instead.
            if (!ReadFully(stream, lengthBytes, true))
            {
                return null;
            }

            // A frame announcing 12 gives a 12-byte buffer: 2 bytes of id, then 10 bytes of body.
            byte[] data = new byte[ReadLittleEndian(lengthBytes, 0, LengthSize)];
            // endAllowed is false here, so the stream ending mid-frame throws rather than leaving
            // a partial buffer.
            ReadFully(stream, data, false);

            var id = (ProtoID)ReadLittleEndian(data, 0, IdSize);
            // The body is decoded from a view that starts after the id bytes; an id missing from
            // BodyTypes makes the indexer throw KeyNotFoundException.
            var body = (ProtoBody)Serializer.NonGeneric.Deserialize(BodyTypes[id], new MemoryStream(data, IdSize, data.Length - IdSize));
            // The new Protocol takes its id from the decoded body, which matches the wire id for
            // any class found under that id.
            return new Protocol(body);
        }

        /// <summary>
        /// One map from id to body class, built from each ProtoBody subclass's own ID.
        /// </summary>
        static Dictionary<ProtoID, Type> BodyTypes
        {
            get
            {
                // Built on first access; later calls return the same map.
                if (s_BodyTypes == null)
                {
                    var types = new Dictionary<ProtoID, Type>();

                    // Scans only the assembly that defines ProtoBody.
                    foreach (Type type in typeof(ProtoBody).Assembly.GetTypes())
                    {
                        if (type.IsSubclassOf(typeof(ProtoBody)) && !type.IsAbstract)
                        {
                            // Each concrete subclass is created once just to read its ID;
                            // Dictionary.Add throws if two classes claim the same id.
                            types.Add(((ProtoBody)Activator.CreateInstance(type)).ID, type);
                        }
                    }

                    s_BodyTypes = types;
                }

                return s_BodyTypes;
            }
        }

        static bool ReadFully(Stream stream, byte[] buffer, bool endAllowed)
        {
            int offset = 0;

            while (offset < buffer.Length)
            {
                // Stream.Read may return fewer bytes than asked, so the loop keeps reading until
                // the buffer is full.
                int read = stream.Read(buffer, offset, buffer.Length - offset);

                if (read == 0)
                {
                    // Only a zero-byte read before any data counts as a clean end, and only when
                    // endAllowed; any later zero read means a cut frame.
                    if (offset == 0 && endAllowed)
                    {
                        return false;
                    }

                    throw new EndOfStreamException();
                }

                offset += read;
            }

            return true;
        }

        static void WriteLittleEndian(byte[] buffer, int offset, int value, int size)
        {
            for (int i = 0; i < size; i++)
            {
                // For example, value 0x1234 with size 2 writes 0x34 then 0x12.
                buffer[offset + i] = (byte)(value >> (8 * i));
            }
        }

        static int ReadLittleEndian(byte[] buffer, int offset, int size)
        {
            int value = 0;

            for (int i = 0; i < size; i++)
            {
                // The reverse of WriteLittleEndian: bytes 0x34, 0x12 give 0x1234.
                value |= buffer[offset + i] << (8 * i);
            }

            return value;
        }
    }
}
