using System;
using System.Data;
using System.Reflection;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace App.Printing
{
    /// <summary>
    /// Provides functionality for converting encrypted and zipped (or not zipped) data streams back to plain data.
    /// </summary>
    internal class ResourceDecoder
    {
        /// <summary>
        /// Lock to the whole decrypt process
        /// </summary>
        private static readonly Object lockobject = new object();

        /// <summary>
        /// Stream used for temporary storage
        /// </summary>
        private static readonly MemoryStream memoryStreamBuffer = new MemoryStream(0);

        /// <summary>
        /// Stream used to store the final contents
        /// </summary>
        private static readonly MemoryStream resultMemoryStream = new MemoryStream(0);

        /// <summary>
        /// Gets the assembly name (excluding public token) of the specified assembly.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        private static string GetAssemblyName(Assembly assembly)
        {
            string assemblyName = assembly.FullName;

            // A full name such as "Name, Version=..., PublicKeyToken=..." keeps only the text
            // before the first comma. With no comma, the whole name is returned.
            int index = assemblyName.IndexOf(',');

            if (index >= 0)
            {
                assemblyName = assemblyName.Substring(0, index);
            }

            return assemblyName;
        }

        /// <summary>
        /// Retrieves the public token from the specified assembly.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        private static byte[] GetAssemblyPublicToken(Assembly assembly)
        {
            try
            {
                string fullName = assembly.FullName;

                int publicTokenIndex = fullName.IndexOf("PublicKeyToken=");
                // also accept the lowercase form
                if (publicTokenIndex < 0)
                {
                    publicTokenIndex = fullName.IndexOf("publickeytoken=");
                }

                if (publicTokenIndex < 0)
                {
                    return null;
                }

                // Both spellings have the same length, so this offset works for either.
                publicTokenIndex += "PublicKeyToken=".Length;

                if (fullName[publicTokenIndex] == 'n' || fullName[publicTokenIndex] == 'N')
                {
                    // n is for "null", meaning there is no public token
                    return null;
                }

                // The token is 16 hex digits, or 8 bytes. On little-endian hosts BitConverter
                // yields them reversed, so the reverse restores the textual order. A short or
                // malformed token throws and ends up returning null.
                string pkString = fullName.Substring(publicTokenIndex, 16);

                long publicKey = Int64.Parse(pkString, NumberStyles.HexNumber);
                byte[] publicKeyBytes = BitConverter.GetBytes(publicKey);

                Array.Reverse(publicKeyBytes);

                return publicKeyBytes;
            }
            catch
            {
                // all exceptions are ignored
            }

            return null;
        }

        /// <summary>
        /// Do the decrypting/decompressing and return a byte array.
        /// </summary>
        /// <param name="inStream"></param>
        /// <returns></returns>
        internal static Byte[] DecodeSynchronized(Stream inStream)
        {
            Byte[] result;
            // The two static MemoryStream buffers are shared by every call, so decodes are
            // serialized on this lock.
            lock (lockobject)
            {
                result = DecodeStream(0x61, inStream);
            }

            return result;
        }

        /// <summary>
        /// Decrypts the input stream if it is encrypted, along with other methods of encoding.
        /// </summary>
        /// <param name="code"></param>
        /// <param name="inStream"></param>
        /// <returns></returns>
        internal static Byte[] DecodeWithFallback(long code, Stream inStream)
        {
            try
            {
                return DecodeSynchronized(inStream);
            }
            catch (System.Security.HostProtectionException)
            {
                // If taking the lock raises HostProtectionException, the decode runs again without
                // the lock.
                return DecodeStream(0x61, inStream);
            }
        }

        /// <summary>
        /// Extracts the decrypted stream from the input stream, potentially decompressing it along the way.
        /// </summary>
        /// <param name="code"></param>
        /// <param name="inStream"></param>
        /// <returns></returns>
        internal static Byte[] DecodeStream(long code, Stream inStream)
        {
            Stream byIn = inStream;
            MemoryStream ms = null;
            int count = 0;

            // Skips the first three header bytes. The fourth holds the method flags.
            for (count = 1; count < 4; count++)
                inStream.ReadByte();

            // The flags are stored inverted. At end of stream ReadByte gives -1, which inverts to
            // 0, so no flags are set.
            ushort methodCode = (ushort)inStream.ReadByte();
            // this inverts byte so we can AND it
            methodCode = (ushort) ~methodCode;

            if ((methodCode & 0x2) != 0)    // Obfuscated
            {
                DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
                Byte[] bytes = new Byte[8];
                // After the flags come an 8-byte IV and then an 8-byte key. When the key bytes are
                // all zero, the executing assembly's public key token is used instead.
                int retValue = inStream.Read(bytes, 0, 8);
                cryptoProvider.IV = bytes;

                bytes = new Byte[8];
                retValue = inStream.Read(bytes, 0, 8);

                bool isEmpty = true;
                foreach (byte b in bytes)
                {
                    if (b != 0)
                    {
                        isEmpty = false;
                        break;
                    }
                }
                if (isEmpty)
                {
                    bytes = GetAssemblyPublicToken(Assembly.GetExecutingAssembly());
                }

                cryptoProvider.Key = bytes;

                // The buffer is reused across calls, so it is emptied first.
                memoryStreamBuffer.SetLength(0);
                memoryStreamBuffer.Position = 0;

                ICryptoTransform transformer = cryptoProvider.CreateDecryptor();
                int decryptBlockSize = transformer.InputBlockSize;
                int decryptIOBlockSize = transformer.OutputBlockSize;

                bytes = new Byte[transformer.OutputBlockSize];
                Byte[] idata = new Byte[transformer.InputBlockSize];

                int length = (int)inStream.Position;

                // The last block, or the partial tail, is held back for TransformFinalBlock, which
                // strips padding. With 8-byte blocks and 24 bytes left, two blocks go through this
                // loop and the final 8 go through TransformFinalBlock.
                while (length + decryptBlockSize < inStream.Length)
                {
                    inStream.Read(idata, 0, decryptBlockSize);
                    int bytesDecrypted = transformer.TransformBlock(idata, 0, decryptBlockSize, bytes, 0);
                    memoryStreamBuffer.Write(bytes, 0, bytesDecrypted);

                    length += decryptBlockSize;
                }

                // Either the stream is complete, or there aren't enough bytes for a full block
                count = inStream.Read(idata, 0, (int)(inStream.Length - length));
                Byte[] lastData = transformer.TransformFinalBlock(idata, 0, (int)(inStream.Length - length));
                memoryStreamBuffer.Write(lastData, 0, lastData.Length);
                // Decompression then reads the decrypted bytes instead of the raw input.
                byIn = memoryStreamBuffer;   
                byIn.Position = 0;
                ms = memoryStreamBuffer;
            }

            if ((methodCode & 0x8) != 0)    // Compressed
            {
                resultMemoryStream.SetLength(0);
                resultMemoryStream.Position = 0;

                DeflateStream infStream = new DeflateStream(byIn, CompressionMode.Decompress);
                int nMBSize = 1000; // bytes
                Byte[] byBuffer = new Byte[nMBSize];
                do
                {
                    count = infStream.Read(byBuffer, 0, nMBSize);
                    if (count > 0)
                        resultMemoryStream.Write(byBuffer, 0, count);
                }
                while (count > 0);

                ms = resultMemoryStream;
            }

            if (ms != null)
            {
                // ToArray copies, so the result does not change when the shared buffers are
                // reused.
                return ms.ToArray();
            }
            // With neither flag set, everything after the header is returned unchanged. The stream
            // must be seekable.
            Byte[] arr = new Byte[inStream.Length - inStream.Position];
            count = inStream.Read(arr, 0, arr.Length);

            return arr;
        }
    }
}
