using System;
using System.IO;

namespace Net
{
    /// <summary>
    /// A growable byte buffer for TCP frames: writes append, reads advance from the start.
    /// Ints and shorts are big-endian on the wire, through Converter.
    /// </summary>
    public class ByteBuffer
    {
        private MemoryStream m_Stream;

        /// <summary>
        /// An empty buffer to write into.
        /// </summary>
        public ByteBuffer()
        {
            m_Stream = new MemoryStream();
        }

        /// <summary>
        /// A buffer to read the given bytes from.
        /// </summary>
        public ByteBuffer(byte[] data)
        {
            m_Stream = new MemoryStream(data);
        }

        public void WriteByte(byte v)
        {
            m_Stream.WriteByte(v);
        }

        public void WriteInt(int v)
        {
            WriteBytes(BitConverter.GetBytes(Converter.GetBigEndian(v)));
        }

        public void WriteShort(ushort v)
        {
            WriteBytes(BitConverter.GetBytes(Converter.GetBigEndian(v)));
        }

        /// <summary>
        /// Appends the bytes as they are, with no length before them.
        /// </summary>
        public void WriteBytes(byte[] v)
        {
            m_Stream.Write(v, 0, v.Length);
        }

        public byte ReadByte()
        {
            return ReadBytes(1)[0];
        }

        public int ReadInt()
        {
            return Converter.GetBigEndian(BitConverter.ToInt32(ReadBytes(4), 0));
        }

        public ushort ReadShort()
        {
            return Converter.GetBigEndian(BitConverter.ToUInt16(ReadBytes(2), 0));
        }

        /// <summary>
        /// The next n bytes; throws EndOfStreamException when fewer are left.
        /// </summary>
        public byte[] ReadBytes(int n)
        {
            byte[] bytes = new byte[n];
            m_Stream.ReadExactly(bytes, 0, n);
            return bytes;
        }

        /// <summary>
        /// Every byte in the buffer, whatever has been read.
        /// </summary>
        public byte[] ToBytes()
        {
            return m_Stream.ToArray();
        }
    }
}
