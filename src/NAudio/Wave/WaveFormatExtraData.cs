using System.IO;
using System.Runtime.InteropServices;

namespace NAudio.Wave
{
    /// <summary>
    /// Represents a Wave file format
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal class WaveFormatExtraData : WaveFormat
    {
        // There is a problem with MarshalAs and arrays, which is why we use the fixed size byte array here (max extra byte size of 100)
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        private byte[] extraData = new byte[100];
  
        /// <summary>
        /// Creates a new WaveFormatExtraData
        /// </summary>
        internal WaveFormatExtraData()
        {
        }

        /// <summary>
        /// Reads a new WaveFormatExtraData from a BinaryReader
        /// </summary>
        public WaveFormatExtraData(BinaryReader reader)
            : base(reader)
        {
            ReadExtraData(reader);
        }

        /// <summary>
        /// Actual extra data
        /// </summary>
        public byte[] ExtraData
        {
            // Always the full 100-byte buffer, and only the first extraSize bytes come from the
            // format.
            get { return extraData; }
        }

        internal void ReadExtraData(BinaryReader reader)
        {
            // extraSize is read by the base constructor, and nothing is read when it is zero.
            if (extraSize > 0)
                reader.Read(extraData, 0, extraSize);
        }

        /// <summary>
        /// Writes this structure to a BinaryWriter
        /// </summary>
        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer); // WaveFormat.Serialize does not write extraSize field
            // The extra bytes follow the base fields, and their length is given by extraSize.
            if (extraSize > 0)
                writer.Write(extraData, 0, extraSize);
        }
    }
}
