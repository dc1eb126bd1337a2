/*
 * Encodes and decodes the length-prefixed frames of the inner message link. Encode writes a whole
 * frame into one array. ReadAsync reads the 4-byte length and checks it, then reads exactly that
 * many bytes and parses msgId, rpcId and the JSON. A stream that ends between frames gives null,
 * while one that ends inside a frame, or a length out of range, throws. That lets the reader tell
 * a clean close from a broken link.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace ETModel
{
    /// <summary>
    /// One inner message on the wire, little-endian:
    /// uint32 length of the rest | uint16 msgId | uint32 rpcId | UTF-8 JSON of a DData.
    /// </summary>
    public struct InnerFrame
    {
        /// <summary>
        /// msgId (2 bytes) plus rpcId (4 bytes); the length prefix counts these and the JSON but
        /// not itself.
        /// </summary>
        private const int HeadSize = 6;
        /// <summary>
        /// The largest length field ReadAsync accepts: 16 MiB.
        /// </summary>
        public const int MaxSize = 16 * 1024 * 1024;

        public ushort MsgId;
        public uint RpcId;
        public DData Data;

        public InnerFrame(ushort msgId, uint rpcId, DData data)
        {
            this.MsgId = msgId;
            this.RpcId = rpcId;
            this.Data = data;
        }

        public byte[] Encode()
        {
            // A null Data is sent as the JSON of an empty DData, so every frame carries a JSON
            // body.
            var json = Encoding.UTF8.GetBytes((this.Data ?? new DData()).ToString());
            var bytes = new byte[4 + HeadSize + json.Length];
            // Example: a 10-byte JSON gives a length of 16 in a 20-byte array, with the length at
            // 0-3, msgId at 4-5, rpcId at 6-9 and the JSON from 10.
            BinaryPrimitives.WriteUInt32LittleEndian(bytes, (uint)(HeadSize + json.Length));
            BinaryPrimitives.WriteUInt16LittleEndian(bytes.AsSpan(4), this.MsgId);
            BinaryPrimitives.WriteUInt32LittleEndian(bytes.AsSpan(6), this.RpcId);
            json.CopyTo(bytes, 4 + HeadSize);
            return bytes;
        }

        /// <summary>The next frame of the stream, or null at its clean end.</summary>
        public static async Task<InnerFrame?> ReadAsync(Stream stream)
        {
            var size = new byte[4];
            if (!await ReadExactlyAsync(stream, size))
            {
                return null;
            }
            uint length = BinaryPrimitives.ReadUInt32LittleEndian(size);
            // A length below 6 cannot hold the header; lengths above MaxSize are rejected before
            // the buffer is allocated.
            if (length < HeadSize || length > MaxSize)
            {
                throw new InvalidDataException($"bad inner frame length {length}");
            }
            var body = new byte[length];
            if (!await ReadExactlyAsync(stream, body))
            {
                throw new EndOfStreamException("inner frame cut short");
            }
            // Within body, msgId sits at 0, rpcId at 2 and the JSON at 6: the written offsets
            // minus the 4-byte prefix.
            return new InnerFrame(
                BinaryPrimitives.ReadUInt16LittleEndian(body),
                BinaryPrimitives.ReadUInt32LittleEndian(body.AsSpan(2)),
                DData.RestoreJson(Encoding.UTF8.GetString(body, HeadSize, body.Length - HeadSize)));
        }

        /// <summary>
        /// Fills the whole buffer across partial reads; returns false only when the stream ends
        /// before the first byte, and throws when it ends part way through.
        /// </summary>
        private static async Task<bool> ReadExactlyAsync(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = await stream.ReadAsync(buffer.AsMemory(read));
                if (n == 0)
                {
                    if (read == 0)
                    {
                        return false;
                    }
                    throw new EndOfStreamException("inner frame cut short");
                }
                read += n;
            }
            return true;
        }
    }
}
