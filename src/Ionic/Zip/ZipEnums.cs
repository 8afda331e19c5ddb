/*
 * Small zip types: add or update modes, a close callback given the entry name and stream, and
 * compression and encryption identifiers.
 */
using System.IO;

namespace Ionic.Zip
{
    internal enum AddOrUpdateAction
    {
        AddOnly = 0,
        AddOrUpdate = 1,
    }

    public delegate void CloseDelegate(string entryName, Stream stream);

    public enum CompressionMethod
    {
        None = 0,
        /// <summary>
        /// Deflate is 8, the compression method number used for Deflate in the ZIP format.
        /// </summary>
        Deflate = 8,
    }

    internal enum CryptoMode
    {
        Encrypt = 0,
        Decrypt = 1,
    }

    public enum EncryptionAlgorithm
    {
        None = 0,
        PkzipWeak = 1,
        Unsupported = 4,
    }
}
