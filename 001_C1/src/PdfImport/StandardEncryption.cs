/*
 * Implements the RC4 password checks of the PDF standard security handler for revision 2 and up.
 * CheckUserPassword derives the file key from a candidate user password, the O and P entries and
 * the first document ID. It then recomputes the U entry and compares it with the stored one.
 * CheckOwnerPassword first RC4-decrypts the O entry with a key hashed from the owner password to
 * recover the user password, then runs CheckUserPassword on it. RC4 works in place, so every
 * method copies O, the padding or the password into a new array before encrypting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.PdfImport
{
    internal class StandardEncryption : Encrypt
    {
        /// <summary>
        /// The MD5 input is the padded password, the O entry, four P bytes, the first document ID
        /// if there is one, and four 0xFF bytes for revision 4 and up with unencrypted metadata.
        /// The digest is cut to the key length and, from revision 3, rehashed 50 times.
        /// </summary>
        private byte[] calculateGeneralEncryptionKey(byte[] userPassword, byte[] firstDocIdValue, int keyBitLength,
            int revision, byte[] oValue, int pValue, bool encryptMetadata)
        {
            var keyData = new List<byte>();
            // User Password
            var paddedPassword = PadPassword(userPassword);
            keyData.AddRange(paddedPassword);
            // Begin O Value
            keyData.AddRange(oValue);
            // Start P value
            keyData.Add((byte)(pValue & 0x000000FF));
            // P is written low byte first, so a P of -4 adds FC, FF, FF, FF.
            keyData.Add((byte)((pValue & 0x0000FF00) >> 8));
            keyData.Add((byte)((pValue & 0x00FF0000) >> 16));
            keyData.Add((byte)((pValue & 0xFF000000) >> 24));
            // End P Value
            // First ID Value
            if (firstDocIdValue != null)
            {
                keyData.AddRange(firstDocIdValue);
            }
            if (revision >= 4 && !encryptMetadata)
            {
                for (var i = 0; i < 4; i++)
                {
                    keyData.Add(0xFF);
                }
            }

            var md5Digest = new MD5Managed();
            md5Digest.ComputeHash(keyData.ToArray());
            var firstPassKey = md5Digest.Hash;
            // Revision 2 always uses a 5-byte key. Other revisions use keyBitLength/8 bytes, so
            // 128 gives 16, the whole MD5 digest.
            var generalKeyBytes = revision == 2 ? new byte[5] : new byte[keyBitLength / 8];
            var initialData = new byte[generalKeyBytes.Length];
            Array.Copy(firstPassKey, 0, initialData, 0, generalKeyBytes.Length);
            if (revision >= 3)
            {
                md5Digest.Initialize();
                // Each round hashes only the first key-length bytes and keeps the first key-length
                // bytes of the new digest; Initialize resets the digest between rounds.
                for (var i = 0; i < 50; ++i)
                {
                    Array.Copy(md5Digest.ComputeHash(initialData), 0, initialData, 0, generalKeyBytes.Length);
                    md5Digest.Initialize();
                }
            }
            Array.Copy(initialData, 0, generalKeyBytes, 0, generalKeyBytes.Length);
            return generalKeyBytes;
        }

        /// <summary>
        /// Hashes the padded owner password and, from revision 3, rehashes the first keyBitLength/8
        /// bytes of the current Hash 50 times. The key is the first keyBitLength/8 bytes, and this
        /// holds for revision 2 as well.
        /// </summary>
        private byte[] getInitialOwnerPasswordKeyBytes(byte[] ownerPassword, int keyBitLength, int revision)
        {
            var md5Digest = new MD5Managed();
            md5Digest.ComputeHash(PadPassword(ownerPassword));
            if (revision >= 3)
            {
                md5Digest.Initialize();
                for (var i = 0; i < 50; ++i)
                {
                    md5Digest.ComputeHash(md5Digest.Hash, 0, keyBitLength / 8);
                }
            }
            var generalKeyBytes = new byte[keyBitLength / 8];
            Array.Copy(md5Digest.Hash, 0, generalKeyBytes, 0, generalKeyBytes.Length);
            return generalKeyBytes;
        }

        /// <summary>
        /// Encrypts the padded user password with the owner key. From revision 3 it then makes 20
        /// more RC4 passes, with each key byte XORed with the pass number 0 to 19.
        /// </summary>
        private byte[] calculateOValue(byte[] ownerPassword, byte[] userPassword, int keyBitLength, int revision)
        {
            var initialOwnerKeyBytes = getInitialOwnerPasswordKeyBytes(ownerPassword, keyBitLength, revision);
            var oValue = new byte[32];
            Array.Copy(PadPassword(userPassword), 0, oValue, 0, oValue.Length);
            RC4(ref oValue, initialOwnerKeyBytes);
            if (revision >= 3)
            {
                var key = new byte[initialOwnerKeyBytes.Length];
                Array.Copy(oValue, 0, key, 0, key.Length);
                for (var i = 0; i < 20; ++i)
                {
                    for (var j = 0; j < initialOwnerKeyBytes.Length; ++j)
                    {
                        key[j] = (byte) (initialOwnerKeyBytes[j] ^ i);
                    }
                    RC4(ref oValue, key);
                }
            }
            return oValue;
        }

        /// <summary>
        /// A revision below 2 throws PdfPasswordException. The returned Value is the recovered 32
        /// bytes even when IsPassword is false, so IsPassword must be checked before Value is used.
        /// </summary>
        public OwnerPassword CheckOwnerPassword(byte[] ownerPassword, byte[] firstDocIdValue, int keyBitLength,
            int revision, byte[] oValue, byte[] uValue, int pValue, bool encryptMetadata)
        {
            var initialOwnerKeyBytes = getInitialOwnerPasswordKeyBytes(ownerPassword, keyBitLength, revision);
            byte[] userPass;
            // RC4 is its own inverse, so one pass with the owner key undoes a single revision-2
            // encryption.
            if (revision == 2)
            {
                userPass = new byte[32];
                Array.Copy(oValue, 0, userPass, 0, userPass.Length);
                RC4(ref userPass, initialOwnerKeyBytes);
            }
            else if (revision >= 3)
            {
                userPass = new byte[32];
                Array.Copy(oValue, 0, userPass, 0, userPass.Length);
                var key = new byte[initialOwnerKeyBytes.Length];
                // The passes run with XOR values 19 down to 0, the reverse of an ascending
                // encryption, because each pass has to be undone in the opposite order.
                for (var i = 19; i >= 0; --i)
                {
                    for (var j = 0; j < initialOwnerKeyBytes.Length; ++j)
                    {
                        key[j] = (byte) (initialOwnerKeyBytes[j] ^ i);
                    }
                    RC4(ref userPass, key);
                }
            }
            else
            {
                throw new PdfPasswordException("Unsupported revision: " + revision);
            }
            var user = CheckUserPassword(userPass, firstDocIdValue, keyBitLength, revision, oValue, uValue, pValue,
                encryptMetadata);
            return new OwnerPassword
            {
                Value = userPass,
                IsPassword = user.IsPassword
            };
        }

        /// <summary>
        /// Revision 2 encrypts the 32-byte padding with the file key. Revision 3 and up hash the
        /// padding and the first document ID, put the 16-byte digest in front of 16 zero bytes, and
        /// make 20 RC4 passes over all 32 bytes with the key XORed with 0 to 19. Any other revision
        /// throws.
        /// </summary>
        private byte[] calculateUValue(byte[] generalKey, byte[] firstDocIdValue, int revision)
        {
            if (revision == 2)
            {
                var u = new byte[Padding.Length];
                Array.Copy(Padding, 0, u, 0, u.Length);
                RC4(ref u, generalKey);
                return u;
            }
            if (revision >= 3)
            {
                var result = new byte[32];
                var md5 = new MD5Managed();
                md5.Initialize();
                md5.TransformBlock(Padding, 0, Padding.Length, Padding, 0);
                if (firstDocIdValue != null)
                {
                    md5.TransformFinalBlock(firstDocIdValue, 0, firstDocIdValue.Length);
                }
                else
                {
                    md5.TransformFinalBlock(new byte[0], 0, 0);
                }
                var hash = md5.Hash;
                md5.Initialize();
                Array.Copy(hash, 0, result, 0, 16);
                // From here on, hash is only the per-pass key buffer, sized to the file key.
                Array.Resize(ref hash, generalKey.Length);
                for (var i = 16; i < 32; ++i)
                {
                    result[i] = 0;
                }
                for (var i = 0; i < 20; ++i)
                {
                    for (var j = 0; j < generalKey.Length; ++j)
                    {
                        hash[j] = (byte) (generalKey[j] ^ i);
                    }
                    RC4(ref result, hash);
                }
                return result;
            }
            throw new PdfPasswordException("Unsupported standard security handler revision " + revision);
        }

        /// <summary>
        /// A uValue of any length other than 32 throws PdfPasswordException, because both branches
        /// of calculateUValue return 32 bytes.
        /// </summary>
        public UserPassword CheckUserPassword(byte[] userPassword, byte[] firstDocIdValue, int keyBitLength,
            int revision, byte[] oValue, byte[] uValue, int pValue, bool encryptMetadata)
        {
            var generalKey = calculateGeneralEncryptionKey(userPassword, firstDocIdValue, keyBitLength, revision,
                oValue, pValue, encryptMetadata);
            var uValueActual = calculateUValue(generalKey, firstDocIdValue, revision);
            if (uValue.Length != uValueActual.Length)
            {
                throw new PdfPasswordException("Improper U entry length; expected 32, is " + uValue.Length);
            }
            // From revision 3 only the first 16 bytes are compared, so the zero tail that
            // calculateUValue produces never has to match the stored U.
            var length = revision == 2 ? 32 : 16;
            for (var i = 0; i < length; ++i)
            {
                // The first mismatch returns IsPassword false with a null Value; a full match
                // returns the padded candidate.
                if (uValue[i] != uValueActual[i])
                {
                    return new UserPassword
                    {
                        Value = null,
                        IsPassword = false
                    };
                }
            }
            var password = PadPassword(userPassword);
            return new UserPassword
            {
                Value = password,
                IsPassword = true
            };
        }

        /// <summary>
        /// Standard RC4: the key, repeated cyclically, schedules the 256-byte state, then each byte
        /// is XORed in place with the next keystream byte. Running it twice with the same key
        /// restores the input. An empty key makes the modulo throw DivideByZeroException.
        /// </summary>
        private void RC4(ref byte[] bytes, byte[] key)
        {
            var s = new byte[256];
            var k = new byte[256];
            byte tempSwap;
            int r;

            for (var i = 0; i < 256; i++)
            {
                s[i] = (byte)i;
                k[i] = key[i % key.GetLength(0)];
            }
            var j = 0;
            for (var i = 0; i < 256; i++)
            {
                j = (j + s[i] + k[i]) % 256;
                tempSwap = s[i];
                s[i] = s[j];
                s[j] = tempSwap;
            }
            var i2 = j = 0;
            for (var y = 0; y < bytes.GetLength(0); y++)
            {
                i2 = (i2 + 1) % 256;
                j = (j + s[i2]) % 256;
                tempSwap = s[i2];
                s[i2] = s[j];
                s[j] = tempSwap;
                r = s[(s[i2] + s[j]) % 256];
                bytes[y] = (byte)(bytes[y] ^ r);
            }
        }
    }
}
