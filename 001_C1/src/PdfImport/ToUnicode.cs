/*
 * Reads the text of a CMap stream into lookup tables, then answers three questions a text decoder
 * asks: how many bytes the next code takes (GetCodeLength), what Unicode text a code maps to
 * (GetUnicode), and which CID it selects (TryGetCid). Parse tokenizes the stream with NextToken
 * and collects operands until an operator arrives. Each end... operator then turns the collected
 * operands into code space ranges, single mappings keyed by code length and value, or ranges
 * searched from the last one added. Codes are 1 to 4 bytes read big-endian, so the same value at
 * two lengths stays two separate keys. The usecmap name is only recorded here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace C1.PdfImport
{
    /// <summary>
    /// A parsed PDF CMap (PDF 1.7 sections 9.7.5 and 9.10.3, Adobe CMap and CIDFont Files Specification):
    /// its code space ranges, the bfchar/bfrange mappings of a /ToUnicode CMap (code to UTF-16 text) and
    /// the cidchar/cidrange mappings of an embedded /Encoding CMap (code to CID).
    /// </summary>
    internal class ToUnicode
    {
        /// <summary>
        /// A contiguous span of codes of one byte length, where Low and High are the big-endian
        /// values of its bounds. Value says what the first code maps to, and later codes count up
        /// from it.
        /// </summary>
        private class Range
        {
            internal int Length;
            internal int Low;
            internal int High;
            internal object Value; // string (bfrange start text), List<string> (bfrange array) or int (first CID)
        }

        /// <summary>
        /// Each entry is a low/high pair of equal-length byte arrays; GetCodeLength checks input
        /// bytes against them position by position.
        /// </summary>
        private readonly List<byte[][]> codeSpaces = new List<byte[][]>();
        /// <summary>
        /// bfchar mappings keyed by Key(length, value); a later entry for the same code replaces
        /// the earlier one.
        /// </summary>
        private readonly Dictionary<long, string> chars = new Dictionary<long, string>();
        /// <summary>
        /// bfrange mappings in the order read; lookups walk them backwards, so a later overlapping
        /// range wins.
        /// </summary>
        private readonly List<Range> unicodeRanges = new List<Range>();
        /// <summary>
        /// cidchar mappings keyed like chars; a later entry for the same code replaces the earlier
        /// one.
        /// </summary>
        private readonly Dictionary<long, int> cids = new Dictionary<long, int>();
        /// <summary>
        /// cidrange mappings in the order read, searched from the last one added.
        /// </summary>
        private readonly List<Range> cidRanges = new List<Range>();
        /// <summary>
        /// Set only by the identity constructor; GetUnicode then bypasses every table.
        /// </summary>
        private readonly bool isIdentity;
        /// <summary>
        /// Shortest code length seen in a code space range or mapping; 0 while none has been seen.
        /// </summary>
        private int minLength;

        /// <summary>
        /// Parses the data of a CMap stream.
        /// </summary>
        internal ToUnicode(byte[] data)
        {
            // A null stream parses as empty, which leaves every table empty.
            Parse(data ?? new byte[0]);
        }

        /// <summary>
        /// The Identity-H/Identity-V CMap used as a ToUnicode map: each two-byte code is its own UTF-16 value.
        /// </summary>
        internal ToUnicode(bool identity)
        {
            this.isIdentity = identity;
            this.minLength = 2;
            // One two-byte range that covers every byte pair, so GetCodeLength gives 2 whenever
            // two bytes remain.
            this.codeSpaces.Add(new byte[][] { new byte[] { 0, 0 }, new byte[] { 0xFF, 0xFF } });
        }

        /// <summary>
        /// The name given to the usecmap operator, or null. This CMap's mappings extend that one's.
        /// </summary>
        internal string UseCMap { get; private set; }

        /// <summary>
        /// Gets the length in bytes of the code that starts at offset, by the code space ranges: the first
        /// length whose range holds the bytes; 0 when none does. A CMap without code space ranges tells the
        /// shortest length its mappings use (0 when it has none).
        /// </summary>
        internal int GetCodeLength(byte[] bytes, int offset)
        {
            // Shorter lengths are tried first, and a length is skipped once it would run past the
            // end, so a code cut off at the end of the data yields 0. Example: with ranges
            // <00>-<80> and <8140>-<9FFC>, the bytes 81 40 fail the one-byte range (0x81 > 0x80)
            // and match the two-byte one, giving 2.
            for (int length = 1; length <= 4 && offset + length <= bytes.Length; length++)
            {
                foreach (var range in this.codeSpaces)
                {
                    if (range[0].Length == length && InRange(bytes, offset, range[0], range[1]))
                    {
                        return length;
                    }
                }
            }
            // Without code space ranges the length falls back to minLength; when ranges exist but
            // none matched, 0 reports that no code fits.
            return this.codeSpaces.Count == 0 ? this.minLength : 0;
        }

        /// <summary>
        /// Gets the Unicode text of a code, or null when the CMap does not map it.
        /// </summary>
        internal string GetUnicode(byte[] code)
        {
            int value = ToInt(code, 0, code.Length);
            if (this.isIdentity)
            {
                // Only two-byte codes have identity text: the value 0x0041 gives "A".
                return code.Length == 2 ? ((char)value).ToString() : null;
            }
            string text;
            // Single mappings are checked before ranges, so a bfchar overrides any bfrange that
            // holds the same code.
            if (this.chars.TryGetValue(Key(code.Length, value), out text))
            {
                return text;
            }
            // The length must match exactly, so the one-byte code <41> never hits a range of
            // two-byte codes.
            for (int i = this.unicodeRanges.Count - 1; i >= 0; i--)
            {
                var range = this.unicodeRanges[i];
                if (range.Length != code.Length || value < range.Low || value > range.High)
                {
                    continue;
                }
                var list = range.Value as List<string>;
                if (list != null)
                {
                    // For an array destination, the code's offset from Low picks the entry, and a
                    // code past the end of a short array maps to nothing. The entry itself may be
                    // null when that array item was not text.
                    return value - range.Low < list.Count ? list[value - range.Low] : null;
                }
                // the last UTF-16 unit of the start text counts up through the range
                text = (string)range.Value;
                // An empty start text has no unit to increment, so it is returned unchanged.
                if (text.Length == 0)
                {
                    return text;
                }
                // Example: for the range <0041>-<0043> with start text "a", the code 0x0042 is 1
                // past Low, so the result is "b".
                return text.Substring(0, text.Length - 1) + (char)(text[text.Length - 1] + value - range.Low);
            }
            return null;
        }

        /// <summary>
        /// Gets the CID of a code through the cidchar/cidrange mappings.
        /// </summary>
        internal bool TryGetCid(byte[] code, out int cid)
        {
            int value = ToInt(code, 0, code.Length);
            // On a miss, TryGetValue leaves cid at 0, and the method returns that value with false
            // when no range matches either.
            if (this.cids.TryGetValue(Key(code.Length, value), out cid))
            {
                return true;
            }
            for (int i = this.cidRanges.Count - 1; i >= 0; i--)
            {
                var range = this.cidRanges[i];
                if (range.Length == code.Length && value >= range.Low && value <= range.High)
                {
                    // The first CID plus the code's offset: a range <0100>-<01FF> starting at CID
                    // 500 gives the code 0x0105 CID 505.
                    cid = (int)range.Value + value - range.Low;
                    return true;
                }
            }
            return false;
        }

        #region parser

        private void Parse(byte[] data)
        {
            var operands = new List<object>();
            int pos = 0;
            object token;
            // Operands pile up until an operator token arrives; the switch reads them from the
            // list, and then they are discarded.
            while ((token = NextToken(data, ref pos)) != null)
            {
                var op = token as string;
                if (op == "[")
                {
                    // Arrays are read whole here, so their brackets never reach the operator
                    // branch.
                    operands.Add(ReadArray(data, ref pos));
                    continue;
                }
                // Hex and literal strings arrive as byte[] (so op is null), names keep their
                // leading '/', and numbers stay unparsed text; every other string is treated as an
                // operator.
                if (op == null || op[0] == '/' || IsNumber(op))
                {
                    operands.Add(token);
                    continue;
                }
                switch (op)
                {
                    case "endcodespacerange":
                        // Operands are consumed as low/high pairs; a pair with mismatched or
                        // out-of-range lengths is dropped, and a trailing odd operand is ignored.
                        for (int i = 0; i + 1 < operands.Count; i += 2)
                        {
                            var low = operands[i] as byte[];
                            var high = operands[i + 1] as byte[];
                            if (low != null && high != null && low.Length == high.Length && low.Length > 0 && low.Length <= 4)
                            {
                                this.codeSpaces.Add(new byte[][] { low, high });
                                NoteLength(low.Length);
                            }
                        }
                        break;
                    case "endbfchar":
                        for (int i = 0; i + 1 < operands.Count; i += 2)
                        {
                            var src = operands[i] as byte[];
                            var text = ToText(operands[i + 1]);
                            // Pairs whose source is not a 1 to 4 byte code, or whose destination
                            // yields no text, are skipped.
                            if (IsCode(src) && text != null)
                            {
                                this.chars[Key(src.Length, ToInt(src, 0, src.Length))] = text;
                                NoteLength(src.Length);
                            }
                        }
                        break;
                    case "endbfrange":
                        // Triples of low, high and destination; an invalid range still uses up its
                        // three operands, so the triples after it stay aligned.
                        for (int i = 0; i + 2 < operands.Count; i += 3)
                        {
                            var range = ReadRange(operands[i], operands[i + 1]);
                            if (range == null)
                            {
                                continue;
                            }
                            var array = operands[i + 2] as List<object>;
                            if (array != null)
                            {
                                var list = new List<string>();
                                foreach (var item in array)
                                {
                                    // Items that are not text become null entries, which keeps
                                    // positions aligned with codes.
                                    list.Add(ToText(item));
                                }
                                range.Value = list;
                            }
                            else
                            {
                                range.Value = ToText(operands[i + 2]);
                            }
                            // A string destination that is not text leaves Value null, and the
                            // range is dropped; an array destination always produces a list, so
                            // that range is kept.
                            if (range.Value != null)
                            {
                                this.unicodeRanges.Add(range);
                            }
                        }
                        break;
                    case "endcidchar":
                        for (int i = 0; i + 1 < operands.Count; i += 2)
                        {
                            var src = operands[i] as byte[];
                            int cid;
                            // The CID operand is a number token parsed as a decimal integer.
                            if (IsCode(src) && TryParseInt(operands[i + 1], out cid))
                            {
                                this.cids[Key(src.Length, ToInt(src, 0, src.Length))] = cid;
                                NoteLength(src.Length);
                            }
                        }
                        break;
                    case "endcidrange":
                        for (int i = 0; i + 2 < operands.Count; i += 3)
                        {
                            var range = ReadRange(operands[i], operands[i + 1]);
                            int cid;
                            if (range != null && TryParseInt(operands[i + 2], out cid))
                            {
                                range.Value = cid;
                                this.cidRanges.Add(range);
                            }
                        }
                        break;
                    case "usecmap":
                        if (operands.Count > 0 && operands[operands.Count - 1] is string)
                        {
                            // The leading character, the '/' of a name, is removed: /Foo usecmap
                            // records "Foo".
                            this.UseCMap = ((string)operands[operands.Count - 1]).Substring(1);
                        }
                        break;
                }
                // every operator (begin..., end..., def, dict, ...) consumes the operands before it
                operands.Clear();
            }
        }

        private Range ReadRange(object lowOperand, object highOperand)
        {
            var low = lowOperand as byte[];
            var high = highOperand as byte[];
            // Both bounds must be byte strings of the same length, at most 4 bytes, and High must
            // not fall below Low; otherwise the range is rejected.
            if (!IsCode(low) || high == null || low.Length != high.Length)
            {
                return null;
            }
            var range = new Range { Length = low.Length, Low = ToInt(low, 0, low.Length), High = ToInt(high, 0, high.Length) };
            if (range.High < range.Low)
            {
                return null;
            }
            NoteLength(low.Length);
            return range;
        }

        private void NoteLength(int length)
        {
            // A value of 0 marks that no length has been noted yet, so the first call always sets
            // it.
            if (this.minLength == 0 || length < this.minLength)
            {
                this.minLength = length;
            }
        }

        /// <summary>
        /// Reads items up to the matching ']' or the end of the data; a nested '[' recurses, so
        /// [[&lt;01&gt;] &lt;02&gt;] becomes a list holding a list and a byte array.
        /// </summary>
        private static List<object> ReadArray(byte[] data, ref int pos)
        {
            var list = new List<object>();
            object token;
            while ((token = NextToken(data, ref pos)) != null && !"]".Equals(token))
            {
                list.Add("[".Equals(token) ? ReadArray(data, ref pos) : token);
            }
            return list;
        }

        /// <summary>
        /// Reads the next token: byte[] for a hex or literal string, else a string (a name with its '/',
        /// a number, an operator, "[", "]", "&lt;&lt;", "&gt;&gt;", "{", "}"). Null at the end of the data.
        /// </summary>
        private static object NextToken(byte[] data, ref int pos)
        {
            while (pos < data.Length)
            {
                byte b = data[pos];
                if (IsWhite(b))
                {
                    pos++;
                }
                else if (b == '%')
                {
                    // A '%' comment runs to the end of the line and is skipped like whitespace.
                    while (pos < data.Length && data[pos] != '\n' && data[pos] != '\r')
                    {
                        pos++;
                    }
                }
                else
                {
                    break;
                }
            }
            if (pos >= data.Length)
            {
                return null;
            }
            byte c = data[pos];
            if (c == '<' || c == '>')
            {
                // A doubled angle bracket is a dictionary delimiter; a single '<' opens a hex
                // string, and a lone '>' comes back as an operator string.
                if (pos + 1 < data.Length && data[pos + 1] == c)
                {
                    pos += 2;
                    return c == '<' ? "<<" : ">>";
                }
                pos++;
                return c == '<' ? ReadHex(data, ref pos) : (object)">";
            }
            if (c == '(')
            {
                pos++;
                return ReadLiteral(data, ref pos);
            }
            if (c == '[' || c == ']' || c == '{' || c == '}')
            {
                pos++;
                return ((char)c).ToString();
            }
            // Any other token takes its first byte even when that byte is a delimiter such as '/',
            // then runs to the next whitespace or delimiter: /A/B reads as /A and then /B.
            var sb = new StringBuilder();
            sb.Append((char)c);
            pos++;
            while (pos < data.Length && !IsWhite(data[pos]) && !IsDelimiter(data[pos]))
            {
                sb.Append((char)data[pos++]);
            }
            return sb.ToString();
        }

        private static byte[] ReadHex(byte[] data, ref int pos)
        {
            var bytes = new List<byte>();
            int high = -1;
            for (; pos < data.Length && data[pos] != '>'; pos++)
            {
                // Bytes that are not hex digits, such as whitespace inside the string, are
                // skipped.
                int digit = HexValue(data[pos]);
                if (digit < 0)
                {
                    continue;
                }
                if (high < 0)
                {
                    high = digit;
                }
                else
                {
                    bytes.Add((byte)(high * 16 + digit));
                    high = -1;
                }
            }
            // An odd final digit is padded with zero, so <4> reads as the byte 0x40.
            if (high >= 0)
            {
                bytes.Add((byte)(high * 16));
            }
            // Steps past the closing '>' so the next token starts after it.
            pos++;
            return bytes.ToArray();
        }

        private static byte[] ReadLiteral(byte[] data, ref int pos)
        {
            var bytes = new List<byte>();
            // depth counts unescaped parentheses: balanced inner pairs are kept as bytes, and only
            // the parenthesis that closes the outer literal ends it.
            int depth = 1;
            for (; pos < data.Length; pos++)
            {
                byte b = data[pos];
                if (b == '\\' && pos + 1 < data.Length)
                {
                    b = data[++pos];
                    if (b >= '0' && b <= '7')
                    {
                        // Up to three octal digits form one byte; pos is left on the last digit
                        // because the loop's increment steps past it. Example: \101 gives 0x41.
                        int value = 0;
                        for (int n = 0; n < 3 && pos < data.Length && data[pos] >= '0' && data[pos] <= '7'; n++)
                        {
                            value = value * 8 + data[pos++] - '0';
                        }
                        pos--;
                        b = (byte)value;
                    }
                    else if (b == 'n') b = (byte)'\n';
                    else if (b == 'r') b = (byte)'\r';
                    else if (b == 't') b = (byte)'\t';
                    else if (b == 'b') b = (byte)'\b';
                    else if (b == 'f') b = (byte)'\f';
                    // Any other escaped byte, such as \( or \\, is kept as itself.
                    bytes.Add(b);
                    continue;
                }
                if (b == '(')
                {
                    depth++;
                }
                else if (b == ')' && --depth == 0)
                {
                    // Moves past the closing ')' without adding it.
                    pos++;
                    break;
                }
                bytes.Add(b);
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// The text of a bfchar/bfrange destination: UTF-16BE bytes (a single byte is taken as its own
        /// code), or a glyph name looked up in the Adobe Glyph List.
        /// </summary>
        private static string ToText(object value)
        {
            var bytes = value as byte[];
            if (bytes != null)
            {
                if (bytes.Length == 1)
                {
                    // A one-byte destination is widened to a char rather than read as UTF-16.
                    return ((char)bytes[0]).ToString();
                }
                // Two bytes make each UTF-16BE unit, and an odd trailing byte is dropped:
                // <00410042> gives "AB".
                return Encoding.BigEndianUnicode.GetString(bytes, 0, bytes.Length & ~1);
            }
            var name = value as string;
            char ch;
            // A name destination such as /A is looked up in the glyph list without its '/'; an
            // unknown name gives null.
            if (name != null && name.Length > 1 && name[0] == '/' && AdobeGlyphList.TryGetCharByName(name.Substring(1), out ch))
            {
                return ch.ToString();
            }
            return null;
        }

        private static bool TryParseInt(object value, out int result)
        {
            result = 0;
            var s = value as string;
            // Only number tokens, which are strings, can parse; byte strings and lists give false,
            // as does a real number like 1.5.
            return s != null && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
        }

        private static bool IsNumber(string s)
        {
            char c = s[0];
            // Looks only at the first character, so tokens such as -1, +2 or .5 all count as
            // number operands.
            return (c >= '0' && c <= '9') || c == '-' || c == '+' || c == '.';
        }

        private static bool IsCode(byte[] code)
        {
            // Limiting codes to 4 bytes lets ToInt fit them in an int.
            return code != null && code.Length > 0 && code.Length <= 4;
        }

        private static bool InRange(byte[] bytes, int offset, byte[] low, byte[] high)
        {
            // Each byte is checked against its own bounds, so <8140>-<9FFC> holds 81 40 and 9F FC
            // but not 81 FD.
            for (int i = 0; i < low.Length; i++)
            {
                byte b = bytes[offset + i];
                if (b < low[i] || b > high[i])
                {
                    return false;
                }
            }
            return true;
        }

        private static int ToInt(byte[] bytes, int offset, int length)
        {
            int value = 0;
            for (int i = 0; i < length; i++)
            {
                // Big-endian: <0102> gives 258.
                value = (value << 8) | bytes[offset + i];
            }
            return value;
        }

        private static long Key(int length, int code)
        {
            // The length goes in the upper 32 bits so <41> and <0041> stay distinct keys; the uint
            // cast keeps a four-byte code with its top bit set from spilling sign bits into the
            // length.
            return ((long)length << 32) | (uint)code;
        }

        private static int HexValue(byte b)
        {
            if (b >= '0' && b <= '9') return b - '0';
            if (b >= 'a' && b <= 'f') return b - 'a' + 10;
            if (b >= 'A' && b <= 'F') return b - 'A' + 10;
            return -1;
        }

        private static bool IsWhite(byte b)
        {
            // PDF whitespace, NUL included.
            return b == ' ' || b == '\n' || b == '\r' || b == '\t' || b == '\f' || b == 0;
        }

        private static bool IsDelimiter(byte b)
        {
            // The PDF delimiter characters that end a regular token.
            return b == '(' || b == ')' || b == '<' || b == '>' || b == '[' || b == ']' || b == '{' || b == '}' || b == '/' || b == '%';
        }

        #endregion
    }
}
