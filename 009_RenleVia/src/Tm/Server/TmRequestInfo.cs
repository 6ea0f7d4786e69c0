/*
 * Carries one decoded request: a version number, a block count, a JSON text and an optional binary
 * part. The binary part is given as an array plus an offset and length. All values are set once in
 * a constructor and exposed through read-only properties.
 */
using System;
using System.Text;

namespace RenleVia.Tm.Server
{
    public class TmRequestInfo
    {
        private int _version;
        public int Version { get { return _version; } }

        private int _blockCount;
        public int BlockCount { get { return _blockCount; } }

        private string _jsonString;
        public string JsonString { get { return _jsonString; } }

        private byte[] _binaryData;
        public byte[] BinaryData { get { return _binaryData; } }

        private int _binaryOffset;
        public int BinaryOffset { get { return _binaryOffset; } }

        private int _binaryLength;
        public int BinaryLength { get { return _binaryLength; } }

        public TmRequestInfo(int version, int blockCount, string jsonString)
        {
            // Using this constructor leaves BinaryData null and BinaryOffset and BinaryLength at
            // 0.
            _version = version;
            _blockCount = blockCount;
            _jsonString = jsonString;
        }

        public TmRequestInfo(int version, int blockCount, string jsonString, byte[] binaryData, int binaryOffset, int binaryLength)
        {
            _version = version;
            _blockCount = blockCount;
            _jsonString = jsonString;
            // Only the array reference is stored. BinaryOffset and BinaryLength mark which bytes
            // of it belong to this request.
            _binaryData = binaryData;
            _binaryOffset = binaryOffset;
            _binaryLength = binaryLength;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            // The binary fields are left out, so the output looks like "version=1, blockCount=2, "
            // followed by the JSON text.
            builder.AppendFormat("version={0}, blockCount={1}, ", this.Version, this.BlockCount);
            builder.Append(this.JsonString);
            return builder.ToString();
        }
    }
}
