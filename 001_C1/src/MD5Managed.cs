using System;
using System.Security.Cryptography;

/// <summary>
/// A managed MD5 message digest (RFC 1321) whose four state words are kept in an <see cref="ABCDStruct"/>.
/// <see cref="Initialize"/> starts a new message and leaves the last <see cref="HashAlgorithm.Hash"/> readable.
/// </summary>
internal sealed class MD5Managed : HashAlgorithm
{
    static readonly int[] Shifts =
    {
        7, 12, 17, 22, 5, 9, 14, 20, 4, 11, 16, 23, 6, 10, 15, 21
    };

    // T[i] is the integer part of 2^32 * |sin(i + 1)|
    static readonly uint[] T = CreateSineTable();

    ABCDStruct _abcd;
    readonly byte[] _block = new byte[64];
    readonly uint[] _words = new uint[16];
    int _blockLength;
    long _messageLength;

    public MD5Managed()
    {
        HashSizeValue = 128;
        Reset();
    }

    /// <summary>
    /// Starts a new message.
    /// </summary>
    public override void Initialize()
    {
        Reset();
    }

    protected override void HashCore(byte[] array, int ibStart, int cbSize)
    {
        _messageLength += cbSize;
        while (cbSize > 0)
        {
            int count = Math.Min(64 - _blockLength, cbSize);
            Buffer.BlockCopy(array, ibStart, _block, _blockLength, count);
            _blockLength += count;
            ibStart += count;
            cbSize -= count;
            if (_blockLength == 64)
            {
                ProcessBlock();
                _blockLength = 0;
            }
        }
    }

    protected override byte[] HashFinal()
    {
        long bitLength = _messageLength * 8;
        var padding = new byte[(_blockLength < 56 ? 56 : 120) - _blockLength + 8];
        padding[0] = 0x80;
        for (int i = 0; i < 8; i++)
        {
            padding[padding.Length - 8 + i] = (byte)(bitLength >> (8 * i));
        }
        HashCore(padding, 0, padding.Length);

        var digest = new byte[16];
        WriteWord(digest, 0, _abcd.A);
        WriteWord(digest, 4, _abcd.B);
        WriteWord(digest, 8, _abcd.C);
        WriteWord(digest, 12, _abcd.D);
        Reset();
        return digest;
    }

    void Reset()
    {
        _abcd.A = 0x67452301;
        _abcd.B = 0xefcdab89;
        _abcd.C = 0x98badcfe;
        _abcd.D = 0x10325476;
        _blockLength = 0;
        _messageLength = 0;
    }

    void ProcessBlock()
    {
        for (int i = 0; i < 16; i++)
        {
            _words[i] = (uint)(_block[i * 4] | _block[i * 4 + 1] << 8 | _block[i * 4 + 2] << 16 | _block[i * 4 + 3] << 24);
        }
        uint a = _abcd.A, b = _abcd.B, c = _abcd.C, d = _abcd.D;
        for (int i = 0; i < 64; i++)
        {
            uint f;
            int k;
            switch (i >> 4)
            {
                case 0:
                    f = (b & c) | (~b & d);
                    k = i;
                    break;
                case 1:
                    f = (b & d) | (c & ~d);
                    k = (5 * i + 1) & 15;
                    break;
                case 2:
                    f = b ^ c ^ d;
                    k = (3 * i + 5) & 15;
                    break;
                default:
                    f = c ^ (b | ~d);
                    k = (7 * i) & 15;
                    break;
            }
            int s = Shifts[((i >> 4) << 2) | (i & 3)];
            uint sum = a + f + T[i] + _words[k];
            a = d;
            d = c;
            c = b;
            b += (sum << s) | (sum >> (32 - s));
        }
        _abcd.A += a;
        _abcd.B += b;
        _abcd.C += c;
        _abcd.D += d;
    }

    static void WriteWord(byte[] buffer, int offset, uint value)
    {
        buffer[offset] = (byte)value;
        buffer[offset + 1] = (byte)(value >> 8);
        buffer[offset + 2] = (byte)(value >> 16);
        buffer[offset + 3] = (byte)(value >> 24);
    }

    static uint[] CreateSineTable()
    {
        var table = new uint[64];
        for (int i = 0; i < 64; i++)
        {
            table[i] = (uint)(long)Math.Floor(Math.Abs(Math.Sin(i + 1)) * 4294967296.0);
        }
        return table;
    }
}
