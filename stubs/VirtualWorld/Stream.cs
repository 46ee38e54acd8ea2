// Replacement of the maker's VirtualWorld stream codec, which can't be had: only the members the
// protocol libraries call. int = 4 bytes little-endian; string = an int byte count, then UTF-8
// (null written as ""); bool and byte = 1 byte. Reading past the end throws.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace VirtualWorld
{
    /// <summary>
    /// Writes values into a growing buffer; GetByteStream returns the bytes written so far.
    /// </summary>
    public class InStream
    {
        private MemoryStream _buffer = new MemoryStream();

        public void WriteInt(int v)
        {
            Span<byte> bytes = stackalloc byte[4];
            BinaryPrimitives.WriteInt32LittleEndian(bytes, v);
            _buffer.Write(bytes);
        }

        public void WriteString(string v)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(v ?? "");
            WriteInt(bytes.Length);
            _buffer.Write(bytes, 0, bytes.Length);
        }

        public void WriteByte(byte v)
        {
            _buffer.WriteByte(v);
        }

        public void WriteBool(bool v)
        {
            _buffer.WriteByte(v ? (byte)1 : (byte)0);
        }

        public byte[] GetByteStream()
        {
            return _buffer.ToArray();
        }
    }

    /// <summary>
    /// Reads values back from a byte array in the order they were written.
    /// </summary>
    public class OutStream
    {
        private byte[] _data;
        private int _pos = 0;

        public OutStream(byte[] data)
        {
            _data = data;
        }

        private ReadOnlySpan<byte> Take(int count)
        {
            if (count < 0 || count > _data.Length - _pos)
                throw new EndOfStreamException(string.Format("OutStream: {0} bytes wanted at {1}, {2} left.", count, _pos, _data.Length - _pos));
            ReadOnlySpan<byte> bytes = new ReadOnlySpan<byte>(_data, _pos, count);
            _pos += count;
            return bytes;
        }

        public int ReadInt()
        {
            return BinaryPrimitives.ReadInt32LittleEndian(Take(4));
        }

        public string ReadString()
        {
            return Encoding.UTF8.GetString(Take(ReadInt()));
        }

        public byte ReadByte()
        {
            return Take(1)[0];
        }

        public bool ReadBool()
        {
            return Take(1)[0] != 0;
        }
    }
}
