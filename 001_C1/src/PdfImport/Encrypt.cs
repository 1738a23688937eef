/*
 * Keeps the fixed 32-byte password padding table and turns any password into exactly 32 bytes,
 * which the derived StandardEncryption then hashes and RC4-encrypts.
 */
using System;

namespace C1.PdfImport
{
    internal class Encrypt
    {
        private static readonly byte[] passwordPadding =
        {
            0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41, 0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08,
            0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80, 0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A
        };

        public byte[] Padding
        {
            get { return passwordPadding; }
        }

        /// <summary>
        /// Null counts as empty. A 5-byte password keeps its 5 bytes and gets padding bytes 0 to 26
        /// at positions 5 to 31. A 40-byte password keeps only its first 32 bytes and gets no
        /// padding.
        /// </summary>
        public static byte[] PadPassword(byte[] password)
        {
            if (password == null)
            {
                password = new byte[0];
            }
            var paddedBytes = new byte[32];
            var passwordByteCount = password.Length > paddedBytes.Length ? paddedBytes.Length : password.Length;
            Array.Copy(password, 0, paddedBytes, 0, passwordByteCount);
            if (password.Length < paddedBytes.Length)
            {
                Array.Copy(passwordPadding, 0, paddedBytes, password.Length, paddedBytes.Length - password.Length);
            }
            return paddedBytes;
        }
    }
}
